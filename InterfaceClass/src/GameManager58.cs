/*
 * Drives a Unity screen that shows the properties of one steel section and runs one of three
 * checks on it. Start builds the input rows and the settings popups from assets named after
 * nodeType. It then reads the section from the shared GameManagerHelper.node, derives area and
 * radius of gyration, and displays every value in the current AppSettings units. Each settings
 * popup writes to AppSettings and calls RefreshValues. The calculate button runs UpdateResult,
 * which is gated by ValidateRegistration. Start must run before any other member, because items,
 * popItems, resultText and nodeType are only assigned there.
 */
using System;
using System.Xml;
using Algorithm;
using DG.Tweening;
using InterfaceClass;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.Storage;
using ImageAdapt;
using Umeng;


public class GameManager58 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    /// <summary>
    /// Rows built in Start. Rows 1, 2, 4, 6 and 9–12 show section values, 14 is the formula
    /// dropdown, 15 is a second dropdown and 16 is the input label panel.
    /// </summary>
    private InputItem[] items;

    /// <summary>
    /// Settings popups loaded in Start. In order they are: unit visibility, decimals, size unit,
    /// area unit, property unit and mass unit.
    /// </summary>
    private PopContainerItem[] popItems;

    /// <summary>
    /// Set in Start and used for both asset paths, the saved file name, the saved type attribute
    /// and MainManager.nodeID when leaving the scene.
    /// </summary>
    private string nodeType;

    private string typeStrValue;

    private string spriteStrValue;

    /// <summary>
    /// Cached by LoadSection as an attribute value divided by 0.785 and rounded to 3 places, for
    /// example 7.85 gives 10. RefreshValues treats it as centimetres.
    /// </summary>
    private double area;

    /// <summary>
    /// Cached by LoadSection from another attribute and area, so it is only valid after area is
    /// set.
    /// </summary>
    private double gyrationRadius;

    private Text resultText;

    private XmlAttributeCollection nodeAttributes
    {
        get
        {
            return node.Attributes;
        }
    }

    public string spriteStr
    {
        get
        {
            return this.spriteStrValue;
        }
        set
        {
            this.spriteStrValue = value;
        }
    }

    /// <summary>
    /// Backed by the static GameManagerHelper.node, so getting or setting it reads or replaces the
    /// node seen by every other user of that helper.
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

    public string typeStr
    {
        get
        {
            return this.typeStrValue;
        }
        set
        {
            this.typeStrValue = value;
        }
    }

    public void InitOutput()
    {
    }

    public void OnDisabled()
    {
    }

    public void SaveFile(string a)
    {
        XmlDocument xmlDocument = new XmlDocument();
        // The file-time tick count is used both in the file name and in a date attribute of the
        // record.
        string text = DateTime.Now.ToFileTime().ToString();
        // The path combines persistentDataPath, a fixed folder string, nodeType, a decoded
        // separator and the tick count.
        string text2 = Application.persistentDataPath + "/com.//file///" + nodeType + StringDecoder.cxu("0g==") + text + ".xml";
        XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.cxu("r2F2ZUZpbGU="));
        // The name attribute joins a decoded prefix with two node attributes. If either attribute
        // is absent, the indexer returns null and .Value throws.
        xmlElement.SetAttribute(StringDecoder.cxu("umlsZU5hbWU="), StringDecoder.cxu("GYWt6KeS566h") + nodeAttributes[StringDecoder.cxu("ng==")].Value + StringDecoder.cxu("P5c=") + nodeAttributes[StringDecoder.cxu("jw==")].Value);
        xmlElement.SetAttribute("type", nodeType);
        xmlElement.SetAttribute("typeStr", typeStrValue);
        xmlElement.SetAttribute(StringDecoder.cxu("r3ByaXRlU3Ry"), spriteStrValue);
        xmlElement.SetAttribute(StringDecoder.cxu("uGF0ZQ=="), text);
        // Stores the node's position from GameManagerHelper.NodeIndex alongside the type and image
        // strings.
        xmlElement.SetAttribute(StringDecoder.cxu("sm9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        xmlDocument.AppendChild(xmlElement);
        xmlDocument.Save(text2);
        new Toast(StringDecoder.cxu("FK+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void GoBack()
    {
        // Hands nodeType over through the static MainManager.nodeID before switching scenes.
        // ReturnToNodeScene does the same thing.
        MainManager.nodeID = nodeType;
        SceneManager.LoadScene("SuanchuanView");
    }


    /// <summary>
    /// Text that is not an integer is ignored silently. Integers from 0 to 10 are stored and shown
    /// at once. Any other integer, such as 12 or -1, gives an error toast and the popup is reset to
    /// the stored value.
    /// </summary>
    private void OnDecimalChanged(string value)
    {
        int parsedValue = 0;
        if(int.TryParse(value, out parsedValue))
        {
            if(parsedValue>=0&&parsedValue<=10)
            {
                AppSettings.Decimal = parsedValue;
                RefreshValues();
                new Toast("保留小数位数改为" + AppSettings.Decimal + "成功", false);
            }
            else
            {
                new Toast("位数必须为0~10整数", true);
                popItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    public void SetTypeStr(string bcj)
    {
        typeStrValue = bcj;
    }

    public void SetSpriteStr(string value)
    {
        spriteStrValue = value;
    }

    private void onPropertyUnitChange(int a)
    {
        // The dropdown index is cast straight to the enum, so the popup's option order must match
        // the enum's order. The other unit handlers rely on the same rule.
        AppSettings.propertyUnit = (LengthUnit)a;
        RefreshValues();
        new Toast("截面特性单位改为" + UnitConversion.SectionPropertyUnitStr + "成功", false);
    }

    /// <summary>
    /// The order matters: nodeType must be set before the layout is built, and items must exist
    /// before LoadSection writes into them.
    /// </summary>
    private void Start()
    {
        Analytics.Event("验算");
        nodeType = StringDecoder.cxj("7Dg=");
        Transform transform = GameObject.Find("修改名称").transform;
        resultText = transform.Find("修改内容/Conlabel").GetComponent<Text>();
        // Shows any message left in AppSettings.extraInfo, once.
        ShowPendingMessage(AppSettings.extraInfo);
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cxj("gW1scy8=") + nodeType, this);
        LoadSection(GameManagerHelper.node);
        items[14].AddDropdownListener(OnFormulaChanged);//计算公式
        // Hidden at first to match formula index 0, which OnFormulaChanged also hides.
        items[15].SetVisible(false);//能力
        popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.cxj("gW1scy8=") + nodeType);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(onChangeParamsShowUnit);
        popItems[1].setElement(AppSettings.Decimal + "");
        popItems[1].addEventListener(OnDecimalChanged);

        popItems[2].setElement((int)AppSettings.sizeUnit);
        popItems[2].addEventListener(onSectionSizeUnitChange);

        popItems[3].setElement((int)AppSettings.areaUnit);
        popItems[3].addEventListener(onSectionAreaUnitChange);

        popItems[4].setElement((int)AppSettings.propertyUnit);
        popItems[4].addEventListener(onPropertyUnitChange);

        popItems[5].setElement((int)AppSettings.massUnit);
        popItems[5].addEventListener(onMassUnitChange);
    }

    private void onSectionSizeUnitChange(int a)
    {
        AppSettings.sizeUnit = (LengthUnit)a;
        RefreshValues();
        new Toast(StringDecoder.cxq("po+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    public void ShowPendingMessage(string a)
    {
        // An empty string shows nothing. Otherwise the toast is shown and extraInfo is cleared so
        // the same message is not repeated.
        if (!(a == ""))
        {
            new Toast(a, false);
            AppSettings.extraInfo = "";
        }
    }

    public void ShowPendingText(string a)
    {
        ShowPendingMessage(a);
    }

    /// <summary>
    /// Sizes are read as mm, mass as kg and properties as cm, either from node attributes or from
    /// the cached area and gyrationRadius. Each is converted to the current units and formatted.
    /// Unit labels get decoded suffixes. double.Parse throws if an attribute is missing or not
    /// numeric.
    /// </summary>
    private void RefreshValues()
    {
        items[1].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cxx("ZA==")].Value), LengthUnit.mm), true);
        items[2].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cxx("dQ==")].Value), LengthUnit.mm), true);
        items[1].SetUnitText(UnitConversion.SectionSizeUnitStr);
        items[2].SetUnitText(UnitConversion.SectionSizeUnitStr);
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(area, LengthUnit.cm), true);
        items[4].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cxx("xLI="));
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.cxx("aw==")].Value), MassUnit.kg), true);
        items[6].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cxx("KW0="));
        items[9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cxx("Tw==")].Value), LengthUnit.cm), true);
        items[9].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cxx("WDQ="));
        items[10].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(gyrationRadius, LengthUnit.cm), true);
        items[10].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[11].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.cxx("UXg=")].Value), LengthUnit.cm), true);
        items[12].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.cxx("UXk=")].Value), LengthUnit.cm), true);
        items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cxx("xLM="));
        items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cxx("xLM="));
    }

    /// <summary>
    /// Applies the flag to every row, hidden rows included.
    /// </summary>
    private void onChangeParamsShowUnit(bool a)
    {
        AppSettings.isShowUnit = a;
        InputItem[] array = items;
        for (int i = 0; i < array.Length; i++)
        {
            array[i].SetUnitVisible(a);
        }
        new Toast("参数单位显示状态改为" + a + "成功", false);
    }

    private void onMassUnitChange(int a)
    {
        AppSettings.massUnit = (MassUnit)a;
        RefreshValues();
        new Toast("整板重量单位改为" + UnitConversion.MassUnitStr + "成功", false);
    }

    public void OnCalculateClicked()
    {
        UpdateResult();
    }

    private void onSectionAreaUnitChange(int a)
    {
        AppSettings.areaUnit = (LengthUnit)a;
        RefreshValues();
        new Toast("截面面积单位改为" + UnitConversion.SectionAreaUnitStr + "成功", false);
    }

    public void ReturnToNodeScene()
    {
        MainManager.nodeID = nodeType;
        SceneManager.LoadScene("SuanchuanView");
    }

    /// <summary>
    /// area must be computed before gyrationRadius, because RadiusOfGyration takes it.
    /// RefreshValues runs last so the display reflects both cached values.
    /// </summary>
    private void LoadSection(XmlNode a)
    {
        XmlAttributeCollection attributes = a.Attributes;
        double num = double.Parse(attributes[StringDecoder.cxw("pQ==")].Value);
        area = AngleFormatter.Round(num / 0.785, 3);
        items[6].FitUnitText();
        double num2 = double.Parse(attributes[StringDecoder.cxw("gQ==")].Value);
        gyrationRadius = SectionCalculator.RadiusOfGyration(num2, area);
        items[9].FitUnitText();
        RefreshValues();
    }

    public void SaveSectionFileAs(string bcs)
    {
        SaveFile(bcs);
    }

    public void UpdateResult()
    {
        // Only a return of 10 counts as registered. Otherwise a senior account sees a dialog whose
        // button opens the contact page, and any other account gets the purchase container
        // reopened through the MusicManager on the "音乐" object.
        if (ValidateRegistration() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent("此功能需要", "高级专业用户才能使用");
                dialog.Show();
                dialog.SetButton1Action(delegate
                {
                    MainManager.mainManager.OpenContactPage();
                });
                return;
            }
            GameObject.Find("音乐").GetComponent<MusicManager>().ReopenPurchaseContainer();
            return;
        }
        string result = "";
        double num = 0.0;
        // If the input does not parse, num stays 0 and the calculation still runs with 0.
        double.TryParse(items[16].value, out num);
        // Index 0 gives plate mass, 1 gives slenderness and 2 gives Euler critical stress. Any
        // other index leaves result empty.
        int selectedIndex = items[14].selectedIndex;
        switch (selectedIndex)
        {
            case 0:
                result = SteelWeightCalculator.DescribeSteelPlateMass(num, double.Parse(nodeAttributes[StringDecoder.cxn("+Q==")].Value));
                break;
            case 1:
                {
                    // The second dropdown's index is passed 1-based, so the first option sends 1.
                    int num2 = items[15].selectedIndex + 1;
                    if (num2 == 1)
                    {
                        result = SectionCalculator.Slenderness(num2, num, gyrationRadius);
                    }
                    else
                    {
                        result = SectionCalculator.Slenderness(num2, num, gyrationRadius);
                    }

                    break;
                }
            case 2:
                {
                    int num2 = items[15].selectedIndex + 1;
                    if (num2 == 1)
                    {
                        result = SectionCalculator.EulerCriticalStress(num2, double.Parse(nodeAttributes[StringDecoder.cxn("3Q==")].Value), area, num);
                    }
                    else
                    {
                        result = SectionCalculator.EulerCriticalStress(num2, double.Parse(nodeAttributes[StringDecoder.cxn("3Q==")].Value), area, num);
                    }

                    break;
                }
        }
        // The text is cleared first so the one-second DOTween typing animation starts from empty.
        resultText.text = "";
        resultText.DOText(result, 1f);
    }

    public string GetSpriteStr()
    {
        return spriteStrValue;
    }

    public void ClearInputs()
    {
        // Fades out and clears both the input on row 16 and the result label.
        items[16].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public string GetTypeStr()
    {
        return typeStrValue;
    }

    public void RefreshLabelControls()
    {
        ClearInputs();
    }

    private void OnFormulaChanged(int a)
    {
        // If row 16 is not a LabelPanel, cb2 is null and the assignments below throw.
        LabelPanel cb2 = items[16] as LabelPanel;
        // Formula 0 hides row 15. Formulas 1 and 2 show it, and each formula sets its own decoded
        // captions on the input panel.
        if (a == 0)
        {
            items[15].SetVisible(false);
            cb2.label1.text = StringDecoder.cxl("5ZW/5bqm");
            cb2.titleLb.text = StringDecoder.cxl("QA==");
            cb2.label2.text = StringDecoder.cxl("YQ==");
        }
        else if (a == 1)
        {
            items[15].SetVisible(true);
            cb2.label1.text = "";
            cb2.titleLb.text = StringDecoder.cxl("QG8=");
            cb2.label2.text = StringDecoder.cxl("YQ==");
        }
        else
        {
            items[15].SetVisible(true);
            cb2.label1.text = "";
            cb2.titleLb.text = StringDecoder.cxl("bw==");
            cb2.label2.text = StringDecoder.cxl("b20=");
        }
    }

    /// <summary>
    /// Returns 10 only when the "kztx" key exists, characters 2–7 of the stored registration code
    /// match a six-character string, and RegistrationValidator.cce accepts the code. That string is
    /// built from device-identifier characters, a character of the stored "hqp" string and digits
    /// of two stored integers. Any exception, such as a code shorter than 8 characters, falls
    /// through to -10.
    /// </summary>
    private int ValidateRegistration()
    {
        try
        {
            if (ObscuredPrefs.HasKey("kztx"))
            {
                string registrationCode = AppSettings.registrationCode;
                string text = registrationCode.Substring(2, 6);
                if (text == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("hqp", "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.cxm("OWVjb25k"), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecoder.cxm("J29udGg="), 0).ToString()[ObscuredPrefs.GetInt(StringDecoder.cxm("J29udGg="), 0).ToString().Length - 1] + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1) && RegistrationValidator.cce("onem", registrationCode, ObscuredPrefs.GetString("months", "")))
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
}
