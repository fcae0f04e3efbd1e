/*
 * Shows one section's stored dimensions, area and mass from a shared XML node, converted into the
 * user's chosen units and decimal places. Start builds the input rows and the settings pop-ups
 * from the same asset path, fills the rows from the node, then sets each pop-up to the current
 * AppSettings value and attaches a handler to it. Each handler updates AppSettings and calls
 * RefreshContent, which converts the raw attributes again. OnShowPrice shows a mass description
 * only when CheckRegistration returns 10; otherwise it opens a dialog or the purchase container.
 * GoBack and OpenMainScene store itemName in MainManager.nodeID before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using InterfaceClass;
using Algorithm;
using System.Xml;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;

public class GameManager19 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{

    #region field
    /// <summary>
    /// Input rows built in Start; indices 0, 3–6, 8, 10 and 13 are used, so the layout must hold at
    /// least 14 rows.
    /// </summary>
    InputItem[] items;

    /// <summary>
    /// Settings pop-ups by index: 0 show-unit toggle, 1 decimal places, 2 size unit, 3 area unit, 4
    /// mass unit.
    /// </summary>
    PopContainerItem[] popItems;

    Text tipText;

    /// <summary>
    /// Set once in Start; it forms the layout and pop-up asset paths, the saved record's file name
    /// and MainManager.nodeID.
    /// </summary>
    string itemName = null;

    string typeName = null;

    string spriteName = null;
    #endregion
    #region properties
    XmlAttributeCollection nodeAttributes
    {
        get
        {
            return node.Attributes;
        }
    }

    /// <summary>
    /// Backed by the static GameManagerHelper.node, so other code sees any change; nodeAttributes
    /// reads through it on every call.
    /// </summary>
    XmlNode node { get { return GameManagerHelper.node; } set { GameManagerHelper.node = value; } }
    #endregion

    /// <summary>
    /// Setting node Area Unit
    /// </summary>
    /// <param name="index"></param>
    private void OnAreaUnitChanged(int index)
    {
        // The dropdown index is cast straight to the enum, so the pop-up's option order must match
        // the enum's order.
        AppSettings.areaUnit = (LengthUnit)index;
        // RefreshContent converts from the stored attribute values each time, so switching units
        // repeatedly adds no rounding error.
        RefreshContent();
        new Toast(StringDecoder.cio("o7Kp5LiJ5Liq6Z2i56ev5Y2V5L2N6K6+572u5o2i566XCuW3suaIkOWKn+S/ruaUuQ=="), false);
    }

    /// <summary>
    /// Setting node size Unit
    /// </summary>
    /// <param name="index"></param>
    private void OnSizeUnitChanged(int index)
    {
        AppSettings.sizeUnit = (LengthUnit)index;
        RefreshContent();
        new Toast(StringDecoder.cin("vo+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    /// <summary>
    /// Setting node Mass Unit
    /// </summary>
    /// <param name="index"></param>
    private void OnMassUnitChanged(int index)
    {
        AppSettings.massUnit = (MassUnit)index;
        RefreshContent();
        new Toast(StringDecoder.cip("oeale/ekP6K6+572u6YeN6YeP5Liq5L2N5Y2V5L2N5YiH5o2iCuW3suaIkOWKnw=="), false);
    }
    /// <summary>
    /// setting decmal(se) 
    /// </summary>
    /// <param name="text">number of decimal places (0-10) as text</param>
    private void OnDecimalChanged(string text)
    {
        int num = 0;
        // Text that is not an integer is ignored: no toast, and the field keeps what was typed.
        if (int.TryParse(text, out num))
        {
            // For example "3" is accepted, while "11" or "-1" goes to the else branch.
            if (num >= 0 && num <= 10)
            {
                AppSettings.Decimal = num;
                RefreshContent();
                new Toast(StringDecoder.cim("vo+C5pWw6K6+572u5Li6") + AppSettings.Decimal + StringDecoder.cim("5L2N5bCP5pWw"), false);
            }
            else
            {
                new Toast(StringDecoder.cim("vo+C5pWw6K6+572u5pWw5a2X6buY6K6k5Li6LTEw"), true);
                // Puts the current valid setting back into the field after a rejected value.
                popItems[1].setElement("" + AppSettings.Decimal);
            }
        }
    }
    #region Methods


    #region Unity Loop
    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        Umeng.Analytics.Event(StringDecoder.cih("56Gv5Lu254m55oCn6K6+5a6a"));
        itemName = StringDecoder.cih("Ozk=");
        Transform tf = GameObject.Find("Image&Wire").transform;
        tipText = tf.Find("ImageParam/Wire_L_CutTextTips").GetComponent<Text>();
        // Shows the pending toast at most once, because ShowPendingMessage clears
        // AppSettings.extraInfo.
        ShowPendingMessage(AppSettings.extraInfo);
        // items must exist before ShowData, which writes into them and then calls RefreshContent.
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cih("Um1scy8=") + itemName, this);
        ShowData(GameManagerHelper.node);
        popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.cih("Um1scy8=") + itemName);
        // Each pop-up gets its starting value before its handler is attached.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(new UnityEngine.Events.UnityAction<bool>(OnShowUnitChanged));
        popItems[1].setElement("" + AppSettings.Decimal);
        popItems[1].addEventListener(new UnityEngine.Events.UnityAction<string>(OnDecimalChanged));
        popItems[2].setElement((int)AppSettings.sizeUnit);
        popItems[2].addEventListener(OnSizeUnitChanged);
        popItems[3].setElement((int)AppSettings.areaUnit);
        popItems[3].addEventListener(OnAreaUnitChanged);
        popItems[4].setElement((int)AppSettings.massUnit);
        popItems[4].addEventListener(OnMassUnitChanged);
    }
    #endregion


    #region Get
    public void InitOutput()
    {
    }

    public void OnReset()
    {
    }
    #endregion

    #region return     
    public void OpenMainScene()
    {
        MainManager.nodeID = itemName;
        UnityEngine.SceneManagement.SceneManager.LoadScene(StringDecoder.cii("SW5wdXQ="));
    }
    #endregion
    #region preview
    /// <summary>
    /// click preview show pic and description
    /// </summary>
    public void OnShowPrice()
    {
        // 10 means the registration check passed; every other result takes the upgrade or purchase
        // path.
        if (CheckRegistration() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                // The dialog's first button opens the contact page.
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.cik("5piv5Zug5Li65rK75pyJ5Y2H57qn5bCK6LS15ZGY6LSm5Y+377yb55Sx5LqO54Ot5bCK6J6Q6aKE6KeI77yM5pW55p6c6ZyA5pCt6YWN5Yet6K+B"), StringDecoder.cik("6K+35Y676K6+572u6I+c5Y2VLeS4quS6uuS/oeaBr+adg+mZkOmrmOe6p+atpOaOiOadg+eggQ=="));
                dialog.Show();
                dialog.SetButton1Action(() => { MainManager.mainManager.OpenContactPage(); });


            }
            else
            {
                GameObject.Find("Music").GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
        else
        {
            string str = "";
            double res = 0f;
            // If items[13] is empty or not numeric, TryParse leaves res at 0 and the description
            // is built for 0.
            double.TryParse(items[13].value, out res);
            str = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(res, double.Parse(nodeAttributes[StringDecoder.cik("8A==")].Value));
            // Clearing first makes DOText animate the whole string from empty over one second.
            tipText.text = "";
            tipText.DOText("" + str.ToString(), 1f);
        }
    }

    public void UpdateResult()
    {
        OnShowPrice();
    }
    #endregion

    #region storage
    /// <summary>
    /// storage data
    /// </summary>
    public void SaveXmlFile(string nodeName)
    {
        XmlDocument doc = new XmlDocument();
        // The same file-time value goes into the file name and the Date attribute, so the record
        // and its file can be matched.
        string str = System.DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecoder.ciq("5a2Y5pS+55qE5pWw5o2u5bqT4oCc") + itemName + StringDecoder.ciq("bQ==") + str + StringDecoder.ciq("IOS7pzA16ZSZ");

        XmlElement xme1 = doc.CreateElement(StringDecoder.ciq("EGF2ZUZpbGU="));
        // items[0].value is the display name ShowData built from a prefix and a node attribute.
        xme1.SetAttribute(StringDecoder.ciq("5ZCN56ew"), items[0].value);
        xme1.SetAttribute(StringDecoder.ciq("F3lwZQ=="), itemName);
        xme1.SetAttribute(StringDecoder.ciq("F3lwZVN0cg=="), typeName);
        xme1.SetAttribute(StringDecoder.ciq("EHByaXRlU3Ry"), spriteName);
        xme1.SetAttribute(StringDecoder.ciq("B2F0ZQ=="), str);
        xme1.SetAttribute(StringDecoder.ciq("DW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(xme1);

        // An I/O failure here throws; nothing in this method catches it.
        doc.Save(path);
        new Toast(StringDecoder.ciq("q6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void SaveFile(string nodeName)
    {
        SaveXmlFile(nodeName);
    }
    #endregion
    /// <summary>
    /// Shows the data.
    /// </summary>
    /// <param name="node">Node.</param>
    private void ShowData(XmlNode node)
    {
        // This local shadows the nodeAttributes property and reads the node passed in.
        XmlAttributeCollection nodeAttributes = node.Attributes;

        items[0].value = StringDecoder.cis("w7275bel") + nodeAttributes[StringDecoder.cis("f3lwZQ==")].Value;
        // RefreshContent, called at the end, overwrites rows 3–6, 8 and 10 with converted values.
        items[3].value = nodeAttributes[StringDecoder.cis("Qw==")].Value;
        items[4].value = nodeAttributes[StringDecoder.cis("SQ==")].Value;
        items[5].value = nodeAttributes[StringDecoder.cis("Tw==")].Value;
        items[6].value = nodeAttributes[StringDecoder.cis("Xw==")].Value;
        items[8].value = nodeAttributes[StringDecoder.cis("ag==")].Value;
        items[10].value = nodeAttributes[StringDecoder.cis("Rg==")].Value;
        items[10].FitUnitText();

        RefreshContent();
    }



    /// <summary>
    /// Refresh the content of the showing Content
    /// </summary>
    void RefreshContent()
    {
        // Each attribute is parsed as a millimetre length, converted to the current size unit and
        // formatted. A missing attribute or a non-numeric value throws here.
        items[3].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cit("CQ==")].Value), LengthUnit.mm), true);
        items[4].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cit("Aw==")].Value), LengthUnit.mm), true);
        items[5].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cit("BQ==")].Value), LengthUnit.mm), true);
        items[6].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cit("FQ==")].Value), LengthUnit.mm), true);
        // Area is read as a centimetre-based value and mass as kilograms, each converted to its
        // chosen unit.
        items[8].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(double.Parse(nodeAttributes[StringDecoder.cit("IA==")].Value), LengthUnit.cm), true);
        items[10].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.cit("DA==")].Value), MassUnit.kg), true);

        // Rows 3 to 6 inclusive share the section size unit label.
        for (int i = 3; i <= 6; i++)
        {
            items[i].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        }

        items[8].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr + StringDecoder.cit("o7I="));
        items[10].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.cit("Tm0="));
    }

    /// <summary>
    /// Returns 10 only when both checks below pass. Every other path returns -10, including any
    /// exception from a string that is too short.
    /// </summary>
    private int CheckRegistration()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.cij("VW5sb2NrQ29kZQ==")))
            {
                string str = AppSettings.registrationCode;
                // Takes six characters starting at index 2, so a code shorter than eight
                // characters throws and gives -10.
                string sub = str.Substring(2, 6);
                // Indexing [3] needs a stored string of at least four characters; the empty
                // default throws and gives -10.
                string OneLetter1 = ObscuredPrefs.GetString(StringDecoder.cij("UGhvbmU="), "")[3].ToString();
                string first = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                string second = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                // The first character of the stored integer; for a negative value this is "-".
                string third = ObscuredPrefs.GetInt(StringDecoder.cij("TGVjb25k"), 0).ToString().Substring(0, 1);
                // The last character of the same kind of integer string, read twice from prefs.
                string fourth = ObscuredPrefs.GetInt(StringDecoder.cij("Um9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.cij("Um9udGg="), 0).ToString().Length - 1, 1);
                string fifth = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);

                // Six single characters joined in order. For example "a", "5", "B", "1", "7" and
                // "c" give "a5B17c", which must equal characters 2–7 of the registration code.
                string dom = first + OneLetter1 + second + third + fourth + fifth;

                // With && the validator is called only when the six characters already match, and
                // its result must also be true.
                if (sub == dom && ImageAdapt.RegistrationValidator.cce(StringDecoder.cij("dW5sb2NrZWQ="), str, ObscuredPrefs.GetString(StringDecoder.cij("VW5sb2NrQ29kZQ=="), "")))
                {

                    return 10;

                }
                else
                {
                    return -10;
                }
            }
            else
            {
                return -10;
            }
        }
        catch (Exception)
        {
            return -10;
        }

    }



    private void OnShowUnitChanged(bool show)
    {
        AppSettings.isShowUnit = show;

        // The toggle applies to every row, including ones that show no unit.
        foreach (var item in items)
        {
            item.SetUnitVisible(show);
        }
        new Toast(StringDecoder.cil("5Lqn5ZOBLeWxleekuuWNleS9jemakOiXjy8t5o6i"), false);

    }
    public void GoBack()
    {
        MainManager.nodeID = itemName;
        UnityEngine.SceneManagement.SceneManager.LoadScene(StringDecoder.cii("SW5wdXQ="));
    }

    public void RefreshLabelDisplays()
    {
        // Clears the input under row 13 and the tip label. It throws if either object has no
        // LabelCtrl.
        items[13].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        tipText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void ClearInputs()
    {
        RefreshLabelDisplays();
    }

    public void ShowPendingMessage(string message)
    {
        // Only an exact empty string returns early; null goes on to show the toast.
        if (message == "")
        {
            return;
        }
        // The toast shows fixed text; message only decides whether it appears.
        new Toast(StringDecoder.cir("6K+l6a2U5pON5bey6KKr56aB55SoLeiuoeeul+S5i+WJjee7k+aenOaJgOaciemHjeeulw=="), false);

        AppSettings.extraInfo = "";
    }

    public void ShowPendingNote(string message)
    {
        ShowPendingMessage(message);
    }
    #endregion

    #region Interface
    /// <summary>
    /// The get/set methods and the spriteStr/typeStr properties share these two fields. They stay
    /// null until set, and SaveXmlFile writes them.
    /// </summary>
    public string GetTypeName() { return typeName; }
    public void SetTypeName(string value) { typeName = value; }
    public string GetSpriteName() { return spriteName; }
    public void SetSpriteName(string value) { spriteName = value; }
    #endregion

    #region property

    public string spriteStr
    {
        get
        {
            return spriteName;
        }

        set
        {
            spriteName = value;
        }
    }

    public string typeStr
    {
        get
        {
            return typeName;
        }

        set
        {
            typeName = value;
        }
    }
    #endregion
}
