/*
 * Runs one Unity calculation screen for an I-beam section. Start builds the input rows from a
 * layout asset keyed by nodeID, restores any saved input set and links the settings pop-ups to
 * AppSettings. UpdateResult reads the inputs and the material choice into an IBeamSection, runs
 * its calculation and types the joined result lines into resultText. SaveFile and
 * RestoreSavedState write and read an XML file whose child elements match items by position. Mode
 * switches between the input view and a large result view, and every other method depends on the
 * fields that Start fills in.
 */
using System;
using System.Xml;
using UnityEngine;
using DG.Tweening;
using Algorithm;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using InterfaceClass;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using Umeng;
public class GameManager810 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost
{
    /// <summary>
    /// Rows built in Start, read by position: items[1] holds the numeric fields, the second-to-last
    /// row is the material dropdown, and the last row is the custom density field. SaveFile,
    /// RestoreSavedState and UpdateResult all rely on this order.
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Pop-up indices 0 to 4 map to the decimal places, area unit, property unit, mass unit and
    /// surface-area unit settings, in that order.
    /// </summary>
    private PopContainerItem[] popContainerItems;
    private Text resultText;
    private string nodeID;
    private string typeStr_;
    private string spriteStr_;
    private ViewMode mode_;
    /// <summary>
    /// Holds the last section that was computed. It is null until UpdateResult passes the account
    /// check, which is why ToggleBigResult tests it.
    /// </summary>
    private BasicClass basicClass;

    public ViewMode Mode
    {
        set
        {
            mode_ = value;
        }
        get
        {
            return mode_;
        }
    }

    public string typeStr
    {
        set
        {
            typeStr_ = value;
        }
        get
        {
            return typeStr_;
        }
    }

