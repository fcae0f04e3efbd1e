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

    public b contentType { get; set; }

    public bool isContentTypeInteger
    {
        get
        {
            return contentType == b.IntegerNumber || contentType == b.PositiveIntegerNumber;
        }
    }

    public bool isContentTypeDecimal
    {
        get
        {
            return contentType == b.DecimalNumber || contentType == b.PositiveDecimalNumber;
        }
    }

    public bool isContentTypePositive
    {
        get
        {
            return contentType == b.PositiveDecimalNumber || contentType == b.PositiveIntegerNumber;
        }
    }

    public enum b
    {
        Standard,
        DecimalNumber,
        PositiveDecimalNumber,
        IntegerNumber,
        PositiveIntegerNumber
    }
}
