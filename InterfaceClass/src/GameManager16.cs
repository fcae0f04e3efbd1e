/*
 * Runs one calculation screen. Start builds input items and pop-up settings from assets chosen by
 * nodeID, fills the items from the attributes of the shared XmlNode, and attaches listeners. Each
 * unit or decimal callback writes AppSettings and then calls RefreshUnits, which re-renders the
 * displayed values from the node attributes. OnCalculateClicked requires OnlyReadHelper to return
 * 10, then picks one of three calculations by dropdown index and animates the result. The node
 * must already be stored in GameManagerHelper before Start, and items must exist before
 * TransmittedData or any listener runs.
 */
using System;
using System.Xml;
using Algorithm;
using InterfaceClass;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using UnityEngine.SceneManagement;

/// <summary>
/// Most interface members here only forward: UpdateResult calls OnCalculateClicked, ClearInputs
/// calls RefreshLabels, GoBack calls OpenScene, SaveFile calls SaveNodeToFile and
/// ClearPendingMessage calls ApplyPendingMessage.
/// </summary>
public class GameManager16 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    /// <summary>
    /// Filled in Start by HelpLayoutBuilder. The code indexes fixed positions up to 24, so the
    /// layout asset must yield at least 25 items.
    /// </summary>
    InputItem[] items;
    /// <summary>
    /// Loaded in Start from the same asset key as items. Positions 0 to 6 are used, so at least
    /// seven entries are required.
    /// </summary>
    PopContainerItem[] pops;
    /// <summary>
    /// Backing field shared by spriteStr, GetSpriteName and SetSpriteName. Its value is written
    /// into the saved XML.
    /// </summary>
    string spritestr;
    //界面XmlNode，包含所有界面所需数据
    #region node
    XmlNode node
    {
        get { return GameManagerHelper.node; }

        set { GameManagerHelper.node = value; }
    }
    #endregion
    /// <summary>
    /// Result label, looked up by name in Start. It is written only by OnCalculateClicked and
    /// cleared through its LabelCtrl.
    /// </summary>
    Text valueTex;
    /// <summary>
    /// Set once in Start. It selects the layout and pop-up assets, prefixes saved file names, and
    /// is handed back through MainManager.nodeID.
    /// </summary>
    string nodeID;

    #region 从上一级获取节点的ID和界面数据，通过nodeID加载初始化界面
    void Start()
    {
        // An analytics event is sent every time this screen starts.
        Umeng.Analytics.Event(StringDecoder.DecodeStartText("dYOt6L2nSOWei+mSog=="));

        nodeID = StringDecoder.DecodeStartText("ozY=");
        // The chained lookups throw if either object is missing, because Find returns null.
        valueTex = GameObject.Find(Consts.Calculate).transform.Find(Consts.valueTex).GetComponent<Text>();
        // A pending message is shown once, then cleared, before the layout is built.
        ApplyPendingMessage(AppSettings.extraInfo);
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.DecodeStartText("ym1scy8=") + nodeID, this);
        // Must run after items are built, because TransmittedData and RefreshUnits write into
        // items by index.
        TransmittedData(GameManagerHelper.node);
        items[22].AddDropdownListener(ReinforceRate);
        // Hiding item 23 here matches the state ReinforceRate sets for dropdown index 0.
        items[23].SetVisible(false);
        pops = PopFactory.LoadPopItemsFromAsset(StringDecoder.DecodeStartText("ym1scy8=") + nodeID);
        // Each pop-up is seeded with the current AppSettings value before its listener is
        // attached.
        pops[0].setElement(AppSettings.isShowUnit);
        pops[0].addEventListener(ShowUnit);
        // The decimal pop-up takes a string, while the unit pop-ups take the integer value of
        // their enum.
        pops[1].setElement(AppSettings.Decimal + "");
        pops[1].addEventListener(SetDecimal);
        pops[2].setElement((int)AppSettings.sizeUnit);
        pops[2].addEventListener(SetSizeUnit);
        pops[3].setElement((int)AppSettings.areaUnit);
        pops[3].addEventListener(SetAreaUnit);
        pops[4].setElement((int)AppSettings.propertyUnit);
        pops[4].addEventListener(SetpropertyUnit);
        pops[5].setElement((int)AppSettings.massUnit);
        pops[5].addEventListener(SetMassUnit);
        // Clearing extraInfo stops ApplyPendingMessage from showing a stale toast when the item
        // list scene starts.
        pops[6].addEventListener(()=>{
            AppSettings.extraInfo = "";
            GameManagerHelper.ScriptName = Consts.XXX;
            SceneManager.LoadScene(Consts.ItemList);
        });
    }

    /// <summary>
    /// The int from the pop-up is cast straight to LengthUnit, so pop-up indices must line up with
    /// enum values.
    /// </summary>
    void SetAreaUnit(int s)
    {
        AppSettings.areaUnit = (LengthUnit)s;
        RefreshUnits();
        new Toast(TextInfo.OK, false);
    }

    /// <summary>
    /// Reads two attributes into items 0 and 10. A missing attribute gives a null from the
    /// collection, and reading Value then throws. RefreshUnits fills the remaining displayed
    /// values.
    /// </summary>
    void TransmittedData(XmlNode node)
    {
        XmlAttributeCollection atts = node.Attributes;
        items[0].value = atts[StringDecoder.DecodeAttributeName("9XlwZQ==")].Value;
        items[10].value = atts[StringDecoder.DecodeAttributeName("8g==")].Value;
        items[10].FitUnitText();
        items[12].FitUnitText();
        items[15].FitUnitText();
        items[16].FitUnitText(); RefreshUnits();
    }

    public void ApplyPendingMessage(string str)
    {
        // An empty string shows nothing. After a toast, extraInfo is cleared so the same message
        // does not appear twice.
        if (str != "") { new Toast(str, false); AppSettings.extraInfo = ""; }
    }

    public void ClearPendingMessage(string str)
    {
        ApplyPendingMessage(str);
    }
    #endregion

    public void InitOutput()
    {
    }

    public void OnClose()
    {
    }

    public string spriteStr
    {
        get
        {
            return spritestr;
        }

        set
        {
            spritestr = value;
        }
    }

    public string typeStr
    {
        get
        {
            return typestr;
        }

        set
        {
            typestr = value;
        }
    }


    #region XmlNode Property
    /// <summary>
    /// Re-reads node on every access, so any replacement of GameManagerHelper.node is picked up
    /// immediately.
    /// </summary>
    private XmlAttributeCollection nodeAttributes
    {
        get
        {
            return node.Attributes;
        }
    }

    #endregion
    /// <summary>
    /// Backing field for typeStr, GetNodeType and SetNodeType. It is saved as the "name" attribute.
    /// </summary>
    string typestr;
    #region Xml Array  Click event 点击绑定至一个按钮，根据界面数据改变不同的界面Xml数据达到计算的目的
    public void OnCalculateClicked()
    {
        // Any result other than 10 blocks the calculation. Senior accounts get a contact dialog
        // and everyone else gets the purchase container.
        if (OnlyReadHelper() != 10)
        {
            ConfirmDialog back;
            if (AppSettings.isSeniorAccount)
            {
                back = new ConfirmDialog(true);
                back.SetTitleAndContent(TextInfo.backMsg, TextInfo.backTitle);
                back.Show();
                back.SetButton1Action(() => { MainManager.mainManager.OpenContactPage(); });
            }
            else
            {
                GameObject.Find(Consts.MusicManager).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
        else
        {
            string result = "";
            double value = 0;
            // TryParse leaves value at 0 on bad or empty input, so the calculation runs with 0
            // instead of throwing.
            double.TryParse(items[24].value, out value);
            int selectedDownIndex = items[22].selectedIndex;
            // Only indices 0, 1 and 2 are handled. Any other index leaves result empty, and the
            // label is cleared.
            switch (selectedDownIndex)
            {
                case 0:
                    // double.Parse throws if the attribute is missing or not numeric. The same
                    // holds for every attribute parse below.
                    result = SteelWeightCalculator.DescribeSteelPlateMass(value, double.Parse(nodeAttributes[StringDecoder.DecodeCalculateText("1A==")].Value));
                    break;
                case 1:
                    // The zero-based index of item 23 becomes a one-based condition. Condition 1
                    // reads one attribute and any other condition reads a second one. The
                    // condition itself is passed on as well.
                    int thisCondition = items[23].selectedIndex + 1;
                    
                    if (thisCondition == 1)
                    {
                        result = SectionCalculator.Slenderness(thisCondition, value, double.Parse(nodeAttributes[StringDecoder.DecodeCalculateText("0Hg=")].Value));
                    }
                    else 
                    {
                        result = SectionCalculator.Slenderness(thisCondition, value, double.Parse(nodeAttributes[StringDecoder.DecodeCalculateText("0Hk=")].Value));
                    }
                    break;
                case 2:
                    int conditions = items[23].selectedIndex + 1;
                    if (conditions == 1)
                    {
                        // Same branching as case 1, except that only the first attribute changes
                        // between branches. The second attribute is read in both.
                        result = SectionCalculator.EulerCriticalStress(conditions, double.Parse(nodeAttributes[StringDecoder.DecodeCalculateText("8Hg=")].Value), double.Parse(nodeAttributes[StringDecoder.DecodeCalculateText("+A==")].Value), value);
                    }
                    else
                    {
                        result = SectionCalculator.EulerCriticalStress(conditions, double.Parse(nodeAttributes[StringDecoder.DecodeCalculateText("8Hk=")].Value), double.Parse(nodeAttributes[StringDecoder.DecodeCalculateText("+A==")].Value), value);
                    }
                    break;
            }
            // Emptying the text first makes DOText type the result out from blank over one second.
            valueTex.text = "";
            valueTex.DOText(result.ToString(), 1);
        }
    }

    public void UpdateResult()
    {
        OnCalculateClicked();
    }

    /// <summary>
    /// Returns 10 only when the registration key exists, a six-character slice of the stored code
    /// equals a string built from characters of the device identifier and stored preferences, and
    /// the validator accepts the code. Any exception, such as a Substring past the end of a short
    /// string, falls through to -10.
    /// </summary>
    int OnlyReadHelper()
    {
        try
        {
            if (ObscuredPrefs.HasKey(Consts.RegistrationKey))
            {
                string code = AppSettings.registrationCode;
                string codePart = code.Substring(2, 6);
                string device = SystemInfo.deviceUniqueIdentifier;
                string month = ObscuredPrefs.GetInt(StringDecoder.DecodeRegistrationKey("JG9udGg="), 0).ToString();
                string expected = device.ToLower().Substring(8, 1)
                    + ObscuredPrefs.GetString(Consts.UserKey, "")[3]
                    + device.ToUpper().Substring(3, 1)
                    + ObscuredPrefs.GetInt(StringDecoder.DecodeRegistrationKey("OmVjb25k"), 0).ToString().Substring(0, 1)
                    + month.Substring(month.Length - 1, 1)
                    + device.ToLower().Substring(0, 1);
                if (codePart == expected && RegistrationValidator.cce(Consts.ValidatorKey, code, ObscuredPrefs.GetString(Consts.EncryptionKey, "")))
                    return 10;
            }
        }
        catch (Exception)
        {
        }
        // Every failing path ends here with -10.
        return -10;
    }

    /// <summary>
    /// Index 0 hides item 23 and sets the bend labels. Index 1 shows item 23 with the shear labels.
    /// Any other index shows it with the shear-bend labels. items[24] must be a LabelPanel,
    /// otherwise the cast yields null and the label writes throw.
    /// </summary>
    void ReinforceRate(int index)
    {
        LabelPanel panel = items[24] as LabelPanel;
        if (index == 0)
        {
            items[23].SetVisible(false);
            panel.label1.text = Consts.BendLabel;
            panel.titleLb.text = StringDecoder.DecodeLabelText("0A==");
            panel.label2.text = StringDecoder.DecodeLabelText("8Q==");
        }
        else if (index == 1)
        {
            items[23].SetVisible(true);
            panel.label1.text = Consts.ShearLabel;
            panel.titleLb.text = StringDecoder.DecodeLabelText("0G8=");
            panel.label2.text = StringDecoder.DecodeLabelText("8Q==");
        }
        else
        {
            items[23].SetVisible(true);
            panel.label1.text = Consts.ShearBendLabel;
            panel.titleLb.text = StringDecoder.DecodeLabelText("/w==");
            panel.label2.text = StringDecoder.DecodeLabelText("/20=");
        }
    }

    public void RefreshLabels()
    {
        // Clears both the input of item 24 and the result label, so a stale result is not left
        // next to new input.
        items[24].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        valueTex.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void ClearInputs()
    {
        RefreshLabels();
    }

    public void OpenScene()
    {
        // The static MainManager.nodeID is set before the scene loads so that the next scene can
        // read which node it came from.
        MainManager.nodeID = nodeID;
        SceneManager.LoadScene(Consts.NodeScene);
    }

    public void GoBack()
    {
        OpenScene();
    }

    #endregion


    #region callback Interface 回调接口
    public string GetSpriteName()
    {
        return spritestr;
    }

    public string GetNodeType()
    {
        return typestr;
    }

    public void SetSpriteName(string str)
    {
        spritestr = str;
    }

    public void SetNodeType(string str)
    {
        typestr = str;
    }
    #endregion

    #region 把数据文件保存至本地
    public void SaveNodeToFile(string sItemName)
    {
        XmlDocument doc = new XmlDocument();
        // ToFileTime counts 100-nanosecond ticks, so each save gets a distinct file name unless
        // two saves land in the same tick. The same value is stored as an attribute.
        string strTime = DateTime.Now.ToFileTime().ToString();
        // The textures folder under persistentDataPath must already exist, because doc.Save is
        // called without creating it.
        string path = Application.persistentDataPath + "/textures/" + nodeID + StringDecoder.DecodeSaveText("Qw==") + strTime + ".xml";
        XmlElement ele = doc.CreateElement("SysTem");
        ele.SetAttribute(StringDecoder.DecodeSaveText("K2lsZU5hbWU="), items[0].value);
        ele.SetAttribute("nodeID", nodeID);
        ele.SetAttribute("name", typestr);
        ele.SetAttribute(StringDecoder.DecodeSaveText("PnByaXRlU3Ry"), spritestr);
        ele.SetAttribute(StringDecoder.DecodeSaveText("KWF0ZQ=="), strTime);
        // NodeIndex is stored as text by concatenating it with an empty string.
        ele.SetAttribute(StringDecoder.DecodeSaveText("I29kZUluZGV4"), GameManagerHelper.NodeIndex + "");
        doc.AppendChild(ele);
        doc.Save(path);
        new Toast(StringDecoder.DecodeSaveText("ha+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void SaveFile(string sItemName)
    {
        SaveNodeToFile(sItemName);
    }
    #endregion

    #region Input value changing event  值改变监听，在Start中绑定
    void SetDecimal(string str)
    {
        int index = 0;
        // Text that does not parse as an int is ignored silently, with no toast and no reset.
        if (int.TryParse(str, out index))
        {
            // Only 0 to 10 are accepted. For example, "12" parses but fails the range check, so
            // the error toast shows and the pop-up is reset to the current AppSettings.Decimal.
            if (index >= 0 && index <= 10)
            {
                AppSettings.Decimal = index;
                RefreshUnits();
                new Toast(StringDecoder.DecodeDecimalText("ML+C5pWw5bey6K6+572u5oiQ5YqfCuS9oOW9k+WJjeinhuWbvuaYvuekuueahOWwj+aVsOaVsOWtl+W3sumHjeaWsOiuvue9ruS4uiA=") + AppSettings.Decimal + StringDecoder.DecodeDecimalText("Qw=="), false);
            }
            else
            {
                new Toast(StringDecoder.DecodeDecimalText("9LuO6Zu25Yiw5Y2B5Lul5YaF55qE5a2X5q+N"), true);
                pops[1].setElement(AppSettings.Decimal + "");
            }
        }
    }
    void SetSizeUnit(int s)
    {
        // Same pattern as SetAreaUnit: cast the index to the enum, re-render, then confirm with a
        // toast.
        AppSettings.sizeUnit = (LengthUnit)s;
        RefreshUnits();
        new Toast(StringDecoder.DecodeSizeUnitText("/o+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    void SetpropertyUnit(int s)
    {
        AppSettings.propertyUnit = (LengthUnit)s;
        RefreshUnits();
        new Toast(StringDecoder.DecodePropertyUnitText("9rKh6L6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    void SetMassUnit(int s)
    {
        AppSettings.massUnit = (MassUnit)s;
        RefreshUnits();
        new Toast(StringDecoder.DecodeMassUnitText("5bqm6YeP6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    void ShowUnit(bool b)
    {
        AppSettings.isShowUnit = b;
        // Every item's unit text is shown or hidden. The display values are not recomputed.
        foreach (InputItem item in items)
        {
            item.SetUnitVisible(b);
        }
        new Toast(StringDecoder.DecodeShowUnitText("5YWo6YOo5L2N562J5b6F5pi+56S6CuWEv+S6jDEw5L2N5oiQ5pWw5a2X"), false);
    }
    #endregion



    #region private
    /// <summary>
    /// Each displayed value is the node attribute in its stored base unit (millimetres for sizes,
    /// centimetres for area and section properties, kilograms for mass), converted to the current
    /// AppSettings unit and formatted. The unit labels are then set to match. This runs after every
    /// unit or decimal change and from TransmittedData.
    /// </summary>
    private void RefreshUnits()
    {
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("zA==")].Value), LengthUnit.mm), true);
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("xg==")].Value), LengthUnit.mm), true);
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("8DE=")].Value), LengthUnit.mm), true);
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("8DI=")].Value), LengthUnit.mm), true);
        items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("9g==")].Value), LengthUnit.mm), true);
        // Items 3 to 7 share the plain section-size unit label.
        for (int i = 3; i <= 7; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
        }
        items[9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("xQ==")].Value), LengthUnit.cm), true);
        items[9].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.DecodeUnitKey("RrI="));
        // Items 15 and 16, 17 and 18, and 19 and 20 each use their own UnitConversion helper and
        // label suffix. Each pair must change together.
        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("zXg=")].Value), LengthUnit.cm), true);
        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("zXk=")].Value), LengthUnit.cm), true);
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("2jQ="));
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("2jQ="));
        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("7Xg=")].Value), LengthUnit.cm), true);
        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("7Xk=")].Value), LengthUnit.cm), true);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[19].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("03g=")].Value), LengthUnit.cm), true);
        items[20].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("03k=")].Value), LengthUnit.cm), true);
        items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("RrM="));
        items[20].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("RrM="));
        // Mass is converted from kilograms and labelled with the mass unit plus a suffix.
        items[12].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("6Q==")].Value), MassUnit.kg), true);
        items[12].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.DecodeUnitKey("q20="));
    }

    
    #endregion



}
