/*
 * Shows the stored properties of one section node, converted to the current display units, and
 * runs one of three member checks on request. Start builds the input items and settings pop-ups,
 * wires their listeners and calls LoadNode. LoadNode parses the node attributes, caches derived
 * values in fields and then calls updateUI to render every item. Each settings listener writes to
 * AppSettings and calls updateUI, which re-reads the attributes and converts them and the cached
 * fields again. The node lives in the shared GameManagerHelper.node, so it must be set before
 * Start runs, and UpdateResult only computes when getCompilerInfo returns 10.
 */
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using InterfaceClass;
using System;
using System.Text;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using Umeng;

public class GameManager34 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    /// <summary>
    /// Replaced in Start by HelpLayoutBuilder. Items are used by fixed position: 1–4 are sizes, 6
    /// is area, 8 is mass, 11–25 are properties, 27 picks the check, 28 is the secondary choice and
    /// 29 is the check input.
    /// </summary>
    [SerializeField]
    InputItem[] items;

    [SerializeField]
    PopContainerItem[] popItems;

    [SerializeField]
    Text resultText; //显示结果的文本

    string nodeId; //节点

    string nodeType; //节点类型

    string spriteString;

    /// <summary>
    /// Set once in LoadNode, rounded to three decimals, and used for the radii, Iy1 and the
    /// critical-stress check.
    /// </summary>
    double A; //截面积

    /// <summary>
    /// This field and the ones below it up to Iy1 are derived only in LoadNode. A unit change does
    /// not recompute them; updateUI only converts them for display.
    /// </summary>
    double radiusX;

    double Wx;

    double radiusY;

    double Wy1;

    double Wy2;

    double Iy1;


    // 查询编译注册码
    int getCompilerInfo()
    {

        // Returns 10 only when the SerialNumber key exists, the six-character comparison below
        // holds and the validator accepts. Any other path, including an exception from indexing a
        // string that is too short, ends at -10.
        try
        {
            if (ObscuredPrefs.HasKey("SerialNumber"))
            {
                string myCompilerCode = AppSettings.registrationCode;
                // The expected six characters are joined in order: lowercase device id char 8,
                // serial char 3, uppercase device id char 3, then the first and the last digit of
                // NumberOfBits, then lowercase device id char 0. For example, NumberOfBits 1234
                // contributes "1" and then "4".
                if (myCompilerCode.Substring(2, 6) == (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("SerialNumber", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("NumberOfBits", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt("NumberOfBits", 0).ToString().Substring(ObscuredPrefs.GetInt("NumberOfBits", 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)))
                {
                    // The stored DeviceCode is passed as an empty string when the key is absent.
                    if (ImageAdapt.RegistrationValidator.cce("SerialNumber", myCompilerCode, ObscuredPrefs.GetString("DeviceCode", "")))
                        return 10;
                }
            }
          
        }
        catch (Exception e)
        {
        }
        return -10;


    }


    /// <summary>
    /// Reads through the node property, so it reflects whatever GameManagerHelper.node holds at the
    /// moment of the call.
    /// </summary>
    private XmlAttributeCollection nodeAttributes
    {
        get
        {
            return node.Attributes;
        }
    }

    void Start()
    {


        Analytics.Event("GameObject");


        // nodeId is reused as the layout and pop-up asset suffix, in the save file name and as
        // MainManager.nodeID when going back.
        nodeId = StringDecoder.cnn("FjQ=");
        // Find returns null when no object has this name, so the next line would then throw.
        Transform collectibles = GameObject.Find("应力应变强度计算").transform;
        resultText = collectibles.Find("txtResult").GetComponent<Text>();

        // Shows the source message once and clears it, so a later Start gives no repeat toast.
        ClearPendingTarget(AppSettings.extraInfo);

        // This must run before LoadNode, because LoadNode writes into items by index.
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cnn("fW1scy8=") + nodeId, this);
        LoadNode(GameManagerHelper.node);

        items[20].SetTitle("");

        items[27].AddDropdownListener(OnSelectionChanged);

        // Hidden at start, matching the dropdown state that OnSelectionChanged sets for index 0.
        items[28].SetVisible(false);


        popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.cnn("fW1scy8=") + nodeId);

        // Each pop item is given its current AppSettings value before its listener is attached.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(showUnit);

        popItems[1].setElement(AppSettings.Decimal + "");

        popItems[1].addEventListener(Decimal);

        popItems[2].setElement((int)AppSettings.sizeUnit);
        popItems[2].addEventListener(sizeUnit);

        popItems[3].setElement((int)AppSettings.areaUnit);
        popItems[3].addEventListener(areaUnit);

        popItems[4].setElement((int)AppSettings.propertyUnit);
        popItems[4].addEventListener(PropertyUnit);

        popItems[5].setElement((int)AppSettings.massUnit);
        popItems[5].addEventListener(massUnit);

    }

    //单位切换
    private void showUnit(bool flag)
    {
        AppSettings.isShowUnit = flag;
        // Applies the visibility to every item, then confirms it with a toast.
        foreach (InputItem obj in items)
        {
            obj.SetUnitVisible(flag);
        }
        new Toast(GameManagerHelper.showUnitMsg, false);
    }

    //保存截面库属性
    public void SaveFile(string nodeName)
    {
        XmlDocument doc = new XmlDocument();
        // The file time is also stored as an attribute, which ties the saved record to its file
        // name.
        string dataTime = System.DateTime.Now.ToFileTime().ToString();
       

        // The file goes under persistentDataPath/Saves and is named from nodeId, a decoded
        // separator and the file time.
        string nodeDir = Application.persistentDataPath + "/Saves/" + nodeId + StringDecoder.cny("ww==") + dataTime + ".xml";


        // The document is one root element whose attributes carry the display name, class id,
        // class name, sprite data, time and node index.
        XmlElement ele = doc.CreateElement("NodeTemplate");
        ele.SetAttribute(StringDecoder.cny("q2lsZU5hbWU="), "(" + nodeAttributes[StringDecoder.cny("hQ==")].Value + StringDecoder.cny("Lpc=") + nodeAttributes[StringDecoder.cny("jw==")].Value);
        ele.SetAttribute("clsID", nodeId);
        ele.SetAttribute("clsName", nodeType);
        ele.SetAttribute(StringDecoder.cny("vnByaXRlU3Ry"), spriteString);
        ele.SetAttribute(StringDecoder.cny("qWF0ZQ=="), dataTime);
        ele.SetAttribute(StringDecoder.cny("o29kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(ele);
        doc.Save(nodeDir);
        new Toast(StringDecoder.cny("Ba+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void SaveNodeToFile(string nodeName)
    {
        SaveFile(nodeName);
    }

    //数据加载完显示
    public void ClearPendingTarget(string message)
    {
        // An empty message returns at once, with no toast and no reset of extraInfo.
        if (message == "")
            return;
        new Toast("提示信息\n当前输出截面参数来自" + message, false);
        AppSettings.extraInfo = "";
    }

    public void ClearTarget(string message)
    {
        ClearPendingTarget(message);
    }

    private void sizeUnit(int index)
    {
        // The dropdown index is cast straight to LengthUnit, so the list order must match the enum
        // order.
        AppSettings.sizeUnit = (LengthUnit)index;
        updateUI();
        new Toast(StringDecoder.cnu("u4+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    private void areaUnit(int index)
    {
        AppSettings.areaUnit = (LengthUnit)index;
        updateUI();
        new Toast(GameManagerHelper.areaUnitMsg, false);
    }

    void LoadNode(XmlNode node)
    {
        XmlAttributeCollection n = node.Attributes;

        // Raw attribute text is shown first. The updateUI call at the end of this method replaces
        // it with converted values.
        items[1].value = n[StringDecoder.coa("qQ==")].Value;
        items[2].value = n[StringDecoder.coa("ow==")].Value;
        items[3].value = n[StringDecoder.coa("oA==")].Value;
        items[4].value = n[StringDecoder.coa("tQ==")].Value;

        // The parsed value is divided by 0.785 and rounded to three places, so 7.85 gives A = 10.
        double a = double.Parse(n[StringDecoder.coa("rA==")].Value) / 0.785;
        A = AngleFormatter.Round(a, 3); //截面积

        // This reads the same attribute as items[1].
        double sdhb = double.Parse(n[StringDecoder.coa("qQ==")].Value);
        double d = double.Parse(n[StringDecoder.coa("iHg=")].Value);
        radiusX = SectionCalculator.RadiusOfGyration(d, A);

        // For example, d = 100 and sdhb = 50 give Wx = 40.
        Wx = (20 * d) / sdhb;

        double b = double.Parse(n[StringDecoder.coa("iHk=")].Value);
        radiusY = SectionCalculator.RadiusOfGyration(b, A);

        double hh = double.Parse(n[StringDecoder.coa("uTA=")].Value);
        // y1 reads the same attribute as items[2] and is divided by 10 before use.
        double y1 = double.Parse(n[StringDecoder.coa("ow==")].Value);
        // For example, b = 20, hh = 2 and y1 = 60 give Wy1 = 10 and Wy2 = 20 / (6 − 2) = 5.
        Wy1 = b / hh;
        Wy2 = b / ((y1 / 10) - hh);

        // For example, b = 20, A = 10 and hh = 2 give Iy1 = 20 + 40 = 60.
        Iy1 = b + A * hh * hh;

        items[8].FitUnitText();
        items[12].FitUnitText();
        items[15].FitUnitText();
        items[16].FitUnitText();
        items[19].FitUnitText();
        items[21].FitUnitText();
        items[22].FitUnitText();

        // items[23] is set only here. updateUI never rewrites it, so unit changes do not convert
        // it.
        items[23].value = n[StringDecoder.coa("qg==")].Value;

        items[23].FitUnitText();
        items[24].FitUnitText();
        items[25].FitUnitText();
        updateUI();
    }

    private void PropertyUnit(int selected)
    {
        AppSettings.propertyUnit = (LengthUnit)selected;
        updateUI();
        new Toast(GameManagerHelper.propertyUnitMsg, false);
    }

    //小数位切换
    private void Decimal(string input)
    {
        int Decimal = 0;
        // Non-numeric input is ignored with no toast and no reset of the pop-up.
        if (int.TryParse(input, out Decimal))
        {
            if (Decimal >= 0 && Decimal <= 10)
            {
                AppSettings.Decimal = Decimal;
                updateUI();
                new Toast("小数点后保留" + AppSettings.Decimal + "位数字", false);
            }
            else
            {
                // An out-of-range count is rejected and the pop-up is reset to the stored setting.
                // For example, 11 is refused and 10 is accepted.
                new Toast("只允许拥有0~10位小数", true);
                popItems[1].setElement(AppSettings.Decimal + "");
            }

        }
    }

    /// <summary>
    /// Backed by the static GameManagerHelper.node, so every reader and writer shares one node.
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

    //质量单位切换
    private void massUnit(int selected)
    {
        AppSettings.massUnit = (MassUnit)selected;
        updateUI();
        new Toast(GameManagerHelper.massUnitMsg, false);

    }

    public string typeStr
    {
        get
        {
            return nodeType;
        }

        set
        {
            nodeType = value;
        }
    }

    private void updateUI()
    {

        // Every attribute value is re-parsed on each call, so a missing or non-numeric attribute
        // throws here.
        items[1].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(this.nodeAttributes[StringDecoder.cob("6g==")].Value), LengthUnit.mm), true);
        items[2].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(this.nodeAttributes[StringDecoder.cob("4A==")].Value), LengthUnit.mm), true);
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(this.nodeAttributes[StringDecoder.cob("4w==")].Value), LengthUnit.mm), true);
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(this.nodeAttributes[StringDecoder.cob("9g==")].Value), LengthUnit.mm), true);

        // Gives the four size items the current size unit label.
        for (int i = 1; i <= 4; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
        }

        // A is passed as a centimetre-based value and gets a decoded suffix after the area unit
        // label.
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(A, LengthUnit.cm), true);
        items[6].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cob("QLI="));

        items[11].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(this.nodeAttributes[StringDecoder.cob("+jA=")].Value), LengthUnit.cm), true);
        items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr);


        items[12].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(this.nodeAttributes[StringDecoder.cob("y3g=")].Value), LengthUnit.cm), true);
        items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        // The cached derived fields go through the same converters as the raw attributes, using cm
        // as their base.
        items[13].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(radiusX, LengthUnit.cm), true);
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr);

        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wx, LengthUnit.cm), true);
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("QLM="));

        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(this.nodeAttributes[StringDecoder.cob("y3k=")].Value), LengthUnit.cm), true);
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(radiusY, LengthUnit.cm), true);
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr);

        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wy1, LengthUnit.cm), true);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("QLM="));

        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wy2, LengthUnit.cm), true);
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("QLM="));

        items[19].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Iy1, LengthUnit.cm), true);
        items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[20].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(this.nodeAttributes[StringDecoder.cob("5zA=")].Value), LengthUnit.cm), true);
        items[20].SetUnitText(UnitConversion.SectionPropertyUnitStr);

        items[21].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(this.nodeAttributes[StringDecoder.cob("y3Q=")].Value), LengthUnit.cm), true);
        items[21].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[22].value = AngleFormatter.FormatNumber(UnitConversion.ConvertVolumeUnits(double.Parse(this.nodeAttributes[StringDecoder.cob("y3c=")].Value), LengthUnit.cm), true);
        items[22].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("3DY="));

        items[24].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(this.nodeAttributes[StringDecoder.cob("1Xcx")].Value), LengthUnit.cm), true);
        items[24].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[25].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(this.nodeAttributes[StringDecoder.cob("1Xcy")].Value), LengthUnit.cm), true);
        items[25].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        // Mass is read in kg and converted to the chosen mass unit.
        items[8].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(this.nodeAttributes[StringDecoder.cob("7w==")].Value), MassUnit.kg), true);
        items[8].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cob("rW0="));

    }

    public string spriteStr
    {
        get
        {
            return spriteString;
        }

        set
        {
            spriteString = value;
        }
    }

    public void UpdateResult()
    {
        // Without a code result of 10, no check is computed and the result text is left as it is.
        if (getCompilerInfo() != 10)
        {
            if (AppSettings.isSeniorAccount == true)
            {
                // Senior accounts get a dialog whose first button opens the contact page.
                ConfirmDialog fortingBean = new ConfirmDialog(true);
                fortingBean.SetTitleAndContent("系统提示", "此次操作免费。更多使用次数请核验激活码");
                fortingBean.Show();
                fortingBean.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
            }
            else
            {
                // Other accounts get MusicManager.ReopenPurchaseContainer on the object found by
                // name.
                GameObject.Find(StringDecoder.cnr("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }

            return;

        }

        string result = "";
        double value = 0;
        // An unparsable input leaves value at 0 and the check still runs.
        double.TryParse(items[29].value, out value);
        int selected = items[27].selectedIndex;


        switch (selected)
        {
            case 0://拉杆
                result = SteelWeightCalculator.DescribeSteelPlateMass(value, double.Parse(this.nodeAttributes[StringDecoder.cnr("HA==")].Value));
                break;

            case 1://压杆稳定
                // The secondary choice is 1-based here: 1 uses radiusX and any other value uses
                // radiusY.
                int tensionInfo = items[28].selectedIndex + 1;
                if (tensionInfo == 1)
                { 
                result = SectionCalculator.Slenderness(tensionInfo, value, this.radiusX);
                }
                else
                {
                    result = SectionCalculator.Slenderness(tensionInfo, value, this.radiusY);
                }


                break;

            case 2://受弯构件强度
                int maxInfo = items[28].selectedIndex + 1;

                if (maxInfo == 1)
                {
                    // The x or y attribute is chosen by the same rule as in the case above.
                    result = SectionCalculator.EulerCriticalStress(maxInfo, double.Parse(this.nodeAttributes[StringDecoder.cnr("OHg=")].Value), this.A, value);
                }
                else
                {
                    result = SectionCalculator.EulerCriticalStress(maxInfo, double.Parse(this.nodeAttributes[StringDecoder.cnr("OHk=")].Value), this.A, value);
                }
                break;
        }

        // The text is cleared and then typed in by a one-second DOText tween. An index outside 0–2
        // leaves result empty.
        resultText.text = "";
        resultText.DOText(result.ToString(), 1.0f, true);


    }

    public void DisplayResult()
    {
        UpdateResult();
    }

    public string GetSectionType()
    {
        return nodeType;
    }

    public void SetSectionType(string ti)
    {
        nodeType = ti;
    }

    public string GetSpriteData()
    {
        return spriteString;
    }

    public void SetSpriteData(string tj)
    {
        spriteString = tj;
    }

    public void GoBack()
    {
        // nodeId is stored before the scene load, so it survives the scene change in the static
        // MainManager.nodeID.
        MainManager.nodeID = nodeId;
        SceneManager.LoadScene("OtherScene/单元选择场景");
    }

    public void GoToMainScene()
    {
        GoBack();
    }

    public void ClearInputs()
    {
        // Fades and clears both the check input and the result label.
        items[29].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void RefreshLabelsInPanel()
    {
        ClearInputs();
    }

    public void InitOutput()
    {

    }

    public void ClearState()
    {

    }

     /// <summary>
     /// tk is the check index from items[27]. Index 0 hides the secondary choice, while 1 and any
     /// other index show it, and each branch sets the three captions of items[29].
     /// </summary>
     void OnSelectionChanged(int tk)
    {
        LabelPanel item = items[29] as LabelPanel;

        if (tk == 0)
        {
            items[28].SetVisible(false);

            item.label1.text = StringDecoder.cnp("AZW/5bqm");

            item.titleLb.text = StringDecoder.cnp("pA==");

            item.label2.text = StringDecoder.cnp("hQ==");
        }
        else if (tk == 1)
        {
            items[28].SetVisible(true);


            item.label1.text = "";

            item.titleLb.text = StringDecoder.cnp("pG8=");

            item.label2.text = StringDecoder.cnp("hQ==");
        }
        else
        {
            items[28].SetVisible(true);

            item.label1.text = "";

            item.titleLb.text = StringDecoder.cnp("iw==");

            item.label2.text = StringDecoder.cnp("i20=");

        }


    }
}