    public string spriteStr
    {
        set
        {
            spriteStr_ = value;
        }
        get
        {
            return spriteStr_;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // nodeID serves as the analytics event name, the suffix of the layout and pop-up asset
        // names, part of the save file name, and the value handed back to MainManager in GoBack.
        nodeID = StringDecoder.DecodeStartText("cDEw");
        Umeng.Analytics.Event(nodeID);

        Transform interfaceContainer = GameObject.Find(StringDecoder.DecodeStartText("neF7ZUfQNiUHp8MBSECtxQ==")).transform;
        resultText = interfaceContainer.Find(StringDecoder.DecodeStartText("e4C2TzzBqaasO3Aklj47oQ==")).GetComponent<Text>();
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.DecodeStartText("EG1scy8=") + nodeID, this);
        items[items.Length - 2].AddDropdownListener(ChangePanelShow);
        items[items.Length - 1].FitUnitText();
        // The density row starts hidden. ChangePanelShow shows it only for material index 5.
        items[items.Length - 1].SetVisible(false);


        // This must run after items exists, because it loads saved XML into each row by index. An
        // empty extraInfo skips it.
        RestoreSavedState(AppSettings.extraInfo);

        popContainerItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.DecodeStartText("EG1scy8=") + nodeID);
        // Each pop-up is seeded with the current setting before its listener is attached. Enum
        // settings are passed as their int values.
        popContainerItems[0].setElement(AppSettings.Decimal.ToString());
        popContainerItems[0].addEventListener(OnDecimalChanged);
        popContainerItems[1].setElement(((int)(AppSettings.areaUnit)));
        popContainerItems[1].addEventListener(OnAreaUnitChanged);
        popContainerItems[2].setElement(((int)(AppSettings.propertyUnit)));
        popContainerItems[2].addEventListener(OnPropertyUnitChanged);
        popContainerItems[3].setElement(((int)(AppSettings.massUnit)));
        popContainerItems[3].addEventListener(OnMassUnitChanged);
        popContainerItems[4].setElement(((int)(AppSettings.sAreaUnit)));
        popContainerItems[4].addEventListener(OnSurfaceAreaUnitChanged);
    }

    /// <summary>
    /// Accepts only whole numbers from 0 to 10. For example, "4" is stored, while "12" shows an
    /// error toast and resets the field to the stored value. Text that is not a number changes
    /// nothing and shows no toast.
    /// </summary>
    private void OnDecimalChanged(string s)
    {
        int value = 0;
        if (Int32.TryParse(s, out value))
        {
            if (value >= 0 && value <= 10)
            {
                AppSettings.Decimal = value;
                new Toast(StringDecoder.DecodeDecimalText("xRPVc73lPqmmchMjtDzSNlea84hsjetwOYZnEFYG+VY="), false);
            }
            else
            {
                new Toast(StringDecoder.DecodeDecimalText("yX2Mb0oIypM9C03hEfhag0RSmvYaVD/7xstVn1djv68="), true);
                popContainerItems[0].setElement(AppSettings.Decimal.ToString());
            }
        }
    }

    /// <summary>
    /// In the input view this leaves for MainScene and passes nodeID back to MainManager. In any
    /// other mode it only returns to the input view through ToggleBigResult.
    /// </summary>
    public void GoBack()
    {
        switch (Mode)
        {
            case ViewMode.InputData:
                {
                    MainManager.nodeID = nodeID;
                    SceneManager.LoadScene("MainScene");
                    break;
                }
            default:
                {
                    ToggleBigResult();
                    break;
                }
        }
    }

    private void OnAreaUnitChanged(int a)
    {
        // The pop-up index is cast straight to the enum, so the order of the pop-up options must
        // match the order of the enum members.
        AppSettings.areaUnit = (LengthUnit)(a);
        new Toast(StringDecoder.DecodeAreaUnitText("zPNu5rLhbu1/jRsaUDRk6Q=="), false);
    }

    private void OnPropertyUnitChanged(int a)
    {
        // The property unit is also stored as a LengthUnit.
        AppSettings.propertyUnit = (LengthUnit)(a);
        new Toast(StringDecoder.DecodePropertyUnitText("O6WyqA/xpVUP2rP+ZeI/8Q=="), false);
    }

    private void OnMassUnitChanged(int a)
    {
        AppSettings.massUnit = (MassUnit)(a);
        new Toast(StringDecoder.DecodeMassUnitText("HnEeYoYc1oHdC0DVak6WoQ=="), false);
    }

    private void OnSurfaceAreaUnitChanged(int a)
    {
        AppSettings.sAreaUnit = (LengthUnit)(a);
        new Toast(StringDecoder.DecodeSurfaceUnitText("sOqyhseLjmF9ha7Kzyq8CQ=="), false);
    }

    #region EventfuncSection
    /// <summary>
    /// Index 5 is the same index that UpdateResult maps to MaterialType.UserDefine, which is the
    /// only material that reads the density row.
    /// </summary>
    void ChangePanelShow(int index)
    {
        if (index == 5)
        {
            items[items.Length - 1].SetVisible(true);
        }
        else
        {
            items[items.Length - 1].SetVisible(false);
        }
    }
    #endregion

    #region create save file
    /// <summary>
    ///  save the input data to an .xml file
    /// </summary>
    public void SaveFile(string spriteStr)
    {
        XmlDocument xmlDoc = new XmlDocument();

        // ToFileTime gives a 100-nanosecond tick count. The same string goes into the file name
        // and the time attribute, so each save gets its own file.
        string timeNow = DateTime.Now.ToFileTime().ToString();

        // RestoreSavedState builds its path with the same folder segment after persistentDataPath,
        // so its argument is the remaining part of this name, from nodeID through the extension.
        string ss = Application.persistentDataPath + StringDecoder.DecodeSaveText("ORsXM/Oglo/PhWDkR7Wzsw==") + nodeID + StringDecoder.DecodeSaveText("4A==") + timeNow + StringDecoder.DecodeSaveText("XSCSo4enTcxv5tDR31a/Dw==");
        XmlElement elmRoot = xmlDoc.CreateElement(StringDecoder.DecodeSaveText("nWF2ZUZpbGU="));

        InputFieldItem items1 = items[1] as InputFieldItem;
        // The summary attribute joins only the first three values of items[1]. UpdateResult uses
        // five.
        string first = StringDecoder.DecodeSaveText("KZuS5byP") + items1.GetInputValue(0) + StringDecoder.DecodeSaveText("DZc=") + items1.GetInputValue(1) + StringDecoder.DecodeSaveText("DZc=") + items1.GetInputValue(2);

        elmRoot.SetAttribute(StringDecoder.DecodeSaveText("hExI5CvVt3RttsI9LW4+4A=="), first);
        elmRoot.SetAttribute(StringDecoder.DecodeSaveText("UiX4KqYSjMk="), nodeID);
        elmRoot.SetAttribute(StringDecoder.DecodeSaveText("Wh8arb2f6w6PNEdaA6iS5w=="), typeStr_);
        elmRoot.SetAttribute(StringDecoder.DecodeSaveText("nXByaXRlU3Ry"), spriteStr_);
        elmRoot.SetAttribute(StringDecoder.DecodeSaveText("imF0ZQ=="), timeNow);//time
        xmlDoc.AppendChild(elmRoot);

        // Writes one child per row, in the order of items. RestoreSavedState hands child i to
        // items[i], so reordering the rows breaks old files.
        foreach (InputItem partOfInterfaceItem in items)
        {
            XmlElement elmdata = xmlDoc.CreateElement(StringDecoder.DecodeSaveText(""));
            elmRoot.AppendChild(partOfInterfaceItem.SaveXml(elmdata));
        }

        xmlDoc.Save(ss);
        new Toast(StringDecoder.DecodeSaveText("AMhcars/LWxVR6fLcxUpLw=="), false);
    }
    #endregion

    /// <summary>
    /// fi is a file name relative to the save folder. Load throws if the file is missing or
    /// malformed, and nothing here catches it, so the exception reaches the caller, such as Start.
    /// </summary>
    public void RestoreSavedState(string fi)
    {
        if (fi == "")
        {
            return;
        }
        XmlDocument xmlDoc = new XmlDocument();
        // Setting the resolver to null stops the loader from fetching external DTDs or entities
        // named in the file.
        xmlDoc.XmlResolver = null;
        string ss = Application.persistentDataPath + StringDecoder.DecodeRestoreText("ORsXM/Oglo/PhWDkR7Wzsw==") + fi;
        xmlDoc.Load(ss);

        // If the file has fewer children than there are rows, the XmlNodeList indexer returns null
        // for the missing positions, and that null is passed to LoadXml.
        XmlNodeList eles = xmlDoc.SelectSingleNode(StringDecoder.DecodeRestoreText("r2F2ZUZpbGU=")).ChildNodes;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].LoadXml(eles[i]);
        }
        // Applies the density row visibility for the restored material directly, whether or not
        // loading raised the dropdown event.
        ChangePanelShow(items[items.Length - 2].selectedIndex);

        new Toast(StringDecoder.DecodeRestoreText("vNTgrPWngIwR04pr30AcPw=="), false);
    }

    /// <summary>
    /// if the registration is valid then return 'r', else return 't'
    /// </summary>
    /// <returns></returns>
    private char CheckIsMemberAccount()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.DecodeLicenseText("RWi0OVKZYJKrmRk/yk0OYQ==")))
            {
                string registrationCode_ = AppSettings.registrationCode;
                string str = registrationCode_.Substring(2, 6);
                string[] exp = new string[6];
                exp[0] = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);

                exp[1] = ObscuredPrefs.GetString(StringDecoder.DecodeLicenseText("RWi0OVKZYJKrmRk/yk0OYQ=="), "")[3].ToString();
                exp[2] = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);

                exp[3] = ObscuredPrefs.GetInt(StringDecoder.DecodeLicenseText("RWi0OVKZYJKrmRk/yk0OYQ=="), 0).ToString().Substring(0, 1);
                exp[4] = ObscuredPrefs.GetInt(StringDecoder.DecodeLicenseText("RWi0OVKZYJKrmRk/yk0OYQ=="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.DecodeLicenseText("RWi0OVKZYJKrmRk/yk0OYQ=="), 0).ToString().Length - 1, 1);
                exp[5] = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);

                if (str == string.Concat(exp) && RegistrationValidator.cce(StringDecoder.DecodeLicenseText("RWi0OVKZYJKrmRk/yk0OYQ=="), registrationCode_, ObscuredPrefs.GetString(StringDecoder.DecodeLicenseText("RWi0OVKZYJKrmRk/yk0OYQ=="), "")))
                {
                    return 'r';
                }
            }
        }
        catch (Exception)
        {
        }
        // Also reached when the key is absent, or when any lookup throws, for example on a string
        // that is too short, because the catch above swallows the exception.
        return 't';
    }

    public void UpdateResult()
    {
        // Without a valid account the method returns before computing. basicClass keeps its
        // previous value, and the user sees either a contact dialog or the purchase container.
        if (CheckIsMemberAccount() != 'r')
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.DecodeCalculateText(""), StringDecoder.DecodeCalculateText(""));
                dialog.Show();
                dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
                return;
            }
            GameObject.Find(StringDecoder.DecodeCalculateText("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            return;
        }

        string textResult = "";
        bool isValid = true;
        InputFieldItem specialInput = items[1] as InputFieldItem;

        // Each field that fails to parse becomes 0 and marks the input invalid. The calculation
        // still runs with those zeros after the warning toast.
        if (!Double.TryParse(specialInput.GetInputDisplayText(0), out double x))
        {
            x = 0.0;
            isValid = false;
        }
        if (!Double.TryParse(specialInput.GetInputDisplayText(1), out double y))
        {
            y = 0.0;
            isValid = false;
        }
        if (!Double.TryParse(specialInput.GetInputDisplayText(2), out double z))
        {
            z = 0.0;
            isValid = false;
        }
        if (!Double.TryParse(specialInput.GetInputDisplayText(3), out double w))
        {
            w = 0.0;
            isValid = false;
        }
        if (!Double.TryParse(specialInput.GetInputDisplayText(4), out double value))
        {
            value = 0;
            isValid = false;
        }
        basicClass = new IBeamSection();
        IBeamSection iBeam = basicClass as IBeamSection;
        // The display values map as follows: 0 is Height, 1 is Width, 2 is FlangeThickness, 3 is
        // WebThickness and 4 is RootRadius.
        iBeam.Width = y;
        iBeam.Height = x;
        iBeam.WebThickness = w;
        iBeam.FlangeThickness = z;
        iBeam.RootRadius = value;
        // A dropdown index outside 0 to 5 leaves Material at whatever IBeamSection sets by
        // default.
        switch (items[items.Length - 2].selectedIndex)
        {
            case 0: iBeam.Material = MaterialType.Steel; break;
            case 1: iBeam.Material = MaterialType.StainlessSteel; break;
            case 2: iBeam.Material = MaterialType.Aluminium; break;
            case 3: iBeam.Material = MaterialType.Copper; break;
            case 4: iBeam.Material = MaterialType.Zinc; break;
            case 5:
                iBeam.Material = MaterialType.UserDefine;
                // Custom density is read only for UserDefine, from the text of the last row.
                if (!Double.TryParse(items[items.Length - 1].value, out iBeam.Density))
                {
                    iBeam.Density = 0.0;
                    isValid = false;
                }
                break;
        }

        if (!isValid)
        {
            new Toast(StringDecoder.DecodeCalculateText("VaJJm58jMYvRmJSJbY/Muf3MG5Wq6+6KkPl73zcz2fo="), false);
        }

        basicClass.calculation();
        textResult = CommonUtils.JoinWithDelimiter(basicClass.simpleResultOutput());

        // Clears the text first so that DOText types the short result in from empty over one
        // second.
        resultText.text = "";
        resultText.DOText(textResult, 1, false, ScrambleMode.None);
    }

    /// <summary>
    /// Looks up the container and its children by name on every call instead of using the fields.
    /// Both branches recompute through UpdateResult.
    /// </summary>
    public void ToggleBigResult()
    {
        Transform interfaceContainer = GameObject.Find(StringDecoder.DecodeToggleText("neF7ZUfQNiUHp8MBSECtxQ==")).transform;
        Text resultText = interfaceContainer.Find(StringDecoder.DecodeToggleText("e4C2TzzBqaasO3Aklj47oQ==")).GetComponent<Text>();
        GameObject go1 = interfaceContainer.Find(StringDecoder.DecodeToggleText("PEN5MQwtSABum9U+HHl+YQ==")).gameObject;
        GameObject activeItem = interfaceContainer.Find(StringDecoder.DecodeToggleText("3IIn/tznai7a7Fd++rEYCQ==")).gameObject;
        GameObject inactiveItem = interfaceContainer.Find(StringDecoder.DecodeToggleText("hGiJ03eWkWYk4sZRZ92h5g==")).gameObject;
        Image image2 = interfaceContainer.Find(StringDecoder.DecodeToggleText("PEN5MQwtSABum9U+HHl+YQ==")).GetComponent<Image>();
        switch (Mode)
        {
            case ViewMode.InputData:
                {
                    Mode = ViewMode.BigResultOutput;
                    go1.SetActive(false);
                    inactiveItem.SetActive(false);
                    activeItem.SetActive(true);
                    resultText.gameObject.SetActive(true);
                    image2.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeToggleText("hW/xRFJ1ybFy444XMU5pLw=="));
                    UpdateResult();
                    // Stops the typing tween that UpdateResult just started, so it does not
                    // overwrite the full result text set on the next line.
                    resultText.DOKill();
                    if (basicClass != null)
                        resultText.text = CommonUtils.JoinWithDelimiter(basicClass.resultOutput());
                    break;
                }
            default:
                {
                    Mode = ViewMode.InputData;
                    go1.SetActive(true);
                    inactiveItem.SetActive(true);
                    activeItem.SetActive(false);
                    resultText.gameObject.SetActive(false);
                    image2.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeToggleText("RqtHU/zqgD4rzCR26+yDWg=="));
                    // Leaving the large view recomputes and shows the short result with the typing
                    // animation again.
                    UpdateResult();
                    break;
                }
        }
    }

    public void InitOutput()
    {
        // Limits the text's best-fit size to 50 and sets the line spacing to 1 for the result
        // output.
        resultText.resizeTextMaxSize = 50;
        resultText.lineSpacing = 1f;
        GameObject.Find(StringDecoder.DecodeStyleText("")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeStyleText(""));
    }
}
