/*
 * Runs a purchase dialog with two toggle options. ShowPurchaseDialog must be called first: it sets
 * IsPurchaseOn, finds coverObject and schedules a delayed call. It also fills the option labels
 * from AppSettings, selects the second option and wires the return button and both toggles. When a
 * toggle turns on, its handler rewrites the description, footer and price heading for that option.
 * ReturnFromPurchase clears the flag, hides and reorders coverObject and destroys the dialog's
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PurchaseContainerCtrl : MonoBehaviour {

    /// <summary>
    /// Static, so every instance shares it; it is true from ShowPurchaseDialog until
    /// ReturnFromPurchase.
    /// </summary>
    public static bool IsPurchaseOn;

    public Button returnBtn;

    public Text  topLb;

    public Toggle toggle1;

    public Toggle toggle2;

    public TextMeshProUGUI label;

    public Button purchaseBtn;

    public Text  bottomLb;

    /// <summary>
    /// Assigned only in ShowPurchaseDialog, yet ReturnFromPurchase and InvokeSet dereference it.
    /// </summary>
    private GameObject coverObject;

    public void ReturnFromPurchase()
    {
        IsPurchaseOn = false;
        coverObject.SetActive(false); 
        // Sets coverObject to sibling index 2 after hiding it, replacing the index InvokeSet may
        // have given it.
        coverObject.transform.SetSiblingIndex(2);
        Destroy(gameObject);
    }

    public void DismissPurchaseView()
    {
        ReturnFromPurchase();
    }




    /// <summary>
    /// Off events are ignored, so only the toggle being switched on rebuilds the text. Every
    /// colored fragment uses one color string, and the text ends with a link from
    /// RichTextHelper.WrapInLinkTag. The same-named child is shown under toggle1 and hidden under
    /// toggle2, and topLb formats singlePrice.
    /// </summary>
    private void ToggleAction1(bool isOn1)
    {
        string color = StringDecoder.dvb("XzA4MEZG");
        if (isOn1)
        {
            label.text = StringDecoder.dvb("") + color + StringDecoder.dvb("UeKImiAgPC9jb2xvcj7lnovpkqLlpKfluIg=") + AppSettings.softwareVersionName + StringDecoder.dvb("") + color + StringDecoder.dvb("") + color + StringDecoder.dvb("") + color + StringDecoder.dvb("") + color + StringDecoder.dvb("") + color + StringDecoder.dvb("UeKImiAgPC9jb2xvcj4xM+enjemdnuagh+WPiueEiuaOpeWei+adkOiHquWumuS5ieiuoeeulwo8Y29sb3I9Iw==") + color + StringDecoder.dvb("") + InterfaceClass.RichTextHelper.WrapInLinkTag(StringDecoder.dvb("R+eCueWHu+S6huino+abtOWkmik="), StringDecoder.dvb(""), color);
            bottomLb.text = StringDecoder.dvb("h6+05piOOui0reS5sOacrOaWueahiOWQjuaCqOWPr+WHrei0puaIt+WcqOS7u+aEjw==") + AppSettings.platformName + StringDecoder.dvb("") + AppSettings.softwareName + StringDecoder.dvb("");
            
            toggle1.transform.Find(StringDecoder.dvb("O2ljaw==")).gameObject.SetActive(true);
            toggle2.transform.Find(StringDecoder.dvb("O2ljaw==")).gameObject.SetActive(false);
            topLb.text = string.Format(StringDecoder.dvb(""), AppSettings.singlePrice);
        }
        
    }
    /// <summary>
    /// Matches ToggleAction1 for the second option, with these differences: it adds an extra link
    /// fragment and sets bottomLb from one decoded string. It also shows the child under toggle2
    /// instead and formats fullPrice into topLb.
    /// </summary>
    private void ToggleAction2(bool isOn2)
    {
        string color = StringDecoder.dvc("ZDA4MEZG");
        if (isOn2)
        {
            label.text = StringDecoder.dvc("") +color + StringDecoder.dvc("auKImiAgPC9jb2xvcj7lnovpkqLlpKfluIg=") + AppSettings.softwareVersionName + StringDecoder.dvc("") + color + StringDecoder.dvc("") + InterfaceClass.RichTextHelper.WrapInLinkTag(StringDecoder.dvc(""), StringDecoder.dvc(""), color) + StringDecoder.dvc("") + color + StringDecoder.dvc("") + color + StringDecoder.dvc("") + color + StringDecoder.dvc("") + color + StringDecoder.dvc("auKImiAgPC9jb2xvcj4xM+enjemdnuagh+WPiueEiuaOpeWei+adkOiHquWumuS5ieiuoeeulwo8Y29sb3I9Iw==") + color + StringDecoder.dvc("") + InterfaceClass.RichTextHelper.WrapInLinkTag(StringDecoder.dvc("fOeCueWHu+S6huino+abtOWkmik="), StringDecoder.dvc(""), color);
            bottomLb.text = StringDecoder.dvc("");
            toggle1.transform.Find(StringDecoder.dvc("AGljaw==")).gameObject.SetActive(false);
            toggle2.transform.Find(StringDecoder.dvc("AGljaw==")).gameObject.SetActive(true);
            topLb.text = string.Format(StringDecoder.dvc(""), AppSettings.fullPrice);
        }
        
    }




    private void InvokeSet()
    {
        // Gives coverObject an index one past the child count of the object found by name, which
        // is beyond every existing child index there.
        coverObject.transform.SetSiblingIndex(GameObject.Find(StringDecoder.dva("mGFudmFz")).transform.childCount + 1);
    }


    public void ShowPurchaseDialog()
    {

        IsPurchaseOn = true;

        coverObject = GameObject.Find(StringDecoder.duz("LmFudmFz")).transform.Find(StringDecoder.duz("Lm92ZXI=")).gameObject;

        // Unity's Invoke calls, 0.2 seconds later, the method on this component whose name the
        // decoded string gives.
        Invoke(StringDecoder.duz(""), 0.2f);

        toggle1.transform.Find(StringDecoder.duz("IWFiZWwy")).GetComponent<Text>().text = string.Format(StringDecoder.duz(""), AppSettings.singlePrice);
        toggle1.transform.Find(StringDecoder.duz("IWFiZWwz")).GetComponent<Text>().text = StringDecoder.duz("ibuF") + AppSettings.softwareVersionName;

        toggle2.transform.Find(StringDecoder.duz("IWFiZWwy")).GetComponent<Text>().text = string.Format(StringDecoder.duz(""), AppSettings.fullPrice);
        // The second label shows fullPrice doubled; for a fullPrice of 30 it formats 60.
        toggle2.transform.Find(StringDecoder.duz("IWFiZWwz")).GetComponent<Text>().text = string.Format(StringDecoder.duz(""), AppSettings.fullPrice * 2);
        // isOn is set before any listener is added here, so ToggleAction2 is called directly to
        // draw the default selection.
        toggle2.isOn = true;
        ToggleAction2(true);



        returnBtn.onClick.AddListener(ReturnFromPurchase);

        toggle1.onValueChanged.AddListener(isOn1 => ToggleAction1(isOn1));

        toggle2.onValueChanged.AddListener(isOn2 => ToggleAction2(isOn2));
        
    }

    public void OpenPurchaseDialog()
    {
        ShowPurchaseDialog();
    }

    public bool isToggle1On
    {
        get
        {
            return toggle1.isOn;
        }
    }

    public bool ReadToggle1State()
    {
        return toggle1.isOn;
    }
}
