/*
 * Drives a Unity calculator panel for one section type: two dimension inputs plus a material
 * choice produce the cross-section area, weight per metre, moments of inertia, radii of gyration
 * and section modulus, shown in the user's chosen units. Start must run first: it builds the input
 * items from a layout asset, wires their listeners, loads any saved file and runs the first
 * calculation. Func_setData is the central recalculation; every input, material or unit change
 * ends in it, and it caches the section values in fields that UpdateResult later reads for the
 * output selected in the dropdown. UpdateResult runs only after a registration check passes.
 * SaveFile and LoadSavedData write and read the items as XML under the persistent data path,
 * matched by position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.Storage;
using InterfaceClass;
using System;
using Umeng;
using System.Xml;
using Algorithm;
using DG.Tweening;
using UnityEngine.Events;

/// <summary>
/// Public methods come from the implemented interfaces and are the entry points other UI code
/// calls; the private Func_ methods are only reached as listeners registered in Start.
/// </summary>
public class GameManager51 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IDataView, IResultView, INodeSaver
{
    /// <summary>
    /// Built by HelpLayoutBuilder in layout order: 1 and 2 are the dimensions, 3 the material
    /// dropdown, 4 the custom density, 7 and 8 area and weight, 11 to 16 section properties, 18 the
    /// output selector, 19 the axis selector, 20 the length input panel.
    /// </summary>
    private InputItem[] items;
    private PopContainerItem[] popContainerItems;
    private Text texts;       //计算的结果

    /// <summary>
    /// Node id set in Start; it selects the layout and pop assets, is embedded in saved file names
    /// and is handed back to MainManager on GoBack.
    /// </summary>
    private string plateNumbers;  //绘图节点参数
    private string typeValue;  //类型参数
    private string spritePath;  //图片的路径

    /// <summary>
    /// These section values are written by Func_setData in centimetre-based units and read by
    /// UpdateResult, so they are stale until Func_setData has run.
    /// </summary>
    private double sectionArea;  //截面积，用于其它扩展计算
    private double weight;  //每米重量
    private double Ix;//截面惯性矩   
    private double Iy;
    private double ix;   //截面回转半径
    private double iy;

    public string typeStr { get => typeValue; set => typeValue = value; }

    public string spriteStr { get => spritePath; set => spritePath = value; }

    /// <summary>
    /// Returns false only when the stored key exists, the six characters after the first two of the
    /// registration code match a string built from the device id and stored prefs, and the
    /// validator also accepts; any exception, such as a code shorter than eight characters, falls
    /// through to true.
    /// </summary>
    private bool IsRegisterError()
    {
        try
        {
            //判断是否是正式用户
            if (ObscuredPrefs.HasKey(StringDecoder.DecodeRegistration("")))
            {
                string registerCode = AppSettings.registrationCode;
                // The expected string has six single characters: device id char 8 (lower case),
                // char 3 of a stored string, device id char 3 (upper case), the first digit of one
                // stored int, the last digit of another, and device id char 0 (lower case).
                if (registerCode.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecoder.DecodeRegistration(""), "")[3].ToString()
                    + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.DecodeRegistration(""), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecoder.DecodeRegistration("029udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.DecodeRegistration("029udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                    && ImageAdapt.RegistrationValidator.cce(StringDecoder.DecodeRegistration(""), registerCode, ObscuredPrefs.GetString(StringDecoder.DecodeRegistration(""), "")))
                {
                    return false;
                }
            }
        }
        catch (System.Exception)
        {
        }
        return true;
    }


    /// <summary>
    /// Order matters: listeners are attached before LoadSavedData so loaded values behave like
    /// typed ones, and Func_setData runs after loading so the first results reflect the file rather
    /// than empty inputs.
    /// </summary>
    void Start()
    {
        plateNumbers = StringDecoder.DecodeStart("VDE=");
        Analytics.Event(StringDecoder.DecodeStart("YOUR_UMENG_APP_KEY"));
        Transform thisTransform = GameObject.Find("my_Canvas").transform;
        texts = thisTransform.Find("Output").GetComponent<Text>();
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.DecodeStart("OW1scy8=") + plateNumbers, this);
        items[1].AddInputListener(Func_checkData);
        items[2].AddInputListener(Func_checkData);
        items[3].AddDropdownListener(Func_setFeatures);
        items[4].FitUnitText();
        // The custom density field starts hidden; Func_setFeatures shows it only when material
        // index 4 is chosen.
        items[4].SetVisible(false);
        items[4].AddInputListener(Func_checkData);
        items[8].FitUnitText();
        items[9].FitUnitText();
        // Runs for items 11 to 16 inclusive, the six section property outputs.
        for (int i = 11; i <= 16; i++)
        {
            items[i].FitUnitText();
        }
        items[18].AddDropdownListener(Func_selectOutput);
        items[19].SetVisible(false);
        // An empty extraInfo makes LoadSavedData return at once, so the panel opens with its
        // layout defaults.
        LoadSavedData(AppSettings.extraInfo);
        Func_setData();

        items[7].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.DecodeStart("o7I="));
        items[8].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.DecodeStart("Tm0="));

        items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeStart("PzQ="));
        items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeStart("PzQ="));
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeStart("o7M="));
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeStart("o7M="));

        // Pop items come from the same prefix plus node id as the layout, and each is seeded from
        // AppSettings before its listener is attached.
        popContainerItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.DecodeStart("OW1scy8=") + plateNumbers);
        popContainerItems[0].setElement(AppSettings.isShowUnit);
        popContainerItems[0].addEventListener(Func_showUnit);

        popContainerItems[1].setElement(AppSettings.Decimal.ToString());
        popContainerItems[1].addEventListener(Func_setDecimal);

        popContainerItems[2].setElement((int)AppSettings.areaUnit);
        popContainerItems[2].addEventListener(Func_setAreaUnit);

        popContainerItems[3].setElement((int)AppSettings.propertyUnit);
        popContainerItems[3].addEventListener(Func_setPropertyUnit);

        popContainerItems[4].setElement((int)AppSettings.massUnit);
        popContainerItems[4].addEventListener(Func_setMassUnit);
    }

    /// <summary>
    /// 计算
    /// </summary>
    public void UpdateResult()
    {
        // On failure, senior accounts get a dialog whose button opens the contact page; other
        // users are sent back to the purchase container and no result is computed.
        if (IsRegisterError())  //判断是否注册了
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog informationPanel = new ConfirmDialog(true);
                informationPanel.SetTitleAndContent(StringDecoder.DecodeCalculate(""), StringDecoder.DecodeCalculate(""));
                informationPanel.Show();
                informationPanel.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
            }
            else
                GameObject.Find(StringDecoder.DecodeCalculate("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
        }
        else
        {
            string result = "";
            double width = 0;
            // A blank or non-numeric length leaves width at 0, since TryParse sets the out value
            // to 0 when it fails.
            double.TryParse(items[20].value, out width);
            int num_out = items[18].selectedIndex;
            switch (num_out)
            {
                case 0:
                    // The weight is rounded to the current decimal setting before it is passed, so
                    // the mass text uses the displayed figure.
                    result = SteelWeightCalculator.DescribeSteelPlateMass(width, AngleFormatter.Round(weight, AngleFormatter.Decimal));  //计算抗压
                    break;
                case 1:
                    // Axis selector index 0 gives 1 and picks ix; any other index picks iy.
                    // Func_setData assigns ix and iy the same value, so both branches receive the
                    // same radius.
                    int lo = items[19].selectedIndex + 1;
                    if (lo == 1)
                    {
                        result = SectionCalculator.Slenderness(lo, width, ix);  //计算稳定性系数
                    }
                    else
                    {
                        result = SectionCalculator.Slenderness(lo, width, iy);  //计算稳定性系数
                    }
                    break;
                case 2:
                    int hkk = items[19].selectedIndex + 1;
                    if (hkk == 1)
                    {
                        result = SectionCalculator.EulerCriticalStress(hkk, Ix, sectionArea, width);   //计算lx/A  
                    }
                    else
                    {
                        result = SectionCalculator.EulerCriticalStress(hkk, Iy, sectionArea, width);  //计算ly/A
                    }
                    break;
            }
            // The label is emptied first so DOText types the new result over one second instead of
            // tweening from the old text.
            texts.text = "";
            texts.DOText(result.ToString(), 1);  //计算结果
        }
    }
    /// <summary>
    /// 设置是否显示单位
    /// </summary>
    /// <param name="xy"></param>
    private void Func_showUnit(bool xy)
    {
        // Stored in AppSettings so the choice persists beyond this panel, then applied to every
        // item's unit label.
        AppSettings.isShowUnit = xy;
        foreach (var item in items)
        {
            item.SetUnitVisible(xy);
        }
        new Toast(StringDecoder.DecodeShowUnit(""), false);
    }
    /// <summary>
    /// 跳转场景
    /// </summary>
    public void GoBack()
    {
        // Passes the node id to the next scene through a static field before loading it.
        MainManager.nodeID = plateNumbers;
        SceneManager.LoadScene("ImageAdaption");
    }
    /// <summary>
    /// 打开文件
    /// </summary>
    /// <param name="a"></param>
    public void LoadSavedData(string a)
    {
        if (a == "")
        {
            return;
        }
        XmlDocument xml = new XmlDocument();
        // With no resolver, XmlDocument fetches no external resources while parsing the saved
        // file.
        xml.XmlResolver = null;
        string url = Application.persistentDataPath + StringDecoder.DecodeLoad("") + a;
        xml.Load(url);
        XmlNodeList accounts = xml.SelectSingleNode(StringDecoder.DecodeLoad("7WF2ZUZpbGU=")).ChildNodes;

        int acc_count = accounts.Count;
        // Child i fills items[i], so the file's node order must match the layout order that
        // SaveFile wrote.
        for (int i = 0; i < acc_count; i++)
        {
            items[i].LoadXml(accounts[i]);
        }
        // Reapplies the density field's visibility for the loaded material, and Func_setFeatures
        // then recalculates.
        Func_setFeatures(items[3].selectedIndex);

        new Toast(StringDecoder.DecodeLoad(""), false);
    }
    /// <summary>
    /// 截面特性设置
    /// </summary>
    /// <param name="a"></param>
    private void Func_setFeatures(int a)
    {
        // Material index 4 is the custom-density option; only then is the density input shown and
        // read by Func_setData.
        if (a == 4)
        {
            items[4].SetVisible(true);
        }
        else
        {
            items[4].SetVisible(false);
        }
        Func_setData();
    }
    /// <summary>
    /// 设置显示格式
    /// </summary>
    /// <param name="a"></param>
    private void Func_setDecimal(string a)
    {
        int num = 0;
        // Text that is not an integer is ignored without a toast; only 0 to 10 is stored, and
        // anything else is rejected with an error toast and the pop field reset to the current
        // setting.
        if (int.TryParse(a, out num))
        {
            if (num >= 0 && num <= 10)
            {
                AppSettings.Decimal = num;
                Func_setData();
                new Toast(StringDecoder.DecodeDecimal("ZjVYO2VCCSNYMlg3MlU6SyMuUTRXLFRCOzA="), false);
            }
            else
            {
                new Toast(StringDecoder.DecodeDecimal("ZjVYO2VCCSNYMlg3MlU6SyMuUTRXLFRCOzA="), true);
                popContainerItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }
    /// <summary>
    /// 清空数据
    /// </summary>
    public void ClearInputs()
    {
        ((items[20].objTransform).GetComponentInChildren<LabelCtrl>()).FadeAndClearInput();
        ((texts).GetComponent<LabelCtrl>()).FadeAndClearLabel();
    }
    /// <summary>
    /// 保存数据
    /// </summary>
    /// <param name="ye"></param>
    public void SaveFile(string ye)
    {
        XmlDocument doc = new XmlDocument();

        // The file time makes each save's file name unique and is also stored as an attribute on
        // the root element.
        string now = DateTime.Now.ToFileTime().ToString();
        string url = Application.persistentDataPath + StringDecoder.DecodeSave("") + plateNumbers + StringDecoder.DecodeSave("JA==") + now + StringDecoder.DecodeSave("");


        XmlElement ele = doc.CreateElement(StringDecoder.DecodeSave("WWF2ZUZpbGU="));
        ele.SetAttribute(StringDecoder.DecodeSave(""), StringDecoder.DecodeSave("") + items[1].value + StringDecoder.DecodeSave("yZc=") + items[2].value);
        ele.SetAttribute(StringDecoder.DecodeSave(""), plateNumbers);
        ele.SetAttribute(StringDecoder.DecodeSave(""), typeValue);
        ele.SetAttribute(StringDecoder.DecodeSave("WXByaXRlU3Ry"), spritePath);
        ele.SetAttribute(StringDecoder.DecodeSave("TmF0ZQ=="), now);

        doc.AppendChild(ele);
        // One child per item in items order, which is the positional order LoadSavedData relies
        // on.
        foreach (var item in items)
        {
            XmlElement id = doc.CreateElement(StringDecoder.DecodeSave(""));
            ele.AppendChild(item.SaveXml(id));
        }
        doc.Save(url);
        new Toast(StringDecoder.DecodeSave("4q+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void InitOutput()
    {
    }

    /// <summary>
    /// 选择输出项
    /// </summary>
    /// <param name="a"></param>
    private void Func_selectOutput(int a)
    {
        LabelPanel elements = items[20] as LabelPanel;
        // Index 0 hides the axis selector because the mass calculation has no axis; 1 takes the
        // else-if branch and any other index, including 2, takes the final branch. In every case
        // the labels of the length panel are relabelled.
        if (a == 0)
        {
            items[19].SetVisible(false);
            elements.label1.text = StringDecoder.DecodeOutput("");
            elements.titleLb.text = StringDecoder.DecodeOutput("zQ==");
            elements.label2.text = StringDecoder.DecodeOutput("7A==");
        }
        else if (a == 1)
        {
            items[19].SetVisible(true);
            elements.label1.text = StringDecoder.DecodeOutput("");
            elements.titleLb.text = StringDecoder.DecodeOutput("zW8=");
            elements.label2.text = StringDecoder.DecodeOutput("7A==");
        }
        else
        {
            items[19].SetVisible(true);
            elements.label1.text = StringDecoder.DecodeOutput("");
            elements.titleLb.text = StringDecoder.DecodeOutput("4g==");
            elements.label2.text = StringDecoder.DecodeOutput("4m0=");
        }
    }
    /// <summary>
    /// 设置面积单位
    /// </summary>
    /// <param name="a"></param>
    private void Func_setAreaUnit(int a)
    {
        // The setting is stored before Func_setData, because the area conversion reads it when
        // formatting the new value.
        AppSettings.areaUnit = (LengthUnit)a;
        Func_setData();
        items[7].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.DecodeAreaUnit("zrI="));
    }

    /// <summary>
    /// 设置几何参数和截面尺寸并重新计算数值
    /// </summary>
    private void Func_setData()
    {
        double sra = 0;
        double se = 0;
        // The default density comes from the material index and is replaced by the typed value
        // only for index 4; if that text fails to parse, TryParse leaves the density at 0.
        double size7 = SteelWeightCalculator.SteelDensityByGrade(items[3].selectedIndex);     //材料密度
        double.TryParse(items[1].value, out sra);         //长A
        double.TryParse(items[2].value, out se);          //宽B
        if (items[3].selectedIndex == 4)
        {
            double.TryParse(items[4].value, out size7);      //设计密度
        }

        weight = SteelWeightCalculator.PipeWeightPerMeter(sra, se, size7);          //每米重量

        sectionArea = SectionCalculator.getSectionArea(sra, se);  //获得截面积
        // One inertia value is used for both axes, so Ix and Iy, and the radii derived from them,
        // are always equal.
        Ix = Iy = SectionCalculator.TubeInertia(sra, se);

        // The radius of gyration is sqrt(I / A); for example, Ix = 100 and A = 4 give ix = 5.
        // Floating point division means an area of 0 does not throw.
        ix = iy = Math.Sqrt(Ix / sectionArea);
        double lfr = SectionCalculator.TubeSectionModulus(sra, se);

        // The cached values are treated as centimetre-based and converted to the user's selected
        // units only for display.
        items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(sectionArea, LengthUnit.cm), true);  //截面积
        items[8].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(weight, MassUnit.kg), true);  //每米重量
        items[11].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Ix, LengthUnit.cm), true);  //惯性矩
        items[12].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Iy, LengthUnit.cm), true);
        items[13].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ix, LengthUnit.cm), true);   //回转半径
        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(iy, LengthUnit.cm), true);
        // Items 15 and 16 both show the single modulus returned by TubeSectionModulus.
        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(lfr, LengthUnit.cm), true);   //抗弯截面模量
        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(lfr, LengthUnit.cm), true);

    }

    /// <summary>
    /// 检查输入并重新计算
    /// </summary>
    /// <param name="xv">输入内容</param>
    private void Func_checkData(string xv)
    {
        // The typed text argument is ignored; all inputs are reread from the items. The 7.85
        // default only serves the parse check and is not used for the calculation.
        double sra = 0;
        double se = 0;
        double density = 7.85;
        bool OK = true;
        if (!double.TryParse(items[1].value, out sra))
        {
            OK = false;
        }
        if (!double.TryParse(items[2].value, out se))
        {
            OK = false;
        }
        if (items[3].selectedIndex == 4 && !double.TryParse(items[4].value, out density))
        {
            OK = false;
        }
        // A second dimension larger than the first gives an error toast, and this takes priority
        // over the parse warning; in every case Func_setData still recalculates with whatever
        // parsed.
        if (se > sra)
        {
            new Toast(StringDecoder.DecodeInput("4bGg5bqm5b+F6aG75aSn5LqO562J5LqO5a69"), true);
        }
        else if (!OK)
        {
            new Toast(StringDecoder.DecodeInput("4555r+ivt+ehruS/neWHoOS9leWPguaVsOWdh+mdnuOAguW5tuS4lOmihOaDs+WFtuS7luiuvuWkh+WPguaVsOacieaJgOS7o+S/ruenoQ=="), false);
        }
        Func_setData();
    }

    /// <summary>
    /// 设置力学单位
    /// </summary>
    /// <param name="a"></param>
    private void Func_setPropertyUnit(int a)
    {
        AppSettings.propertyUnit = (LengthUnit)a;
        Func_setData();
        // Inertia and modulus labels get a suffix after the length unit, while the radii at 13 and
        // 14 show the bare unit.
        items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodePropertyUnit("lzQ="));
        items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodePropertyUnit("lzQ="));
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodePropertyUnit("C7M="));
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodePropertyUnit("C7M="));
    }

    /// <summary>
    /// 设置质量单位
    /// </summary>
    /// <param name="a"></param>
    private void Func_setMassUnit(int a)
    {
        // Stored before Func_setData so the weight at item 8 is reconverted to the new mass unit.
        AppSettings.massUnit = (MassUnit)a;
        Func_setData();
        items[8].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.DecodeMassUnit("6m0="));
    }
}
