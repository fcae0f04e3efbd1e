/*
 * Drives a Unity panel that shows the properties of one section record and works out one of three
 * results on request. Start builds the input rows and settings pop-ups from the same layout key
 * and fills the rows from the shared XmlNode in GameManagerHelper. It also stores derived
 * quantities in fields for later display. Each unit or decimal change writes AppSettings and calls
 * refreshValues, which re-reads the node and reformats every converted row. UpdateResult runs only
 * when checkRegistration returns 10, then switches on the dropdown in items[26] and types the text
 * into the result label; SaveFile writes a small XML record of the node and the type and sprite
 * strings.
 */
using System.Xml;
using UnityEngine;
using System;
using Algorithm;
using InterfaceClass;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using ImageAdapt;
using CodeStage.AntiCheat.Storage;

/// <summary>
/// 冷弯薄壁型钢轴心受压构件稳定截面计算书生成
/// </summary>

public class GameManager37 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    /// <summary>
    /// Rows are addressed by fixed index up to 28, so the layout must yield at least 29 items in
    /// that order; inputValue and refreshValues both depend on it.
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Indexes 0 to 5 are the show-unit, decimal, size, area, property and mass settings, in the
    /// order Start wires them.
    /// </summary>
    private PopContainerItem[] popContainers;
    /// <summary>
    /// Reads and writes the static GameManagerHelper.node, so the record is shared beyond this
    /// instance and must be set before Start runs.
    /// </summary>
    private XmlNode node
    {
        get
        {
            return GameManagerHelper.node;
        }
        set
        {
            GameManagerHelper.node = value;
        }
    }
    /// <summary>
    /// Set only in inputValue as the area attribute divided by 0.785 and rounded to 3 places, e.g.
    /// 7.85 gives 10.0; UpdateResult declares a local A and reaches this field as this.A.
    /// </summary>
    private double A;//截面面积
    private double ix0;//绕x0轴的回转半径
    private double u;
    /// <summary>
    /// Computed as JiE / (width / 10 - G); with width 120, G 3 and JiE 45 that is 45 / 9 = 5.
    /// </summary>
    private double zo;
    private double ix;
    private double iy;
    /// <summary>
    /// Computed as JiE + A*G*G; with JiE 5, A 10 and G 2 that is 5 + 40 = 45.
    /// </summary>
    private double Ix1;
    private XmlAttributeCollection nodeAttributes
    {
        get
        {
            return node.Attributes;
        }
    }

    /// <summary>
    /// Found under the scene object named root; UpdateResult empties it and then tweens the new
    /// text in.
    /// </summary>
    private Text testTxt;
    //钢材种类
    string typeValue;
    //截面类型
    string spriteValue;
    /// <summary>
    /// Decoded once in Start and reused as the layout key suffix, in the saved file path and as
    /// MainManager.nodeID on GoBack.
    /// </summary>
    string itemStr;
    // Use this for initialization
    void Start()
    {
        Umeng.Analytics.Event("EnterModuleW");
        itemStr = StringDecoder.DecodeStartText("Wzc=");
        Transform root = GameObject.Find("root").transform;
        testTxt = root.Find("ResultTxt").GetComponent<Text>();
        // Runs before the layout is built, so the notice does not depend on the items.
        CheckPendingNotice(AppSettings.extraInfo);
        // The rows must exist before inputValue, which writes into them and then calls
        // refreshValues.
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.DecodeStartText("MG1scy8=") + itemStr, this);
        inputValue(GameManagerHelper.node);
        items[20].SetTitle("inputEndFun");
        // The selection in items[26] picks the case in UpdateResult; items[27] holds the axis
        // choice and starts hidden because case 0 needs no axis.
        items[26].AddDropdownListener(onCalcTypeChanged);
        items[27].SetVisible(false);

        popContainers = PopFactory.LoadPopItemsFromAsset(StringDecoder.DecodeStartText("MG1scy8=") + itemStr);
        // Each container is seeded with the current AppSettings value and then given its change
        // handler.
        popContainers[0].setElement(AppSettings.isShowUnit);
        popContainers[0].addEventListener(onShowUnitChanged);

        popContainers[1].setElement(AppSettings.Decimal.ToString());
        popContainers[1].addEventListener(onDecimalChanged);

        popContainers[2].setElement((int)AppSettings.sizeUnit);
        popContainers[2].addEventListener(onSizeUnitChanged);

        popContainers[3].setElement((int)AppSettings.areaUnit);
        popContainers[3].addEventListener(onAreaUnitChanged);

        popContainers[4].setElement((int)AppSettings.propertyUnit);
        popContainers[4].addEventListener(onPropertyUnitChanged);

        popContainers[5].setElement((int)AppSettings.massUnit);
        popContainers[5].addEventListener(onMassUnitChanged);

    }

    public void GoBack()
    {
        // Stores itemStr in MainManager.nodeID before the scene load replaces this one.
        MainManager.nodeID = itemStr;
        SceneManager.LoadScene(StringDecoder.DecodeSceneName(""));
    }

    public void InitOutput()
    {
    }

    //使用
    void onShowUnitChanged(bool val)
    {
        // The setting is saved first, and then every row shows or hides its unit text to match.
        AppSettings.isShowUnit = val;
        foreach (InputItem t in items)
        {
            t.SetUnitVisible(val);
        }
        new Toast(StringDecoder.DecodeShowUnitText(""), false);
    }

    void onDecimalChanged(string val)
    {
        // Only 0 to 10 places are accepted; "3" sets Decimal to 3 and refreshes, "12" shows an
        // error toast and puts the old value back, and text that does not parse is ignored with no
        // toast and no reset.
        int count = 0;
        if (int.TryParse(val, out count))
        {
            if (count >= 0 && count <= 10)
            {
                AppSettings.Decimal = count;
                refreshValues();
                new Toast(StringDecoder.DecodeDecimalText("") + AppSettings.Decimal + StringDecoder.DecodeDecimalText(""), false);
                return;
            }
            new Toast(StringDecoder.DecodeDecimalText(""), true);
            popContainers[1].setElement(AppSettings.Decimal.ToString());
        }
    }

    public void CheckPendingNotice(string val)
    {
        // Only the empty string returns early; any other value, null included, shows the toast and
        // clears extraInfo, so the notice appears once.
        if (val == "")
            return;
        new Toast("设置参数成功！", false);
        AppSettings.extraInfo = "";
    }

    void inputValue(XmlNode node)
    {
        XmlAttributeCollection attriB = node.Attributes;
        // Rows 1 to 3 get the raw values here, but refreshValues overwrites them with
        // unit-converted text at the end of this method.
        items[1].value = attriB[StringDecoder.DecodeNodeKey("3Q==")].Value;
        items[2].value = attriB[StringDecoder.DecodeNodeKey("1w==")].Value;
        items[3].value = attriB[StringDecoder.DecodeNodeKey("wQ==")].Value;
        // A missing attribute makes the indexer return null so .Value throws, and a non-numeric
        // value makes double.Parse throw; neither is caught here.
        double area = double.Parse(attriB[StringDecoder.DecodeNodeKey("2A==")].Value);
        A = AngleFormatter.Round(area / 0.785, 3);
        double width = double.Parse(attriB[StringDecoder.DecodeNodeKey("3Q==")].Value);
        double G = double.Parse(attriB[StringDecoder.DecodeNodeKey("zDA=")].Value);
        double JiE = double.Parse(attriB[StringDecoder.DecodeNodeKey("/Hgw")].Value);
        ix0 = SectionCalculator.RadiusOfGyration(JiE, A);
        u = JiE / G;
        // The width is divided by 10 before G is subtracted; if the two are equal the double
        // division gives infinity or NaN and does not throw.
        zo = JiE / (width / 10.0 - G);
        double inertiaX = double.Parse(attriB[StringDecoder.DecodeNodeKey("/Hg=")].Value);
        ix = SectionCalculator.RadiusOfGyration(inertiaX, A);
        double inertiaY = double.Parse(attriB[StringDecoder.DecodeNodeKey("/Hk=")].Value);
        iy = SectionCalculator.RadiusOfGyration(inertiaY, A);
        Ix1 = JiE + A * G * G;
        items[7].FitUnitText();
        items[11].FitUnitText();
        items[15].FitUnitText();
        items[17].FitUnitText();
        items[19].FitUnitText();
        items[21].FitUnitText();
        items[22].FitUnitText();
        // items[23] is set only here from the raw attribute, so unlike the rows refreshValues
        // handles it keeps this text when units change.
        items[23].value = attriB[StringDecoder.DecodeNodeKey("3g==")].Value;
        items[23].FitUnitText();
        items[24].FitUnitText();
        // Called last because refreshValues displays ix0, u, zo, ix, iy and Ix1, which must
        // already be computed.
        refreshValues();
    }

    void onCalcTypeChanged(int index)
    {
        // The as cast gives null if items[28] is not a LabelPanel, and the label writes below
        // would then throw.
        LabelPanel ably = items[28] as LabelPanel;
        // Index 0 hides the axis selector, while 1 and every higher index show it; any index above
        // 1 gets the same labels as 2.
        if (index == 0)
        {
            items[27].SetVisible(false);
            ably.label1.text = "Q98";
            ably.titleLb.text = StringDecoder.DecodeLabelText("Jg==");
            ably.label2.text = StringDecoder.DecodeLabelText("Bw==");
        }
        else if (index == 1)
        {
            items[27].SetVisible(true);
            ably.label1.text = "Z4Tg";
            ably.titleLb.text = StringDecoder.DecodeLabelText("Jm8=");
            ably.label2.text = StringDecoder.DecodeLabelText("Bw==");
        }
        else
        {
            items[27].SetVisible(true);
            ably.label1.text = "ANd0";
            ably.titleLb.text = StringDecoder.DecodeLabelText("CQ==");
            ably.label2.text = StringDecoder.DecodeLabelText("CW0=");
        }
    }

    /// <summary>
    /// Returns 10 only when the stored key exists, a six-character slice of the registration code
    /// matches characters built from the device identifier and stored values, and
    /// RegistrationValidator.cce also accepts; otherwise, or on any exception, it returns -10.
    /// </summary>
    int checkRegistration()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.DecodeRegistrationKey("")))
            {
                string code = AppSettings.registrationCode;
                // Substring(2, 6) needs a code of at least 8 characters; a shorter one throws and
                // is caught, giving -10.
                string part = code.Substring(2, 6);
                string[] chars = new string[6];
                chars[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                chars[1] = ObscuredPrefs.GetString(StringDecoder.DecodeRegistrationKey(""), "")[3].ToString();
                chars[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                // Takes the first digit of the stored integer, while chars[4] takes its last; for
                // 4721 these are "4" and "1".
                chars[3] = ObscuredPrefs.GetInt(StringDecoder.DecodeRegistrationKey(""), 0).ToString().Substring(0, 1);
                string number = ObscuredPrefs.GetInt(StringDecoder.DecodeRegistrationKey(""), 0).ToString();
                chars[4] = number.Substring(ObscuredPrefs.GetInt(StringDecoder.DecodeRegistrationKey(""), 0).ToString().Length - 1, 1);
                chars[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (part == string.Concat(chars) && RegistrationValidator.cce(StringDecoder.DecodeRegistrationKey(""), code, ObscuredPrefs.GetString(StringDecoder.DecodeRegistrationKey(""), "")))
                {
                    return 10;
                }
            }
        }
        catch (Exception)
        {
        }
        return -10;
    }

    public void UpdateResult()
    {
        // A failed check never computes: senior accounts get a dialog whose first button opens the
        // contact page, and other users get the purchase container again through the MusicManager
        // on a named object.
        if (checkRegistration() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog bn = new ConfirmDialog(true);
                bn.SetTitleAndContent(StringDecoder.DecodeCalcText(""), StringDecoder.DecodeCalcText(""));
                bn.Show();
                bn.SetButton1Action(() => { MainManager.mainManager.OpenContactPage(); });
                return;
            }
            GameObject.Find(StringDecoder.DecodeCalcText("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            return;
        }
        string info = "";
        // This local hides the area field; if items[28] does not parse, TryParse leaves it at 0
        // and the calculation still runs.
        double A = 0;
        double.TryParse(items[28].value, out A);
        int selfIndex = items[26].selectedIndex;
        switch (selfIndex)
        {
            case 0:
                info = SteelWeightCalculator.DescribeSteelPlateMass(A, double.Parse(nodeAttributes[StringDecoder.DecodeCalcText("ew==")].Value));
                break;
            case 1:
                // The axis selection is made 1-based, so selection 0 gives axis 1, which uses ix,
                // and any other selection uses iy.
                int index1 = items[27].selectedIndex + 1;
                if (index1 == 1)
                {
                    info = SectionCalculator.Slenderness(index1, A, ix);
                }
                else
                {
                    info = SectionCalculator.Slenderness(index1, A, iy);
                }
                break;
            case 2:
                int index2 = items[27].selectedIndex + 1;
                if (index2 == 1)
                {
                    // Passes the axis number, a node attribute chosen per axis, the field area
                    // this.A and the parsed input, in that order.
                    info = SectionCalculator.EulerCriticalStress(index2, double.Parse(nodeAttributes[StringDecoder.DecodeCalcText("X3g=")].Value), this.A, A);
                }
                else
                {
                    info = SectionCalculator.EulerCriticalStress(index2, double.Parse(nodeAttributes[StringDecoder.DecodeCalcText("X3k=")].Value), this.A, A);
                }
                break;
            // An index outside 0 to 2 leaves info empty, so the label is simply cleared.
            default:
                break;
        }
        // The label is emptied first so DOText types the new result in from nothing over one
        // second.
        testTxt.text = "";
        testTxt.DOText(info.ToString(), 1);
    }

    public void ClearInputs()
    {
        // Clears the input inside items[28] and the result label, each with its own fade.
        items[28].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        testTxt.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    void onSizeUnitChanged(int val)
    {
        // The int from the pop-up is cast straight to the enum, so the pop-up's option order must
        // match the enum's value order; the area and property handlers below cast to LengthUnit in
        // the same way.
        AppSettings.sizeUnit = (LengthUnit)val;
        refreshValues();
        new Toast(StringDecoder.DecodeSizeUnitText("+o+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    void onAreaUnitChanged(int val)
    {
        AppSettings.areaUnit = (LengthUnit)val;
        refreshValues();
        new Toast(StringDecoder.DecodeAreaUnitText(""), false);
    }

    void onPropertyUnitChanged(int val)
    {
        AppSettings.propertyUnit = (LengthUnit)val;
        refreshValues();
        new Toast(StringDecoder.DecodePropertyUnitText(""), false);
    }

    void onMassUnitChanged(int val)
    {
        AppSettings.massUnit = (MassUnit)val;
        refreshValues();
        new Toast(StringDecoder.DecodeMassUnitText(""), false);
    }

    /// <summary>
    /// Builds the path from persistentDataPath, itemStr and DateTime.Now.ToFileTime, which counts
    /// 100-nanosecond ticks, so saves made at different ticks get different files.
    /// </summary>
    public void SaveFile(string name)
    {
        XmlDocument doc = new XmlDocument();
        string time = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecoder.DecodeSaveText("") + itemStr + StringDecoder.DecodeSaveText("OA==") + time + StringDecoder.DecodeSaveText("");
        XmlElement element = doc.CreateElement(StringDecoder.DecodeSaveText("RWF2ZUZpbGU="));
        // The first attribute joins two node attribute values with decoded separators; a missing
        // attribute throws before anything is written.
        element.SetAttribute(StringDecoder.DecodeSaveText(""), StringDecoder.DecodeSaveText("") + nodeAttributes[StringDecoder.DecodeSaveText("dA==")].Value + StringDecoder.DecodeSaveText("1Zc=") + nodeAttributes[StringDecoder.DecodeSaveText("dw==")].Value);
        element.SetAttribute(StringDecoder.DecodeSaveText(""), itemStr);
        element.SetAttribute(StringDecoder.DecodeSaveText(""), typeValue);
        element.SetAttribute(StringDecoder.DecodeSaveText("RXByaXRlU3Ry"), spriteValue);
        element.SetAttribute(StringDecoder.DecodeSaveText("UmF0ZQ=="), time);
        // NodeIndex is stored as text next to the timestamp, which is also used in the file name.
        element.SetAttribute(StringDecoder.DecodeSaveText("WG9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(element);
        // Save writes the file at the path; any IO error propagates to the caller after the XML
        // has been built.
        doc.Save(path);
        new Toast(StringDecoder.DecodeSaveText(""), false);
    }

    /// <summary>
    /// Gives outside code access to the value that SaveFile writes into the sprite attribute.
    /// </summary>
    public string spriteStr
    {
        get
        {
            return spriteValue;
        }

        set
        {
            spriteValue = value;
        }
    }

    /// <summary>
    /// Gives outside code access to the value that SaveFile writes into the type attribute.
    /// </summary>
    public string typeStr
    {
        get
        {
            return typeValue;
        }

        set
        {
            typeValue = value;
        }
    }

    #region - 单位转换 --
    /// <summary>
    /// Size attributes are read as mm and the area and property values as cm, then converted to the
    /// units chosen in AppSettings and formatted; each value is paired with its unit label so the
    /// number and unit never disagree.
    /// </summary>
    void refreshValues()
    {
        items[1].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("0Q==")].Value), LengthUnit.mm), true);
        items[2].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("2w==")].Value), LengthUnit.mm), true);
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("zQ==")].Value), LengthUnit.mm), true);
        for (int i = 1; i <= 3; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
        }
        // The area shown is the derived field A, not a node attribute, so it reflects the 0.785
        // division done in inputValue.
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(A, LengthUnit.cm), true);
        items[5].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.DecodeUnitKey("e7I="));
        items[10].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("wDA=")].Value), LengthUnit.cm), true);
        items[10].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[11].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("8Hgw")].Value), LengthUnit.cm), true);
        items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("5zQ="));
        // Rows 12, 13, 14, 16, 18 and 19 show the derived fields; the other rows are parsed again
        // from the node on every refresh.
        items[12].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ix0, LengthUnit.cm), true);
        items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(u, LengthUnit.cm), true);
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("e7M="));

        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(zo, LengthUnit.cm), true);
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("e7M="));


        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("8Hg=")].Value), LengthUnit.cm), true);
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("5zQ="));
        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ix, LengthUnit.cm), true);
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("8Hk=")].Value), LengthUnit.cm), true);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("5zQ="));
        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(iy, LengthUnit.cm), true);
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[19].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Ix1, LengthUnit.cm), true);
        items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("5zQ="));
        items[20].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("3DA=")].Value), LengthUnit.cm), true);
        items[20].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[21].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("8HQ=")].Value), LengthUnit.cm), true);
        items[21].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("5zQ="));
        items[22].value = AngleFormatter.FormatNumber(UnitConversion.ConvertVolumeUnits(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("8Hc=")].Value), LengthUnit.cm), true);
        items[22].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("5zY="));
        items[24].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("7nc=")].Value), LengthUnit.cm), true);
        items[24].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnitKey("5zQ="));
        // Mass is read in kg and converted to the chosen mass unit, and its unit text gets a
        // decoded suffix.
        items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.DecodeUnitKey("1A==")].Value), MassUnit.kg), true);
        items[7].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.DecodeUnitKey("lm0="));
    }

    #endregion

}
