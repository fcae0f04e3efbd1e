/*
 * Drives one calculation screen for a section's properties. Start builds the input items from a
 * layout, fills them from the XML node shared through GameManagerHelper, and wires each settings
 * popup to a handler. Every unit or decimal handler updates AppSettings and then calls
 * Update2DValue, which rereads the node's attributes and converts them into the current display
 * units. UpdateResult runs one of three calculations picked by a dropdown, but only when the
 * registration check returns 'a'; otherwise it sends the user to registration or purchase.
 * SaveFile writes a small XML record of the node, and GoBack hands the node type back before
 * loading another scene.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using DG.Tweening;
using CodeStage.AntiCheat.Storage;

using System.Linq;
// 自定义命名空间后必须先引用之后才能使用命名空间中的类型
using InterfaceClass;
using System.Xml;

/// <summary>
/// Items are addressed by fixed positions from the layout built in Start: 0 holds the name, several
/// positions from 3 to 20 hold converted properties, 22 is the method dropdown, 23 the secondary
/// choice and 24 the numeric input.
/// </summary>
public class GameManager91 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{

    /// <summary>
    /// Assigned once in Start; every other method indexes it, so none of them may run before Start.
    /// </summary>
    InputItem[] items;
    /// <summary>
    /// Index order matches Start's wiring: 0 unit visibility, 1 decimals, 2 size unit, 3 area unit,
    /// 4 property unit, 5 mass unit.
    /// </summary>
    PopContainerItem[] popItems;

    Text resultText_Calc;

    /// <summary>
    /// Used in the layout name, the popup asset path, the save file name and record, and passed to
    /// MainManager on GoBack.
    /// </summary>
    string nodeType;

    public string typeStr { get; set; }
    public string spriteStr { get; set; }

    XmlAttributeCollection nodeAttributes
    {
        get
        {
            return node.Attributes;
        }
    }

    /// <summary>
    /// Proxies a static field, so the node chosen before this scene loaded is the one shown here,
    /// and any change is seen by other screens.
    /// </summary>
    XmlNode node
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
    /// Any non-empty value shows the same fixed toast, then extraInfo is cleared so it appears only
    /// once; an empty value changes nothing.
    /// </summary>
    public void ShowPendingMessage(string value)
    {
        if (value == "")
            return;
        new Toast("已经激活无需重复输入注册码！", false);
        AppSettings.extraInfo = "";
    }

    /// <summary>
    /// The popup index is cast straight to the enum, so the popup's option order must match the
    /// enum's declaration order; the same holds for the other unit handlers.
    /// </summary>
    void Get_massUnit(int index)
    {
        AppSettings.massUnit = (Algorithm.MassUnit)index;
        Update2DValue();
        new Toast("质量单位修改成功", false);
    }

    void Get_areaUnit(int index)
    {
        AppSettings.areaUnit = (Algorithm.LengthUnit)index;
        Update2DValue();
        new Toast("截面积单位修改成功", false);
    }

    void Get_sizeUnit(int index)
    {
        AppSettings.sizeUnit = (Algorithm.LengthUnit)index;
        Update2DValue();
        new Toast(StringDecoder.dms("zI+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    void Get_propertyUnit(int index)
    {
        AppSettings.propertyUnit = (Algorithm.LengthUnit)index;
        Update2DValue();
        new Toast(StringDecoder.dmu(""), false);
    }

    /// <summary>
    /// Rebuilds every displayed property from the node rather than converting the shown text, so
    /// repeated unit changes never add rounding error.
    /// </summary>
    void Update2DValue()
    {
        // Each attribute is stored in a fixed base unit given by the second argument (mm, cm or
        // kg) and converted to the unit chosen in AppSettings; double.Parse uses the current
        // culture and throws if an attribute is missing or not numeric.
        items[3].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dmz("TQ==")].Value), Algorithm.LengthUnit.mm), true);
        items[4].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dmz("Rw==")].Value), Algorithm.LengthUnit.mm), true);
        items[5].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dmz("Ww==")].Value), Algorithm.LengthUnit.mm), true);
        items[7].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(double.Parse(nodeAttributes[StringDecoder.dmz("bg==")].Value), Algorithm.LengthUnit.cm), true);
        items[12].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.dmz("Znk=")].Value), Algorithm.LengthUnit.cm), true);
        items[13].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.dmz("Zno=")].Value), Algorithm.LengthUnit.cm), true);
        items[14].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.dmz("Rnk=")].Value), Algorithm.LengthUnit.cm), true);
        items[15].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.dmz("Rno=")].Value), Algorithm.LengthUnit.cm), true);
        items[16].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.dmz("eHkx")].Value), Algorithm.LengthUnit.cm), true);
        items[17].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.dmz("eHky")].Value), Algorithm.LengthUnit.cm), true);
        items[18].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.dmz("eHo=")].Value), Algorithm.LengthUnit.cm), true);
        items[19].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.dmz("SjE=")].Value), Algorithm.LengthUnit.cm), true);
        items[20].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.dmz("SjI=")].Value), Algorithm.LengthUnit.cm), true);
        items[9].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.dmz("Qg==")].Value), Algorithm.MassUnit.kg), true);

        // Unit labels are refreshed after the values, so both reflect the unit strings
        // UnitConversion now reports.
        for (int i = 3; i <= 5; i++)
        {
            items[i].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        }
        items[7].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr + StringDecoder.dmz("7bI="));
        items[9].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.dmz("AG0="));
        items[12].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dmz("cTQ="));
        items[13].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dmz("cTQ="));
        items[16].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dmz("cTQ="));
        items[14].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[15].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[19].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[20].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[16].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dmz("7bM="));
        items[17].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dmz("7bM="));
        items[18].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dmz("7bM="));
    }

    /// <summary>
    /// Fills the name from the given node, fits the labels that get suffixes, then fills the
    /// numeric fields through Update2DValue.
    /// </summary>
    void initItemProperty(XmlNode nodeParam)
    {
        XmlAttributeCollection atts = nodeParam.Attributes;

        items[0].value = atts[StringDecoder.dmy("")].Value;

        // Runs once, before the first fill, on the items whose unit labels carry an extra suffix
        // in Update2DValue.
        items[9].FitUnitText();
        items[12].FitUnitText();
        items[13].FitUnitText();
        items[16].FitUnitText();
        items[17].FitUnitText();
        items[18].FitUnitText();
        Update2DValue();
    }

    /// <summary>
    /// Non-numeric input is ignored silently. A number from 0 to 10 is stored and redisplayed; for
    /// example "12" shows an error toast and resets popup 1 to the current setting.
    /// </summary>
    void SetDecimal(string input)
    {
        int i = 0;
        if (int.TryParse(input, out i))
        {
            if (i >= 0 && i <= 10)
            {
                AppSettings.Decimal = i;
                Update2DValue();
                new Toast("小数位数修改成功，目前显示" + AppSettings.Decimal + "位小数", false);
            }
            else
            {
                new Toast("小数位数修改失败，请输入0-10之间的数", true);
                popItems[1].setElement(AppSettings.Decimal.ToString());
            }
        }
    }

    /// <summary>
    /// Writes one root element holding the name, node type, type and sprite strings, timestamp and
    /// NodeIndex, then confirms with a toast.
    /// </summary>
    public void SaveFile(string value)
    {
        XmlDocument doc = new XmlDocument();
        // ToFileTime counts 100-nanosecond intervals since 1601 UTC, so saves at different moments
        // get different file names, and the same value goes into the record.
        string time = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecoder.dmw("") + nodeType + StringDecoder.dmw("IQ==") + time + StringDecoder.dmw("");
        XmlElement element = doc.CreateElement(StringDecoder.dmw("XGF2ZUZpbGU="));
        element.SetAttribute(StringDecoder.dmw(""), items[0].value);
        element.SetAttribute(StringDecoder.dmw("W3lwZQ=="), nodeType);
        element.SetAttribute(StringDecoder.dmw("W3lwZVN0cg=="), typeStr);
        element.SetAttribute(StringDecoder.dmw("XHByaXRlU3Ry"), spriteStr);
        element.SetAttribute(StringDecoder.dmw("S2F0ZQ=="), time);
        element.SetAttribute(StringDecoder.dmw("QW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(element);
        doc.Save(path);
        new Toast(StringDecoder.dmw("56+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    /// <summary>
    /// Reads the input from item 24 and the method from item 22; methods 1 and 2 also use item 23
    /// to choose between two node attributes.
    /// </summary>
    public void UpdateResult()
    {
        if (getAuthority_State() == 'a')
        {
            string result = "";
            double input1 = 0;
            // Empty or non-numeric input leaves input1 at 0 instead of throwing.
            double.TryParse(items[24].value, out input1);
            int method = items[22].selectedIndex;
            switch (method)
            {
                case 0:
                    result = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(input1, double.Parse(nodeAttributes[StringDecoder.dmp("MQ==")].Value));
                    break;
                case 1:
                    // selectedIndex is shifted by one, so the first option gives 1 and uses one
                    // attribute, and any other option uses the other.
                    int Yuan1 = items[23].selectedIndex + 1;
                    if (Yuan1 == 1)
                    {
                        result = Algorithm.SectionCalculator.Slenderness(Yuan1, input1, double.Parse(nodeAttributes[StringDecoder.dmp("NXo=")].Value));
                    }
                    else
                    {
                        result = Algorithm.SectionCalculator.Slenderness(Yuan1, input1, double.Parse(nodeAttributes[StringDecoder.dmp("NXk=")].Value));
                    }
                    break;
                case 2:
                    int Yuan2 = items[23].selectedIndex + 1;
                    if (Yuan2 == 1)
                    {
                        result = Algorithm.SectionCalculator.EulerCriticalStress(Yuan2, double.Parse(nodeAttributes[StringDecoder.dmp("FXo=")].Value), double.Parse(nodeAttributes[StringDecoder.dmp("HQ==")].Value), input1);
                    }
                    else
                    {
                        result = Algorithm.SectionCalculator.EulerCriticalStress(Yuan2, double.Parse(nodeAttributes[StringDecoder.dmp("FXk=")].Value), double.Parse(nodeAttributes[StringDecoder.dmp("HQ==")].Value), input1);
                    }
                    break;
            }

            // Clearing first makes DOText animate the result in over one second from an empty
            // label.
            resultText_Calc.text = "";
            resultText_Calc.DOText(result.ToString(), 1);
        }
        else
        {
            // Senior accounts get a dialog whose first button opens the contact page; other users
            // get the purchase container.
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog confirmInfoInfo = new ConfirmDialog(true);
                confirmInfoInfo.SetTitleAndContent("您已签退了试算账号，欲进行普通计算需要先注册。<size=18><color=red>插入绿色密钥加密狗并注册或者成功注册后</color></size>", "是否立即登录？");
                confirmInfoInfo.Show();
                confirmInfoInfo.SetButton1Action(() =>
                {
                    MainManager.mainManager.OpenContactPage();
                });
                return;
            }

            // Needs an object with exactly this name carrying a MusicManager in the loaded scene.
            GameObject.Find("Main Camera (1)").GetComponent<MusicManager>().ReopenPurchaseContainer();
        }
    }

    /// <summary>
    /// Returns 'a' only when a stored key exists, characters 2 to 7 of the registration code equal
    /// six characters built from the device identifier and stored prefs, and the validator also
    /// accepts the code.
    /// </summary>
    char getAuthority_State()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.dmo("")))
            {
                string code = AppSettings.registrationCode;
                // A code shorter than 8 characters makes Substring throw; the catch below turns
                // that, like any other exception, into 'c'.
                string codePart = code.Substring(2, 6);
                string[] parts = new string[6];
                parts[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                parts[1] = ObscuredPrefs.GetString(StringDecoder.dmo(""), "")[3].ToString();
                parts[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                parts[3] = ObscuredPrefs.GetInt(StringDecoder.dmo(""), 0).ToString().Substring(0, 1);
                parts[4] = ObscuredPrefs.GetInt(StringDecoder.dmo(""), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.dmo(""), 0).ToString().Length - 1, 1);
                parts[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (codePart == string.Concat(parts) && ImageAdapt.RegistrationValidator.cce(StringDecoder.dmo(""), code, ObscuredPrefs.GetString(StringDecoder.dmo(""), "")))
                {
                    return 'a';
                }
            }
        }
        catch (Exception)
        {
        }
        // Reached on a missing key, a mismatch or any exception, so the caller treats all of them
        // as unregistered.
        return 'c';
    }

    /// <summary>
    /// Clears only the numeric input and the result label; node-derived fields stay.
    /// </summary>
    public void ClearInputs()
    {
        items[24].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText_Calc.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    /// <summary>
    /// Stores the choice first so later screens read it, then applies it to every item.
    /// </summary>
    void IsShow(bool isShow)
    {
        AppSettings.isShowUnit = isShow;
        foreach (InputItem data in items)
        {
            data.SetUnitVisible(isShow);
        }
        new Toast("切换单位显示成功", false);
    }

    /// <summary>
    /// Mirrors UpdateResult's switch: method 0 hides item 23 because that calculation ignores it,
    /// and methods 1 and 2 show it and relabel the input field.
    /// </summary>
    void showListSelectedValue(int index)
    {
        LabelPanel pv = items[24] as LabelPanel;
        if (index == 0)
        {
            items[23].SetVisible(false);
            pv.label1.text = StringDecoder.dmn("LJW/5bqm");
            pv.titleLb.text = StringDecoder.dmn("iQ==");
            pv.label2.text = StringDecoder.dmn("qA==");
        }
        else if (index == 1)
        {
            items[23].SetVisible(true);
            pv.label1.text = "";
            pv.titleLb.text = StringDecoder.dmn("iW8=");
            pv.label2.text = StringDecoder.dmn("qA==");
        }
        else
        {
            items[23].SetVisible(true);
            pv.label1.text = "";
            pv.titleLb.text = StringDecoder.dmn("pg==");
            pv.label2.text = StringDecoder.dmn("pm0=");
        }
    }

    /// <summary>
    /// nodeID must be set before LoadScene so the next scene knows which node type this screen
    /// showed.
    /// </summary>
    public void GoBack()
    {
        MainManager.nodeID = nodeType;
        SceneManager.LoadScene(StringDecoder.dmm(""));
    }

    public void InitOutput()
    {
    }

    /// <summary>
    /// Order matters: nodeType is set before it names the layout and popup asset, and items exist
    /// before initItemProperty and the item calls below use them.
    /// </summary>
    void Start()
    {
        Umeng.Analytics.Event(StringDecoder.dml("lDE="));
        nodeType = StringDecoder.dml("lDE=");

        var unitsContainer = GameObject.Find("Canvas").transform;
        //计算结果标签
        resultText_Calc = unitsContainer.Find("Output1").GetComponent<UnityEngine.UI.Text>();
        // Runs before the layout is built, which is fine because it touches only AppSettings and a
        // toast.
        ShowPendingMessage(AppSettings.extraInfo);
        items = HelpLayoutBuilder.BuildHelpLayout("551Beam" + nodeType, this);
        // Reads the shared node that was set before this scene loaded.
        initItemProperty(GameManagerHelper.node);


        items[19].SetTitle("");
        items[20].SetTitle("");
        items[22].AddDropdownListener(showListSelectedValue);
        // Hidden to match showListSelectedValue's index-0 state, since that method runs only when
        // the dropdown changes.
        items[23].SetVisible(false);
        // Each popup is seeded with the current setting before its listener is attached.
        popItems = PopFactory.LoadPopItemsFromAsset("Set/" + nodeType);
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(IsShow);
        popItems[1].setElement(AppSettings.Decimal.ToString());
        popItems[1].addEventListener(SetDecimal);
        popItems[2].setElement((int)AppSettings.sizeUnit);
        popItems[2].addEventListener(Get_sizeUnit);
        popItems[3].setElement((int)AppSettings.areaUnit);
        popItems[3].addEventListener(Get_areaUnit);
        popItems[4].setElement((int)AppSettings.propertyUnit);
        popItems[4].addEventListener(Get_propertyUnit);
        popItems[5].setElement((int)AppSettings.massUnit);
        popItems[5].addEventListener(Get_massUnit);
    }
}
