/*
 * Shows the section properties of one steel profile, read from an XML node shared through
 * GameManagerHelper, and computes one of three results from a length the user enters. Start builds
 * the input rows and the settings pop-up items, then initData(XmlNode) derives area, radii of
 * gyration and moduli into fields. initData() formats those fields into the rows using the current
 * AppSettings units. Each settings callback updates AppSettings and reruns initData().
 * UpdateResult runs only when VerifyRegistration returns 10 and dispatches on the option dropdown,
 * while SaveFile writes a small XML record of the current node.
 */
using Algorithm;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using System.Xml;
using UnityEngine;
using InterfaceClass;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;
using Umeng;
using DG.Tweening;

/// <summary>
/// Serves as panel, result view and node saver for the layout built in Start; the items and objects
/// indexes are fixed positions in the layouts loaded from assets, so the asset order must match
/// them.
/// </summary>
public class GameManager33 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    /// <summary>
    /// Rows from HelpLayoutBuilder: 26 is the option dropdown, 27 the spec list and 28 the length
    /// input, so the layout needs at least 29 rows.
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Settings pop-up items: 0 unit visibility, 1 decimals, and 2 to 5 the size, area, property
    /// and mass units.
    /// </summary>
    private PopContainerItem[] objects;
    /// <summary>
    /// Found under CommonTitle in Start, so ClearInputs and UpdateResult need Start to have run
    /// first.
    /// </summary>
    private Text resultText;

    /// <summary>
    /// Set once in Start and reused as the asset path suffix, as nodeID in saved files and as
    /// MainManager.nodeID in GoBack.
    /// </summary>
    private string title_;
    /// <summary>
    /// Nothing in this class sets typeStr_ or spriteStr_; they only reach the saved XML through the
    /// public setters.
    /// </summary>
    private string typeStr_;
    private string spriteStr_;

    #region 
    public string typeStr
    {
        get { return typeStr_; }
        set { typeStr_ = value; }
    }
    public string spriteStr
    {
        get { return spriteStr_; }
        set { spriteStr_ = value; }
    }
    #endregion
    #region
    /// <summary>
    /// Derived in initData(XmlNode) and passed to the converters as cm values; UpdateResult reads
    /// A, ix and iy, so the node must be loaded before any calculation.
    /// </summary>
    private double A;
    private double ix;
    private double Wx;
    private double iy;
    private double w;
    private double x;
    private double Iy1;
    #endregion

    /// <summary>
    /// Order matters: items must exist before initData writes into them, and objects are loaded
    /// only after the rows are filled.
    /// </summary>
    private void Start()
    {
        #region 添加umeng统计代码
        Analytics.Event(ChNameUtil.CLEVERWORD_PARSE);
        #endregion
        title_ = StringDecoder.cmy("KDM=");
        Transform m_Transform = GameObject.Find("CommonTitle").transform;
        resultText = m_Transform.Find("ResultText").GetComponent<Text>();
        // Shows any pending message once, then clears it so re-entering the scene does not repeat
        // it.
        ConsumeMessage(AppSettings.extraInfo);

        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cmy("Q21scy8=") + title_, this);
        initData(GameManagerHelper.node);

        items[19].SetTitle(ChNameUtil.YZSH);
        items[26].AddDropdownListener(optionChange);//切换选项

        // Matches what optionChange does for option 0, which hides the spec list.
        items[27].SetVisible(false);//初始化面板状态

        objects = PopFactory.LoadPopItemsFromAsset(StringDecoder.cmy("Q21scy8=") + title_);
        objects[0].setElement(AppSettings.isShowUnit);
        objects[0].addEventListener(onShowUnitBox);
        // The decimal count is passed as text, and onSelectOutPutDigit parses it back.
        objects[1].setElement("" + AppSettings.Decimal);
        objects[1].addEventListener(onSelectOutPutDigit);
        // Unit enums are passed as int indexes and the callbacks cast them back, so the pop-up
        // option order must follow the enum order.
        objects[2].setElement((int)AppSettings.sizeUnit);
        objects[2].addEventListener(onSelectSizeUnit);
        objects[3].setElement((int)AppSettings.areaUnit);
        objects[3].addEventListener(onSelectAreaUnit);
        objects[4].setElement((int)AppSettings.propertyUnit);
        objects[4].addEventListener(onSelectPropertyUnit);
        objects[5].setElement((int)AppSettings.massUnit);
        objects[5].addEventListener(onSelectMassUnit);
    }

    #region implementation

    public void ClearInputs()
    {
        items[28].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    /// <summary>
    /// Any code other than 10 stops here: senior accounts see a dialog whose button opens the
    /// contact page, while others get the purchase container reopened through LastPage's
    /// MusicManager.
    /// </summary>
    public void UpdateResult()
    {
        if (VerifyRegistration() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog layer = new ConfirmDialog(true);
                layer.SetTitleAndContent(Word.NOTIFY, Word.PAID_MSG);
                layer.Show();
                layer.SetButton1Action(() => {
                    MainManager.mainManager.OpenContactPage();
                });
            }
            else
            {
                GameObject.Find("LastPage").GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
            return;
        }
        #region

        string result = "";
        double Lm = 0;
        // TryParse leaves Lm at 0 for an empty or non-numeric entry, so the calculation runs with
        // length 0 instead of throwing.
        double.TryParse(items[28].value, out Lm);
        // Only indexes 0 to 2 are handled; any other leaves result empty, and the label is then
        // just cleared.
        int selectedIndex = items[26].selectedIndex;
        switch (selectedIndex)
        {
            case 0:
                {
                    #region
                    // double.Parse throws when the node attribute is missing or not numeric, and
                    // nothing here catches it.
                    result = SteelWeightCalculator.DescribeSteelPlateMass(Lm, double.Parse(nodeAttributes[StringDecoder.cnc("FQ==")].Value));
                    #endregion
                }
                break;
            case 1:
                {
                    #region
                    // The spec list is zero based; adding 1 makes selection 0 map to 1, which uses
                    // ix, and every other selection uses iy (selection 1 gives 2, which uses iy).
                    int ListItemIndex = items[27].selectedIndex + 1;//获取规格
                    if (ListItemIndex == 1)
                    {
                        result = SectionCalculator.Slenderness(ListItemIndex, Lm, ix);

                    }
                    else
                    {
                        result = SectionCalculator.Slenderness(ListItemIndex, Lm, iy);

                    }
                    #endregion
                }
                break;
            case 2:
                {
                    #region
                    int ListItemIndex = items[27].selectedIndex + 1;//获取规格
                    if (ListItemIndex == 1)
                    {
                        // Uses the same axis rule as option 1 to choose which node attribute goes
                        // in with area A and length Lm.
                        result = SectionCalculator.EulerCriticalStress(ListItemIndex, double.Parse(nodeAttributes[StringDecoder.cnc("MXg=")].Value), A, Lm);
                    }
                    else
                    {
                        result = SectionCalculator.EulerCriticalStress(ListItemIndex, double.Parse(nodeAttributes[StringDecoder.cnc("MXk=")].Value), A, Lm);
                    }
                    #endregion
                }
                break;
        }
        // Clearing first makes DOText animate the result in from empty over one second.
        resultText.text = "";
        resultText.DOText(result.ToString(), 1);
        #endregion
    }

    public void InitOutput()
    {
    }

    #endregion

    /// <summary>
    /// Returns 10 only when the stored key exists, characters 2 to 7 of the registration code match
    /// six characters built from the device ID and stored prefs, and RegistrationValidator.cce
    /// agrees; any exception, such as Substring on a short or null string, is swallowed and gives
    /// -10.
    /// </summary>
    private int VerifyRegistration()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.cnb("")))
            {
                string code = AppSettings.registrationCode;
                string codePart = code.Substring(2, 6);
                string[] parts = new string[6];
                parts[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                parts[1] = ObscuredPrefs.GetString(StringDecoder.cnb(""), "")[3].ToString();
                parts[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                parts[3] = ObscuredPrefs.GetInt(StringDecoder.cnb(""), 0).ToString().Substring(0, 1);
                string number = ObscuredPrefs.GetInt(StringDecoder.cnb(""), 0).ToString();
                // Index Length - 1 takes the last digit, so a stored 4821 gives "1", while
                // parts[3] takes its first digit, "4".
                parts[4] = number.Substring(ObscuredPrefs.GetInt(StringDecoder.cnb(""), 0).ToString().Length - 1, 1);
                parts[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (codePart == string.Concat(parts) && RegistrationValidator.cce(StringDecoder.cnb(""), code, ObscuredPrefs.GetString(StringDecoder.cnb(""), "")))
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

    #region
    /// <summary>
    /// Rows 1 to 3 first receive raw attribute text, which initData() later overwrites with
    /// converted values.
    /// </summary>
    private void initData(XmlNode node)
    {
        XmlAttributeCollection list = node.Attributes;
        items[1].value = list[StringDecoder.cnl("qQ==")].Value;
        items[2].value = list[StringDecoder.cnl("ow==")].Value;
        items[3].value = list[StringDecoder.cnl("tQ==")].Value;
        double mass = double.Parse(list[StringDecoder.cnl("rA==")].Value);
        // Rounded to three decimals; an attribute of 7.85 gives 7.85 / 0.785 = 10.000.
        A = AngleFormatter.Round(mass / 0.785, 3);
        double height = double.Parse(list[StringDecoder.cnl("qQ==")].Value);
        double inertiaX = double.Parse(list[StringDecoder.cnl("iHg=")].Value);
        ix = SectionCalculator.RadiusOfGyration(inertiaX, A);
        // Traced: inertiaX 100 with height 100 gives Wx = 20 * 100 / 100 = 20.
        Wx = 20d * inertiaX / height;
        double inertiaY = double.Parse(list[StringDecoder.cnl("iHk=")].Value);
        iy = SectionCalculator.RadiusOfGyration(inertiaY, A);
        double centroid = double.Parse(list[StringDecoder.cnl("uTA=")].Value);
        double width = double.Parse(list[StringDecoder.cnl("ow==")].Value);
        // Division uses doubles, so a zero centroid or a zero divisor below gives infinity rather
        // than an exception.
        w = inertiaY / centroid;
        // Width is divided by 10 before the centroid is subtracted; width 100 and centroid 2 give
        // a divisor of 8.
        x = inertiaY / (width / 10d - centroid);
        // Adds A times the centroid squared to inertiaY; with A 10, centroid 2 and inertiaY 50,
        // Iy1 is 90.
        Iy1 = inertiaY + A * centroid * centroid;
        items[7].FitUnitText();
        items[11].FitUnitText();
        items[14].FitUnitText();
        items[15].FitUnitText();
        items[18].FitUnitText();
        items[20].FitUnitText();
        items[21].FitUnitText();
        // Row 22 is set only here from raw text, and initData() never touches it, so unit changes
        // do not reformat it.
        items[22].value = list[StringDecoder.cnl("qg==")].Value;
        items[22].FitUnitText();
        items[23].FitUnitText();
        items[24].FitUnitText();
        initData();
    }

    /// <summary>
    /// Rebuilds every converted row from the node and the derived fields, and runs again after each
    /// settings change; rows 1 to 3 convert from mm, row 7 from kg and the rest from cm.
    /// </summary>
    private void initData()
    {
        items[1].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cnm("uQ==")].Value), LengthUnit.mm), true);
        items[2].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cnm("sw==")].Value), LengthUnit.mm), true);
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cnm("pQ==")].Value), LengthUnit.mm), true);
        // Rows 1 to 3 share the section size unit, so one loop labels them all.
        for (int i = 1; i <= 3; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);//单位
        }
        //计算截面积
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(A, LengthUnit.cm), true);
        items[5].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cnm("E7I="));//单位
        items[10].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.cnm("qTA=")].Value), LengthUnit.cm), true);
        items[10].SetUnitText(UnitConversion.SectionPropertyUnitStr);//单位
        items[11].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cnm("mHg=")].Value), LengthUnit.cm), true);
        items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("jzQ="));//单位
        items[12].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ix, LengthUnit.cm), true);
        items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr);//单位
        items[13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wx, LengthUnit.cm), true);
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("E7M="));//单位
        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cnm("mHk=")].Value), LengthUnit.cm), true);
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("jzQ="));//单位
        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(iy, LengthUnit.cm), true);
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr);//单位
        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(w, LengthUnit.cm), true);
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("E7M="));//单位
        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(x, LengthUnit.cm), true);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("E7M="));//单位
        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Iy1, LengthUnit.cm), true);
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("jzQ="));//单位
        items[19].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.cnm("tDA=")].Value), LengthUnit.cm), true);
        items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr);//单位
        items[20].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cnm("mHQ=")].Value), LengthUnit.cm), true);
        items[20].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("jzQ="));//单位
        items[21].value = AngleFormatter.FormatNumber(UnitConversion.ConvertVolumeUnits(double.Parse(nodeAttributes[StringDecoder.cnm("mHc=")].Value), LengthUnit.cm), true);
        items[21].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("jzY="));//单位

        items[23].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cnm("hncx")].Value), LengthUnit.cm), true);
        items[23].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("jzQ="));//单位

        items[24].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cnm("hncy")].Value), LengthUnit.cm), true);
        items[24].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cnm("jzQ="));//单位

        items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.cnm("vA==")].Value), MassUnit.kg), true);
        items[7].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cnm("/m0="));//单位
    }
    //选择单位 单位选项
    private void onSelectSizeUnit(int a)
    {
        // The cast relies on the pop-up options following the LengthUnit order; the Toast confirms
        // the change.
        AppSettings.sizeUnit = (LengthUnit)a;
        initData();
        new Toast(StringDecoder.cnf("go+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    /// <summary>
    /// Goes through node to GameManagerHelper.node on every read, so a replaced shared node shows
    /// up in the next initData() call.
    /// </summary>
    private System.Xml.XmlAttributeCollection nodeAttributes { get { return node.Attributes; } }

    /// <summary>
    /// Applies to every row, then shows a short notice.
    /// </summary>
    private void onShowUnitBox(bool a)
    {
        AppSettings.isShowUnit = a;
        foreach (var item in items)
        {
            item.SetUnitVisible(a);
        }
        new Toast(Toast.no_data, false);
    }
    #region
    /// <summary>
    /// Relabels the length input for each option; any value other than 0 or 1 takes the last
    /// branch, and row 28 must be a LabelPanel or the as cast gives null.
    /// </summary>
    private void optionChange(int a)
    {
        LabelPanel button = items[28] as LabelPanel;
        if (a == 0)
        {
            items[27].SetVisible(false);
            button.label1.text = Word.DAN_WEI;
            button.titleLb.text = StringDecoder.cna("Iw==");
            button.label2.text = StringDecoder.cna("Ag==");
        }
        else if (a == 1)
        {
            items[27].SetVisible(true);
            button.label1.text = Word.DAN_WEI;
            button.titleLb.text = StringDecoder.cna("I28=");
            button.label2.text = StringDecoder.cna("Ag==");
        }
        else
        {
            items[27].SetVisible(true);
            button.label1.text = Word.DAN_WEI;
            button.titleLb.text = StringDecoder.cna("DA==");
            button.label2.text = StringDecoder.cna("DG0=");
        }
    }
    #endregion
    //节点信息保存
    public void SaveFile(string name)
    {
        // The file name joins title_ with the current file time, so each save creates a new file
        // instead of overwriting one.
        XmlDocument doc = new XmlDocument();
        String time = System.DateTime.Now.ToFileTime().ToString();
        String path = Application.persistentDataPath + "/" + title_ + StringDecoder.cnj("4g==") + time + ".xml";
        XmlElement ele = doc.CreateElement(StringDecoder.cnj("n2F2ZUZpbGU="));//创建节点
        // The fileName attribute joins two node attributes with a separator.
        ele.SetAttribute(StringDecoder.cnj("imlsZU5hbWU="), StringDecoder.cnj("") + nodeAttributes[StringDecoder.cnj("pA==")].Value + StringDecoder.cnj("D5c=") + nodeAttributes[StringDecoder.cnj("rg==")].Value);
        ele.SetAttribute("nodeID", title_);
        ele.SetAttribute("typeStr", typeStr_);
        ele.SetAttribute(StringDecoder.cnj("n3ByaXRlU3Ry"), spriteStr_);
        ele.SetAttribute(StringDecoder.cnj("iGF0ZQ=="), time);
        // Stores the shared NodeIndex next to the node ID, so the record carries both values.
        ele.SetAttribute(StringDecoder.cnj("gm9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(ele);
        doc.Save(path);//文件位置

        new Toast(StringDecoder.cnj("JK+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }
    /// <summary>
    /// Backed by a static on GameManagerHelper, so the node stays shared across scenes.
    /// </summary>
    private XmlNode node
    {
        get { return GameManagerHelper.node; }
        set { GameManagerHelper.node = value; }
    }
    /// <summary>
    /// nodeID must be set before the scene loads, because the room scene is loaded right after.
    /// </summary>
    public void GoBack()
    {
        MainManager.nodeID = title_;
        SceneManager.LoadScene(SceneName.SCENE_ROOM);
    }
    //保留小数回掉方法
    private void onSelectOutPutDigit(string a)
    {
        int output;
        if (int.TryParse(a, out output))
        {
            if (output >= 0 && output <= 10)
            {
                AppSettings.Decimal = output;
                initData();
                new Toast("请输入小数点后一位到十位之间\n当前为：" + AppSettings.Decimal + "位", false);
            }
            else
            {
                new Toast("保留小数", true);
                //设置原来录入的值
                objects[1].setElement("" + AppSettings.Decimal);
            }
        }
    }
    /// <summary>
    /// Same pattern as the other unit callbacks: store the cast enum, reformat and confirm.
    /// </summary>
    private void onSelectMassUnit(int a)
    {
        AppSettings.massUnit = (MassUnit)a;
        initData();
        new Toast("输出设置成功\n钢材重量单位已更改", false);
    }
    //选择单位 单位选项
    // AreaUnit 选择响应方法
    private void onSelectAreaUnit(int a)
    {
        // The area unit reuses LengthUnit, so its pop-up must list options in that enum's order.
        AppSettings.areaUnit = (LengthUnit)a;
        initData();
        new Toast("输出设置成功\n面积单位已更改", false);
    }

    private void onSelectPropertyUnit(int a)
    {
        // The property unit also maps onto LengthUnit and drives most rows from 10 to 24.
        AppSettings.propertyUnit = (LengthUnit)a;
        initData();
        new Toast("输出设置成功\n截面特性单位已更改", false);
    }

    /// <summary>
    /// Only the exact empty string returns early; null is not equal to "", so it still shows the
    /// toast and resets extraInfo to "".
    /// </summary>
    public void ConsumeMessage(string tips)
    {
        if (tips == "")
        {
            return;
        }
        new Toast(Toast.total_title, false);
        AppSettings.extraInfo = "";
    }

}
#endregion
