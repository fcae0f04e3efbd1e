/*
 * A single Unity screen that reads a plate's three dimensions and a material choice, computes the
 * result with a Plate object and animates it into a result text. Start must run first: it sets
 * nodeID, the text reference, the input items and the four settings pop items that every other
 * method indexes into. UpdateResult does the calculation; ToggleBigResult and GoBack switch
 * between the input view and a larger result view through the shared Mode field. SaveFile and
 * LoadFile write the items to an XML file under persistent storage and read them back, matched by
 * position. A registration check runs before each calculation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Xml;
using Algorithm;
using InterfaceClass;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;

public class GameManager813 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost
{

    /// <summary>
    /// Layout order matters: index 1 holds the three dimension inputs, the second-to-last item is
    /// the material dropdown and the last item is the custom density field.
    /// </summary>
    private InputItem[] items;
    private PopContainerItem[] pops;

    private Text showText;

    private string nodeID;
    private string typeText;
    private string spriteText;

    private ViewMode modes;
    private BasicClass basic;

    #region Setter, Getter
    /// <summary>
    /// Written into each saved file's root element by SaveFile.
    /// </summary>
    public string typeStr
    {
        get { return this.typeText; }
        set { this.typeText = value; }
    }

    private void OnAreaChanged(int idx)
    {
        // The dropdown index is cast straight to the enum, so the options must stay in the same
        // order as LengthUnit's values.
        AppSettings.areaUnit = (LengthUnit)idx;
        new Toast(StringDecoder.Decode8("2rKv0r+p772D54ms66q16Y293Jyc472H"), false);
    }

    public string spriteStr
    {
        get { return spriteText; }
        set { spriteText = value; }
    }

    private void OnSAreaChanged(int idx)
    {
        AppSettings.sAreaUnit = (LengthUnit)idx;
        new Toast(StringDecoder.Decode10("1bqW28m377+k5Y2a5Os8166M"), false);
    }

    public ViewMode Mode
    {
        get { return modes; }
        set { modes = value; }
    }

    /// <summary>
    /// Text that is not an integer is ignored with no message and no reset. Only 0 to 10 inclusive
    /// is stored; for example "12" shows the error toast and puts the current AppSettings.Decimal
    /// back into the field.
    /// </summary>
    private void OnDecimalChanged(string aValue)
    {
        int decimalInt = 0;
        if (int.TryParse(aValue, out decimalInt))
        {
            if (decimalInt >= 0 && decimalInt <= 10)
            {
                AppSettings.Decimal = decimalInt;
                new Toast(StringDecoder.Decode7("966v6LSi5YGa5Z+z5pWw5Y+K5bqP5Y+35LuU57uG5pCc57Si"), false);
            }
            else
            {
                new Toast(StringDecoder.Decode7("8aqa5Lqa5bqf5Y++5LqP5ZCog4K69YOz42Ls672D"), true);
                pops[0].setElement("" + AppSettings.Decimal);
            }
        }
    }
    #endregion

    private void Start()
    {
        nodeID = StringDecoder.Decode1("eTEz");
        Umeng.Analytics.Event(nodeID);

        Transform rootT = GameObject.Find(StringDecoder.Decode1("Q2FudmFz")).transform;
        showText = rootT.Find(StringDecoder.Decode1("UmVzdWx0VGV4dA==")).GetComponent<Text>();

        // The layout is loaded from a resource path built from nodeID, so nodeID must be set
        // first.
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.Decode1("GW1scy8=") + nodeID, this);

        items[items.Length - 2].AddDropdownListener(this.OnValueChanged);
        items[items.Length - 1].FitUnitText();
        items[items.Length - 1].SetVisible(false);
        // This runs before pops is assigned, so loading must not depend on the pop items.
        LoadFile(AppSettings.extraInfo);

        pops = PopFactory.LoadPopItemsFromAsset(StringDecoder.Decode1("GW1scy8=") + nodeID);
        pops[0].setElement(AppSettings.Decimal + "");
        pops[0].addEventListener(OnDecimalChanged);
        pops[1].setElement((int)AppSettings.areaUnit);
        pops[1].addEventListener(OnAreaChanged);
        pops[2].setElement((int)AppSettings.massUnit);
        pops[2].addEventListener(OnMassChanged);
        pops[3].setElement((int)AppSettings.sAreaUnit);
        pops[3].addEventListener(OnSAreaChanged);
    }

    /// <summary>
    /// If the registration state does not match the expected value, nothing is calculated. A senior
    /// account gets a dialog linking to the contact page; other accounts get the purchase
    /// container.
    /// </summary>
    public void UpdateResult()
    {
        if (GetRegistrationState() != StringDecoder.Decode5("血色"))
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog setting = new ConfirmDialog(true);
                setting.SetTitleAndContent(StringDecoder.Decode5("VXJsOlNVK0UyWkU1MkVBMzBGM0Y="), StringDecoder.Decode5("amctVg=="));
                setting.Show();
                setting.SetButton1Action(delegate { MainManager.mainManager.OpenContactPage(); });
                return;
            }
            else
            {
                GameObject.Find(StringDecoder.Decode5("MTExMU1haW5NYW5hZ2Vy")).GetComponent<MusicManager>().ReopenPurchaseContainer();
                return;
            }
        }
        string str = "";
        bool ds = true;
        InputFieldItem pci = items[1] as InputFieldItem;
        double L;
        // A field that fails to parse counts as 0 and clears ds. The calculation still runs, so
        // input such as "abc" for L gives a result computed with L = 0 and a warning toast.
        if (!double.TryParse(pci.GetInputDisplayText(0), out L))
        {
            L = 0;
            ds = false;
        }
        double B;
        if (!double.TryParse(pci.GetInputDisplayText(1), out B))
        {
            B = 0;
            ds = false;
        }
        double t;
        if (!double.TryParse(pci.GetInputDisplayText(2), out t))
        {
            t = 0;
            ds = false;
        }

        basic = new Plate();
        Plate food = basic as Plate;
        food.L = L;
        food.B = B;
        food.t = t;

        // Index 5 is the user-defined material, the same index that OnValueChanged uses to show
        // the density field. Density is read only in that case. An index outside 0 to 5 leaves
        // Material as the new Plate set it.
        switch (items[items.Length - 2].selectedIndex)
        {
            case 0: food.Material = MaterialType.Steel; break;
            case 1: food.Material = MaterialType.StainlessSteel; break;
            case 2: food.Material = MaterialType.Aluminium; break;
            case 3: food.Material = MaterialType.Copper; break;
            case 4: food.Material = MaterialType.Zinc; break;
            case 5:
                food.Material = MaterialType.UserDefine;
                if (!double.TryParse(items[items.Length - 1].value, out food.Density))
                {
                    food.Density = 0;
                    ds = false;
                }
                break;
        }

        if (!ds)
        {
            new Toast(StringDecoder.Decode5("5oKo6L6T5YWl55qE5pWw5YC85pyJ6K+vLOivt+aWsOi+k+WFpQ=="), false);
        }
        basic.calculation();
        str = CommonUtils.JoinWithDelimiter(basic.simpleResultOutput());
        // The text is cleared first so that DOText types the new result in over one second instead
        // of starting from the old text.
        showText.text = "";
        showText.DOText(str, 1, false);
    }

    public void InitOutput()
    {
        Transform rootT = GameObject.Find(StringDecoder.Decode3("UmVzdWx0")).transform;
        showText.resizeTextMaxSize = 50;
        showText.lineSpacing = 1f;

        GameObject.Find(StringDecoder.Decode3("QmdHcm91bmQ=")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.Decode3("Q2FudmFzL0hpbnRUaXA="));
    }

    /// <summary>
    /// Builds a six-character string from characters of the device identifier and of stored
    /// preference values, then compares it with characters 2 to 7 of the registration code. It also
    /// requires the validator call to pass. Any exception, such as a string too short for Substring
    /// or an index, falls through to the failing return value, as does a missing key.
    /// </summary>
    private string GetRegistrationState()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.Decode4("")))
            {
                string code = AppSettings.registrationCode;
                string deviceId = SystemInfo.deviceUniqueIdentifier;
                string countText = ObscuredPrefs.GetInt(StringDecoder.Decode4("Ym9udGg="), 0).ToString();
                string expected = deviceId.ToLower().Substring(8, 1)
                    + ObscuredPrefs.GetString(StringDecoder.Decode4(""), "")[3].ToString()
                    + deviceId.ToUpper().Substring(3, 1)
                    + ObscuredPrefs.GetInt(StringDecoder.Decode4(""), 0).ToString().Substring(0, 1)
                    + countText.Substring(countText.Length - 1, 1)
                    + deviceId.ToLower().Substring(0, 1);

                if (code.Substring(2, 6) == expected
                    && ImageAdapt.RegistrationValidator.cce(StringDecoder.Decode4(""), code, ObscuredPrefs.GetString(StringDecoder.Decode4(""), "")))
                {
                    return StringDecoder.Decode4("bmN0");
                }
            }
        }
        catch (System.Exception)
        {
        }
        return StringDecoder.Decode4("YVVZ");
    }

    private void OnMassChanged(int idx)
    {
        AppSettings.massUnit = (MassUnit)idx;
        new Toast(StringDecoder.Decode9("1bqW1eq35q2h55Ch6Ze8rN610w=="), false);
    }

    /// <summary>
    /// The local showText here is a different Text under another root than the field of the same
    /// name. The field still receives the short animated result from UpdateResult.
    /// </summary>
    public void ToggleBigResult()
    {
        Transform rootT = GameObject.Find(StringDecoder.Decode6("UmVzdWx0TnVtYmVy")).transform;
        Text showText = rootT.Find(StringDecoder.Decode6("VGV4dA==")).GetComponent<Text>();
        GameObject prefab = rootT.Find(StringDecoder.Decode6("UHJlZmFiUGFuZWw=")).gameObject;
        GameObject pane = rootT.Find(StringDecoder.Decode6("RGF0YVBhbmVs")).gameObject;
        GameObject pushView = rootT.Find(StringDecoder.Decode6("UHVzaFZpZXc=")).gameObject;
        Image rectImage = rootT.Find(StringDecoder.Decode6("QmdSZWN0")).GetComponent<Image>();

        if (Mode == ViewMode.InputData)
        {
            Mode = ViewMode.BigResultOutput;
            prefab.SetActive(false);
            pushView.SetActive(false);
            pane.SetActive(true);
            showText.gameObject.SetActive(true);
            rectImage.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.Decode6("Q2FudmFzL0hpbnRUaXA="));
            UpdateResult();

            // basic is null only if no calculation has ever finished. If UpdateResult returned
            // early, this shows the result of an earlier calculation.
            if (basic != null)
                showText.text = CommonUtils.JoinWithDelimiter(basic.resultOutput());
        }
        else
        {
            Mode = ViewMode.InputData;
            prefab.SetActive(true);
            pushView.SetActive(true);
            pane.SetActive(false);
            showText.gameObject.SetActive(false);
            rectImage.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.Decode6("Q2FudmFzL0hpbnRfYmc="));
            UpdateResult();
        }
    }

    public void SaveFile(string aString)
    {
        XmlDocument dataMap = new XmlDocument();
        // The file-time value is in 100-nanosecond ticks, so each call produces a distinct file
        // name, and the same value is stored as an attribute.
        string time = System.DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecoder.Decode11("L3NhdmUv") + nodeID + StringDecoder.Decode11("mQ==") + time + StringDecoder.Decode11("LnhtbA==");
        XmlElement root = dataMap.CreateElement(StringDecoder.Decode11("5GF2ZUZpbGU="));

        InputFieldItem pci = items[1] as InputFieldItem;
        string fileName = StringDecoder.Decode11("XpKi5p2/") + pci.GetInputValue(0) + StringDecoder.Decode11("dJc=") + pci.GetInputValue(1) + StringDecoder.Decode11("dJc=") + pci.GetInputValue(2);
        root.SetAttribute(StringDecoder.Decode11("8WlsZU5hbWU="), fileName);
        root.SetAttribute(StringDecoder.Decode11("43lwZQ=="), nodeID);
        root.SetAttribute(StringDecoder.Decode11("43lwZVN0cg=="), typeText);
        root.SetAttribute(StringDecoder.Decode11("5HByaXRlU3Ry"), spriteText);
        root.SetAttribute(StringDecoder.Decode11("82F0ZQ=="), time);
        dataMap.AppendChild(root);

        // One child element per item, in items order. LoadFile restores by position, so reordering
        // items breaks files that were already saved.
        foreach (InputItem item in items)
        {
            XmlElement basicNode = dataMap.CreateElement(StringDecoder.Decode11(""));
            root.AppendChild(item.SaveXml(basicNode));
        }

        dataMap.Save(path);

        new Toast(StringDecoder.Decode11("X6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    /// <summary>
    /// Shows the custom density field only for index 5, the user-defined material.
    /// </summary>
    private void OnValueChanged(int a)
    {
        if (a == 5)
        {
            items[items.Length - 1].SetVisible(true);
        }
        else
        {
            items[items.Length - 1].SetVisible(false);
        }
    }

    public void GoBack()
    {
        // In the input view, back leaves the scene and records nodeID on MainManager for the next
        // scene. In the result view, it returns to the input view.
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeID;
            SceneManager.LoadScene(StringDecoder.Decode2("VHVSZXRUYWJsZUlucHV0"));
        }
        else
        {
            ToggleBigResult();
        }
    }

    public void LoadFile(string aString)
    {
        // An empty name means there is nothing to restore, which lets Start call this
        // unconditionally.
        if (aString == "") return;

        XmlDocument dataMap = new XmlDocument();
        // With the resolver cleared, no external entities or DTDs referenced by the file are
        // fetched.
        dataMap.XmlResolver = null;
        string path = Application.persistentDataPath + StringDecoder.Decode12("L3NhdmUv") + aString;
        dataMap.Load(path);

        XmlNodeList basicNodes = dataMap.SelectSingleNode(StringDecoder.Decode12("L2F2ZUZpbGU=")).ChildNodes;
        // Child i is handed to item i, so the file must have at least as many children as there
        // are items. XmlNodeList's indexer returns null past the end.
        for (int i = 0; i < items.Length; i++)
        {
            items[i].LoadXml(basicNodes[i]);
        }

        // Re-applies density-field visibility, because restoring the dropdown's index does not by
        // itself raise the listener.
        OnValueChanged(items[items.Length - 2].selectedIndex);

        new Toast(StringDecoder.Decode12("5b2T5YmN55qE5pWw5o2u5Y+v6IO95piv6ZSZ6K+v55qE77yM6K+36YeN5paw6K6+572u6K+l5qCP55uu44CC"), false);
    }
}
