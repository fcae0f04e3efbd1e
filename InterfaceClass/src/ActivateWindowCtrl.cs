/*
 * Unity UI controller that either shows a QR code texture in a raw image beside a text label, or
 * hides that image and sets the label to rich text built by a helper. The two show methods have
 * identical bodies, and so do the two hide methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivateWindowCtrl : MonoBehaviour
{
    public Button confirmBtn;
    public Button cancelBtn;
    public RawImage image;
    public TMPro.TextMeshProUGUI label;

    public void ShowQrCode(string url)
    {
        label.text = "" + "";

        image.gameObject.SetActive(true);
        // Each call generates a new 256 by 256 texture from the url and assigns it in place of the
        // previous one.
        image.texture = InterfaceClass.WebAPITools.WebAPITool.ShowQRCode(url, 256, 256);
    }

    public void ShowPayQrCode(string url)
    {
        label.text = "" + "";

        image.gameObject.SetActive(true);
        image.texture = InterfaceClass.WebAPITools.WebAPITool.ShowQRCode(url, 256, 256);
    }

    public void HidePaymentInfo()
    {
        // The label's rich text wraps a decoded string through the helper.
        label.text = "" + InterfaceClass.RichTextHelper.WrapWithAttributeValue("", StringDecoder.dua("YmFnZVBheQ==")) + "";

        image.gameObject.SetActive(false);
    }

    public void ResetPaymentInfo()
    {
        label.text = "" + InterfaceClass.RichTextHelper.WrapWithAttributeValue("", StringDecoder.dua("YmFnZVBheQ==")) + "";

        image.gameObject.SetActive(false);
    }

    public void HandleConfirm()
    {
    }

    public void HandleCancel()
    {
    }
}
