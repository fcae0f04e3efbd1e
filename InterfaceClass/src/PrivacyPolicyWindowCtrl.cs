/*
 * Drives a policy window. InitializePolicyWindow shows an object found by name in the scene, fills
 * in the starting text and attaches every button listener. btn1 and btn2 then swap between two
 * texts loaded from Resources. The confirm and cancel buttons each hide an object found by name
 * and close the window through WindowManager. label and sizeLabel always get the same text, and
 * every text change is followed by a forced ContentSizeFitter layout.
 */
using UnityEngine;
using UnityEngine.UI;


public class PrivacyPolicyWindowCtrl : MonoBehaviour
{

    public Button confirmBtn;

    public Button cancelBtn;

    public Text titleLb;

    public Text label;

    public Text sizeLabel;

    public Button btn1;

    public Button btn2;


    private string url1;


    /// <summary>
    /// Loads a TextAsset from Resources into both labels and moves a named child of the current
    /// window back to anchored position (0,0). It then hides btn1's parent and shows btn2's, so
    /// only the other switch is offered. If the resource is missing, Load returns null and the
    /// .text access throws.
    /// </summary>
    private void OnBtn1ButtonClick()
    {
        titleLb.text = StringDecoder.duv("");
        string info = Resources.Load<TextAsset>(StringDecoder.duv("")).text;
        sizeLabel.text = info;
        label.text = info;
        InterfaceClass.WindowManager.currentWindow.transform.Find(StringDecoder.duv("")).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        btn1.transform.parent.gameObject.SetActive(false);
        btn2.transform.parent.gameObject.SetActive(true);
        // Runs the fitters now instead of waiting for the next layout pass, child before parent,
        // so the parent sizes itself around the updated label.
        sizeLabel.transform.GetComponent<ContentSizeFitter>().SetLayoutVertical();
        sizeLabel.transform.parent.GetComponent<ContentSizeFitter>().SetLayoutVertical();
    }



    private void OnCancelButtonClick1()
    {
        GameObject.Find(StringDecoder.duy("52FudmFz")).transform.Find(StringDecoder.duy("5292ZXI=")).gameObject.SetActive(false);
        InterfaceClass.WindowManager.DismissWindow();
    }
    private void OnBtn2ButtonClick()
    {
        titleLb.text = StringDecoder.duw("");
        string info = Resources.Load<TextAsset>(StringDecoder.duw("")).text;
        sizeLabel.text = info;
        label.text = info;
        InterfaceClass.WindowManager.currentWindow.transform.Find(StringDecoder.duw("")).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        btn1.transform.parent.gameObject.SetActive(true);
        btn2.transform.parent.gameObject.SetActive(false);
        sizeLabel.transform.GetComponent<ContentSizeFitter>().SetLayoutVertical();
        sizeLabel.transform.parent.GetComponent<ContentSizeFitter>().SetLayoutVertical();
    }




    /// <summary>
    /// Must run before any button responds, because this is the only place listeners are attached.
    /// </summary>
    public void InitializePolicyWindow()
    {
        GameObject.Find(StringDecoder.duu("cGFudmFz")).transform.Find(StringDecoder.duu("cG92ZXI=")).gameObject.SetActive(true);

        label.text = StringDecoder.duu("");

        sizeLabel.text = label.text;

        sizeLabel.transform.GetComponent<ContentSizeFitter>().SetLayoutVertical();
        sizeLabel.transform.parent.GetComponent<ContentSizeFitter>().SetLayoutVertical();

        btn1.onClick.AddListener(OnBtn1ButtonClick);

        btn2.onClick.AddListener(OnBtn2ButtonClick);



        confirmBtn.onClick.AddListener(OnCancelButtonClick2);

        cancelBtn.onClick.AddListener(OnCancelButtonClick1);
    }

    /// <summary>
    /// The url property, GetUrl and SetUrl all read or write url1; nothing else in this class uses
    /// it.
    /// </summary>
    public string url
    {
        get
        {
            return url1;
        }
        set
        {
            url1 = value;
        }
    }

    public string GetUrl()
    {
        return url1;
    }

    public void SetUrl(string a)
    {
        url1 = a;
    }
    private void OnCancelButtonClick2()
    {
        GameObject.Find(StringDecoder.dux("mGFudmFz")).transform.Find(StringDecoder.dux("mG92ZXI=")).gameObject.SetActive(false);
        InterfaceClass.WindowManager.DismissWindow();
    }

    public void InitializePolicyView()
    {
        InitializePolicyWindow();
    }

}
