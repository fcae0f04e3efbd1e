using UnityEngine;

public class KeyboardInputField : MonoBehaviour
{
    public static bool isEnabled;

    private string text = "";

    public string Text
    {
        get
        {
            return text;
        }
        set
        {
            text = value;
        }
    }

    public ContentType contentType { get; set; }

    public bool isContentTypeInteger
    {
        get
        {
            return contentType == ContentType.IntegerNumber || contentType == ContentType.PositiveIntegerNumber;
        }
    }

    public bool isContentTypeDecimal
    {
        get
        {
            return contentType == ContentType.DecimalNumber || contentType == ContentType.PositiveDecimalNumber;
        }
    }

    public bool isContentTypePositive
    {
        get
        {
            return contentType == ContentType.PositiveDecimalNumber || contentType == ContentType.PositiveIntegerNumber;
        }
    }

    public enum ContentType
    {
        Standard,
        DecimalNumber,
        PositiveDecimalNumber,
        IntegerNumber,
        PositiveIntegerNumber
    }
}
