/*
 * Drives the input screen for one circular section type: it fills a list of input/output rows from
 * a layout asset, derives section properties from the attributes of the shared XML node, and shows
 * them in the units chosen in AppSettings. Start builds the rows and settings popups, then
 * AnalyzeName computes Ax, Ix, Wx and gm once, and CalculateInformation redraws the rows from them
 * whenever a unit or decimal setting changes. UpdateResult runs the selected calculation only when
 * the registration check passes. Otherwise it opens a contact dialog or the purchase panel.
 * SaveFile writes the current node's identity to an XML file.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml.Linq;
using System.Xml;
using UnityEngine.UI;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;

//X*3*3*3* 菱角(圆)
public class GameManager38 : MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView
{
    /// <summary>
    /// Rows built by HelpLayoutBuilder; the code addresses them by fixed index (13 is the
    /// calculation-type dropdown, 14 is shown or hidden with it, 15 holds the user's input value),
    /// so the layout asset must keep that order.
    /// </summary>
    private InterfaceClass.InputItem[] items;

    /// <summary>
    /// Reads and writes the static GameManagerHelper.node, so every scene that sets it shares this
    /// one section.
    /// </summary>
    XmlNode node
    {
        get { return GameManagerHelper.node; }
        set { GameManagerHelper.node = value; }
    }

    XmlAttributeCollection nodeAttributes
    {
        get { return node.Attributes; }
    }
    string nodeID;

    /// <summary>
    /// The order matters: answerText and items must exist before AnalyzeName and
    /// CalculateInformation write into them.
    /// </summary>
    private void Start()
    {
        Umeng.Analytics.Event("X*3*3*3* 菱角(圆)");

        nodeID = StringDecoder.cpv("xDg=");
        //一开始就需要绑定材料事件
        Transform t = GameObject.Find(StringDecoder.cpv("")).transform;
        // Shows the animated calculation result; UpdateResult and ClearInputs both write to it.
        answerText = t.Find(StringDecoder.cpv("")).GetComponent<Text>();


        //初始化项目名称
        ShowPendingMessage(AppSettings.extraInfo);

        //初始化条目
        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cpv("r21scy8=") + nodeID, this);
        //初始化输入的数据
        //从图片名字中计算，截面属性
        AnalyzeName(GameManagerHelper.node);
        //设置计算类型发生变化的时候，要把材料也显示出来
        items[13].AddDropdownListener(OnCalculationTypeChanged);
        //把材料给隐藏，第0个索引时结构计算
        items[14].SetVisible(false);


        //附加值
        popList = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.cpv("r21scy8=") + nodeID);
        //是否显示单位
        popList[0].setElement(AppSettings.isShowUnit);
        // Each popup gets the current AppSettings value before its listener is attached.
        popList[0].addEventListener(isShowUnit);
        //小数点
        popList[1].setElement(AppSettings.Decimal + "");
        popList[1].addEventListener(Decimal);
        //长度
        popList[2].setElement((int)AppSettings.sizeUnit);
        popList[2].addEventListener(sizeUnit);
        //面积
        popList[3].setElement((int)AppSettings.areaUnit);
        popList[3].addEventListener(areaUnit);
        //截面特性
        popList[4].setElement((int)AppSettings.propertyUnit);
        popList[4].addEventListener(propertyUnit);
        //重量
        popList[5].setElement((int)AppSettings.massUnit);
        popList[5].addEventListener(massUnit);
    }

    /// <summary>
    /// 当计算类型发生改变时
    /// </summary>
    /// <param name="i"></param>
    void OnCalculationTypeChanged(int i)
    {
        //设置材料
        var mater = (items[15] as InterfaceClass.LabelPanel);
        // Index 0 hides row 14 again; indices 1 and 2 and any higher index show it. Each branch
        // sets the title and labels of row 15 for that calculation.
        if (i == 0)
        {
            items[14].SetVisible(false);
            mater.label1.text = StringDecoder.cpx("");
            mater.titleLb.text = StringDecoder.cpx("3Q==");
            mater.label2.text = StringDecoder.cpx("/A==");
        }
        else if (i == 1)
        {
            items[14].SetVisible(true);
            mater.label1.text = StringDecoder.cpx("");
            mater.titleLb.text = StringDecoder.cpx("3W8=");
            mater.label2.text = StringDecoder.cpx("/A==");
        }
        else
        {
            items[14].SetVisible(true);
            mater.label1.text = StringDecoder.cpx("");
            mater.titleLb.text = StringDecoder.cpx("8g==");
            mater.label2.text = StringDecoder.cpx("8m0=");
        }
    }

    //一些ui
    InterfaceClass.PopContainerItem[] popList;
    Text answerText;
    //是否显示单位
    void isShowUnit(bool vl)
    {
        // The choice is stored globally and applied to every row at once.
        AppSettings.isShowUnit = vl;
        foreach (var v in items)
        {
            v.SetUnitVisible(vl);
        }

        new InterfaceClass.Toast(StringDecoder.cqa(""));
    }
    //小数点改变的时候做出的响应
    void Decimal(string v)
    {
        int ca = 0;
        // Text that does not parse as an integer is ignored without a message.
        bool isCan = int.TryParse(v, out ca);

        if (isCan)
        {
            // Only 0 to 10 decimals are accepted; anything else shows an error toast and puts the
            // popup back to the stored value, for example 12 reverts to the previous setting.
            if (ca >= 0 && ca <= 10)
            {
                AppSettings.Decimal = ca;
                CalculateInformation();
                new InterfaceClass.Toast(StringDecoder.cqb("") + AppSettings.Decimal + StringDecoder.cqb(""));
            }
            else
            {
                new InterfaceClass.Toast(StringDecoder.cqb(""), true);
                popList[1].setElement(AppSettings.Decimal + "");
            }
        }
    }
    void sizeUnit(int v)
    {
        // The popup index is cast straight to the enum, so the popup order must match the enum
        // order; the same holds for the area, property and mass handlers below.
        AppSettings.sizeUnit = (Algorithm.LengthUnit)v;
        CalculateInformation();
        new InterfaceClass.Toast(StringDecoder.cqc("bY+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="));
    }
    void areaUnit(int v)
    {
        AppSettings.areaUnit = (Algorithm.LengthUnit)v;
        CalculateInformation();
        new InterfaceClass.Toast(StringDecoder.cqd(""));
    }
    void propertyUnit(int v)
    {
        AppSettings.propertyUnit = (Algorithm.LengthUnit)v;
        CalculateInformation();
        new InterfaceClass.Toast(StringDecoder.cqe(""));
    }
    void massUnit(int v)
    {
        AppSettings.massUnit = (Algorithm.MassUnit)v;
        CalculateInformation();
        new InterfaceClass.Toast(StringDecoder.cqf(""));
    }

    /// <summary>
    /// 计算
    /// </summary>
    public void UpdateResult()
    {
        // Any value other than 10 means the registration check failed; the calculation is skipped
        // and the user is sent to contact or purchase depending on account type.
        if (isReg != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                var dialog = new InterfaceClass.ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.cpz(""), StringDecoder.cpz(""));
                dialog.Show();
                dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
            }
            else{
                GameObject.Find(StringDecoder.cpz("")).GetComponent<MusicManager>().ReopenPurchaseContainer();               
            }
            return;
        }
        string answer = "";
        double s;
        // If row 15 is not a valid number, s stays 0 and the calculation runs with 0.
        double.TryParse(items[15].value, out s);

        // Case 0 uses s with a node attribute, case 1 uses Wx from AnalyzeName, and case 2 uses Ix
        // and Ax; for any other index answer stays empty.
        switch (items[13].selectedIndex){
            case 0:
                answer = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(s, double.Parse(nodeAttributes[StringDecoder.cpz("jw==")].Value));
                break;
            case 1:
                answer = Algorithm.SectionCalculator.Slenderness(1, s, Wx);
                break;
            case 2:
                answer = Algorithm.SectionCalculator.EulerCriticalStress(1, Ix, Ax, s);
                break;
        }

        //改变计算结果
        answerText.text = "";

        // Clearing first makes DOTween type the result in from blank over one second, with rich
        // text enabled.
        answerText.DOText((answer).ToString(), 1, true);
    }

    public void GoBack()
    {
        // The node ID is stored in MainManager before the scene changes, so it is still available
        // after this scene unloads.
        MainManager.nodeID = nodeID;
        SceneManager.LoadScene(StringDecoder.cpw(""));
    }

    public void ClearInputs()
    {
        // Only the row 15 input and the result label are cleared; the derived rows keep their
        // values.
        items[15].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        //改变计算结果
        answerText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void InitOutput()
    {
    }

    public void SaveFile(string a)
    {
        XmlDocument xml = new XmlDocument();
        string ctime = System.DateTime.Now.ToFileTime().ToString();
        // The file name joins the node ID with the current Windows file time, so each save creates
        // a new file instead of overwriting.
        string path = Application.persistentDataPath + StringDecoder.cqg("") + nodeID + StringDecoder.cqg("+w==") + ctime + StringDecoder.cqg("");
        XmlElement root = xml.CreateElement(StringDecoder.cqg(""));
        // The parameter a is not written; the root element records two node attributes, the node
        // ID, typeStr, spriteStr, the same timestamp and the node index.
        root.SetAttribute(StringDecoder.cqg("k2lsZU5hbWU="), StringDecoder.cqg("") + nodeAttributes[StringDecoder.cqg("sQ==")].Value + StringDecoder.cqg("Fpc=") + nodeAttributes[StringDecoder.cqg("oQ==")].Value);
        root.SetAttribute(StringDecoder.cqg(""), nodeID);
        root.SetAttribute(StringDecoder.cqg(""), typeStr);
        root.SetAttribute(StringDecoder.cqg("hnByaXRlU3Ry"), spriteStr);
        root.SetAttribute(StringDecoder.cqg("kWF0ZQ=="), ctime);
        root.SetAttribute(StringDecoder.cqg("m29kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        xml.AppendChild(root);
        xml.Save(path);
        new InterfaceClass.Toast(StringDecoder.cqg("Pa+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="));
    }

    /// <summary>
    /// Runs once from Start and caches the section values that CalculateInformation and
    /// UpdateResult read later.
    /// </summary>
    void AnalyzeName(XmlNode h)
    {
        XmlAttributeCollection nameArr = h.Attributes;
        items[1].value = nameArr[StringDecoder.cqi("yA==")].Value;
        items[2].value = nameArr[StringDecoder.cqi("2A==")].Value;

        //面积
        double a = double.Parse(nameArr[StringDecoder.cqi("wQ==")].Value);
        // Ax is the area attribute divided by 0.785 and rounded to three places, for example 7.85
        // gives 10.000.
        Ax = Algorithm.AngleFormatter.Round((a / 0.785), 3);

        // Both dimensions are divided by 10 before use; CalculateInformation later converts Ax and
        // Ix with LengthUnit.cm.
        double d = double.Parse(nameArr[StringDecoder.cqi("yA==")].Value) / 10;
        double p = double.Parse(nameArr[StringDecoder.cqi("2A==")].Value) / 10;
        // pd is d minus twice p; e.g. 100 and 5 give d = 10, p = 0.5, pd = 9.
        double pd = (d - 2 * p);

        //惯性矩
        Ix = Math.PI / 64d * (d * d * d * d - pd * pd * pd * pd);

        Wx = Algorithm.SectionCalculator.RadiusOfGyration(Ix, Ax);
        // gm is 2 × Ix / d; with the example, 2 × 168.8 / 10 ≈ 33.76.
        gm = (2 * Ix) / d;

        items[6].FitUnitText();
        items[9].FitUnitText();

        CalculateInformation();
    }

    public void ShowPendingMessage(string m)
    {
        // An empty message shows nothing; otherwise a toast appears and extraInfo is cleared, so
        // it shows only once.
        if (m == "")
            return;

        new InterfaceClass.Toast(StringDecoder.cqh(""));

        AppSettings.extraInfo = "";
    }

    double Ax;
    double Ix;
    double Wx;
    double gm;
    /// <summary>
    /// Reformats every derived row in the current units and decimal setting; it reads the cached
    /// fields and node attributes and does not recompute them.
    /// </summary>
    void CalculateInformation()
    {
        //面积
        items[1].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cqj("oQ==")].Value), Algorithm.LengthUnit.mm), true);
        items[2].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cqj("sQ==")].Value), Algorithm.LengthUnit.mm), true);
        items[1].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        items[2].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);

        items[4].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(Ax, Algorithm.LengthUnit.cm), true);
        items[4].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr + StringDecoder.cqj("B7I="));

        items[9].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(Ix, Algorithm.LengthUnit.cm), true);
        items[9].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cqj("mzQ="));

        items[10].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(Wx, Algorithm.LengthUnit.cm), true);
        items[10].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);

        items[11].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(gm, Algorithm.LengthUnit.cm), true);
        items[11].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cqj("B7M="));

        // Row 6 is filled from a node attribute converted from kg, not from the values computed
        // here.
        items[6].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.cqj("qA==")].Value), Algorithm.MassUnit.kg), true);
        items[6].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.cqj("6m0="));
    }

    /// <summary>
    /// 图片名字
    /// </summary>
    public string spriteStr
    {
        set { spriteName = value; }
        get { return spriteName; }
    }

    /// <summary>
    /// 计算名字的类型
    /// </summary>
    public string typeStr
    {
        set { typeName = value; }
        get { return typeName; }
    }

    string typeName;
    string spriteName;

    /// <summary>
    /// Returns 10 only when a stored key exists, characters 2 to 7 of the registration code equal a
    /// six-character string built from device-identifier characters and stored preference values,
    /// and RegistrationValidator.cce accepts the code. Any exception, such as a string too short
    /// for Substring, falls through to -10.
    /// </summary>
    int isReg
    {
        get
        {
            try
            {
                if (ObscuredPrefs.HasKey(StringDecoder.cpy("")))
                {
                    string a = AppSettings.registrationCode;
                    string d = a.Substring(2, 6);
                    string p = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecoder.cpy(""), "")[3].ToString()
                        + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.cpy(""), 0).ToString().Substring(0, 1)
                        + ObscuredPrefs.GetInt(StringDecoder.cpy("5m9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.cpy("5m9udGg="), 0).ToString().Length - 1, 1)
                        + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                    if (d == p && ImageAdapt.RegistrationValidator.cce(StringDecoder.cpy(""), a, ObscuredPrefs.GetString(StringDecoder.cpy(""), "")))
                    {
                        return 10;
                    }
                }
            }
            catch (Exception) { }          
            return -10;
        }
    }
}
