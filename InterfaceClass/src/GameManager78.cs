/*
 * Drives a section-property screen for the XML node held in GameManagerHelper. Start builds the
 * input items and settings popups, then attrInit reads the node once, computes two radii of
 * gyration and calls change to format every displayed value in the current units. Each unit or
 * decimal setter stores the new AppSettings value and calls change again. UpdateResult runs a
 * registration check and, only when it returns 10, computes one of three results chosen by
 * dropdown item 25 and animates the result into the popup label. SaveFile writes a small XML
 * record to persistent storage, and Start must run before any other method because it fills items.
 */
using System;
using System.Xml;
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager78 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{

    /// <summary>
    /// Returns 10 only when a registration code is stored and passes two checks, and -10 otherwise.
    /// Six characters of the code, taken from index 2 (for "AB123456" that is "123456"), must equal
    /// a string built from device and preference values, and RegistrationValidator.cce must also
    /// accept the code.
    /// </summary>
    private int readUserInfoV2()
    {
        try
        {
            if (ObscuredPrefs.HasKey("registrationCode"))
            {
                string code = AppSettings.registrationCode;

                string codeIndex = code.Substring(2, 6);

                // Six single characters are joined in this order: the lowercase device id at index
                // 8, the stored generalCode string at index 3, the uppercase device id at index 3,
                // the first digit of the stored generalCode int, the last digit of another stored
                // int, and the lowercase device id at index 0. A stored string that is too short
                // throws and ends in the catch.
                string fix = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) +
                ObscuredPrefs.GetString(generalCode, "")[3] +
                SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) +
                ObscuredPrefs.GetInt(generalCode, 0).ToString().Substring(0, 1) +
                ObscuredPrefs.GetInt(StringDecoder.ddv("WW9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.ddv("WW9udGg="), 0).ToString().Length - 1, 1) +
                SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);

                if (codeIndex == fix && RegistrationValidator.cce(generalCode, code, ObscuredPrefs.GetString(timingTime, "")))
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
        catch (System.Exception)
        {
            return -10;

        }

    }

    /// <summary>
    /// Forwards to a static field, so the node selected on another screen is the one read here;
    /// attrInit and change fail if it is null or lacks an attribute.
    /// </summary>
    private XmlNode node { get { return GameManagerHelper.node; } set { GameManagerHelper.node = value; } }

    private XmlAttributeCollection nodeAttributes { get { return node.Attributes; } }

    /// <summary>
    /// Must run before change, because items 17 and 21 show threshold and ratio, which are computed
    /// here. A missing attribute makes the indexer return null and the .Value access throw.
    /// </summary>
    private void attrInit(XmlNode type)
    {
        XmlAttributeCollection attrs = type.Attributes;
        items[0].value = attrs[StringDecoder.def("3XlwZQ==")].Value;
        double area = double.Parse(attrs[StringDecoder.def("5A==")].Value);
        double sectionBW = double.Parse(attrs[StringDecoder.def("wHg=")].Value);
        threshold = SectionCalculator.RadiusOfGyration(sectionBW, double.Parse(attrs[StringDecoder.def("yA==")].Value));


        double sectionBT = double.Parse(attrs[StringDecoder.def("wHk=")].Value);
        ratio = SectionCalculator.RadiusOfGyration(sectionBT, double.Parse(attrs[StringDecoder.def("yA==")].Value));
        // Fits the unit text of these items once, before change fills their values.
        items[13].FitUnitText();
        items[16].FitUnitText();
        items[18].FitUnitText();
        items[19].FitUnitText();
        items[20].FitUnitText();
        items[22].FitUnitText();

        change();
    }

    /// <summary>
    /// Rebuilds every displayed property from the node's raw attributes each time it runs. Sizes
    /// are read as mm, areas and properties as cm, and mass as kg, then converted to the currently
    /// selected unit and formatted. No converted value is cached, so calling it repeatedly after
    /// unit changes never compounds conversions.
    /// </summary>
    private void change()
    {
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.deg("rjE=")].Value), LengthUnit.mm), true);
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.deg("rjI=")].Value), LengthUnit.mm), true);
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.deg("rjM=")].Value), LengthUnit.mm), true);
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.deg("pDE=")].Value), LengthUnit.mm), true);
        items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.deg("pDI=")].Value), LengthUnit.mm), true);
        items[8].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.deg("pDM=")].Value), LengthUnit.mm), true);
        items[9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.deg("qw==")].Value), LengthUnit.mm), true);
        // Items 3 to 9 inclusive are the seven size fields and share one unit label.
        for (int i = 3; i <= 9; i++)
        {

            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
        }

        items[11].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(double.Parse(nodeAttributes[StringDecoder.deg("pw==")].Value), LengthUnit.cm), true);
        items[11].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.deg("JLI="));

        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.deg("r3g=")].Value), LengthUnit.cm), true);
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.deg("uDQ="));

        // Items 17 and 21 show the values computed in attrInit instead of a node attribute.
        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(threshold, LengthUnit.cm), true);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr);

        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.deg("sXgx")].Value), LengthUnit.cm), true);
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.deg("JLM="));
        items[19].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.deg("sXgy")].Value), LengthUnit.cm), true);
        items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.deg("JLM="));
        items[20].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.deg("r3k=")].Value), LengthUnit.cm), true);
        items[20].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.deg("uDQ="));

        items[21].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ratio, LengthUnit.cm), true);
        items[21].SetUnitText(UnitConversion.SectionPropertyUnitStr);

        items[22].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.deg("sXk=")].Value), LengthUnit.cm), true);
        items[22].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.deg("JLM="));
        items[23].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.deg("tXg=")].Value), LengthUnit.cm), true);
        items[23].SetUnitText(UnitConversion.SectionPropertyUnitStr);

        items[13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.deg("iw==")].Value), MassUnit.kg), true);
        items[13].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.deg("yW0="));
    }

    /// <summary>
    /// Filled in Start from the layout; the code depends on fixed indexes, with 25 the calculation
    /// dropdown, 26 the secondary selector and 27 the numeric input.
    /// </summary>
    private InputItem[] items;

    /// <summary>
    /// Preference keys shared with GameManager and used by the registration check.
    /// </summary>
    const string generalCode = GameManager.generalCode;
    const string timingTime = GameManager.timingTime;

    PopContainerItem[] popContainerItems;

    Text value;

    string nodeID = default;

    string typeText = default;

    string spriteName = default;

    /// <summary>
    /// Both are set in attrInit; change displays them and UpdateResult case 1 passes one of them to
    /// Slenderness.
    /// </summary>
    private double threshold;
    private double ratio;

    public string typeStr { get { return typeText; } set { typeText = value; } }
    public string spriteStr { get { return spriteName; } set { spriteName = value; } }

    /// <summary>
    /// The steps are ordered: items must exist before attrInit fills them, and attrInit must run
    /// before any item is configured further.
    /// </summary>
    private void Start()
    {
        Umeng.Analytics.Event(StringDecoder.dds("E+Wei+mSog=="));

        nodeID = StringDecoder.dds("cTg=");
        Transform popupWindow = GameObject.Find("PopupWindows").transform;
        value = popupWindow.Find("value").GetComponent<Text>();
        ShowPendingMessage(AppSettings.extraInfo);
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dds("Hm1scy8=") + nodeID, this);
        attrInit(node);

        items[18].SetTitle(StringDecoder.dds(""));
        items[19].SetTitle(StringDecoder.dds(""));

        // Item 26 starts hidden to match dropdown selection 0, which does not use it.
        items[25].AddDropdownListener(getSpinner);
        items[26].SetVisible(false);

        // Each popup is first set to the current AppSettings value and then given the handler that
        // updates that setting.
        popContainerItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.dds("Hm1scy8=") + nodeID);

        popContainerItems[0].setElement(AppSettings.isShowUnit);
        popContainerItems[0].addEventListener(setIsShowUnit);

        popContainerItems[1].setElement(AppSettings.Decimal + "");
        popContainerItems[1].addEventListener(setDecimal);

        popContainerItems[2].setElement((int)AppSettings.sizeUnit);
        popContainerItems[2].addEventListener(setSizeUnit);

        popContainerItems[3].setElement((int)AppSettings.areaUnit);
        popContainerItems[3].addEventListener(setAreaUnit);

        popContainerItems[4].setElement((int)AppSettings.propertyUnit);
        popContainerItems[4].addEventListener(setPropertyUnit);

        popContainerItems[5].setElement((int)AppSettings.massUnit);
        popContainerItems[5].addEventListener(setMassUnit);
    }

    public void UpdateResult()
    {
        // A failed check returns before any calculation. Senior accounts get a contact dialog, and
        // other accounts get the purchase container.
        if (readUserInfoV2() != 10)
        {

            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog rcodeCtrl = new ConfirmDialog(true);
                rcodeCtrl.SetTitleAndContent(Language.AccountPwd, Language.as_hode);
                rcodeCtrl.Show();
                rcodeCtrl.SetButton1Action(() => { MainManager.mainManager.OpenContactPage(); });
            }
            else
            {

                GameObject.Find("fadeManager").GetComponent<MusicManager>().ReopenPurchaseContainer();
            }

            return;
        }
        string divide = "";

        double value = 0;

        // An unparsable input leaves value at 0 instead of throwing.
        double.TryParse(items[27].value, out value);

        int selectIndex = items[25].selectedIndex;

        switch (selectIndex)
        {
            case 0:
                divide = SteelWeightCalculator.DescribeSteelPlateMass(value, double.Parse(nodeAttributes[StringDecoder.ddw("pQ==")].Value));

                break;
            case 1:


                // The selector index is shifted to be 1-based, so selection 0 gives 1 and uses
                // threshold, while any other selection uses ratio.
                int index1 = items[26].selectedIndex + 1;
                if (index1 == 1)
                {
                    divide = SectionCalculator.Slenderness(index1, value, threshold);
                }
                else
                {
                    divide = SectionCalculator.Slenderness(index1, value, ratio);
                }

                break;
            case 2:


                int index2 = items[26].selectedIndex + 1;

                // As in case 1, index 1 selects one attribute and every other index selects the
                // other, each paired with the same shared attribute and the input value.
                if (index2 == 1)
                {

                    divide = SectionCalculator.EulerCriticalStress(index2, double.Parse(nodeAttributes[StringDecoder.ddw("gXg=")].Value),
                                              double.Parse(nodeAttributes[StringDecoder.ddw("iQ==")].Value), value);

                }
                else
                {
                    divide = SectionCalculator.EulerCriticalStress(index2, double.Parse(nodeAttributes[StringDecoder.ddw("gXk=")].Value),
                                               double.Parse(nodeAttributes[StringDecoder.ddw("iQ==")].Value), value);
                }

                break;
            default:
                break;
        }

        // Clearing first makes DOText animate the new result in over one second instead of
        // blending it with the old text.
        this.value.text = "";


        this.value.DOText(divide + "", 1.0f);
    }

    /// <summary>
    /// Fades out and clears both the input of item 27 and the result label.
    /// </summary>
    public void ClearInputs()
    {

        items[27].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        value.GetComponent<LabelCtrl>().FadeAndClearLabel();

    }

    public void InitOutput()
    {
    }

    /// <summary>
    /// An empty hint does nothing. Otherwise a toast is shown and extraInfo is cleared, so a
    /// pending message appears only once.
    /// </summary>
    public void ShowPendingMessage(string hintStr)
    {
        if (hintStr == "")
        {
            return;
        }
        new Toast(StringDecoder.dee(""), false);
        AppSettings.extraInfo = "";
    }

    /// <summary>
    /// Shows the secondary selector for every selection except 0 and relabels input item 27 to
    /// match the chosen calculation; values of 2 and above all take the last branch.
    /// </summary>
    private void getSpinner(int value)
    {
        LabelPanel sx = items[27] as LabelPanel;
        if (value == 0)
        {
            items[26].SetVisible(false);
            sx.label1.text = StringDecoder.ddu("");
            sx.titleLb.text = StringDecoder.ddu("Yw==");
            sx.label2.text = StringDecoder.ddu("Qg==");

        }
        else if (value == 1)
        {
            items[26].SetVisible(true);
            sx.label1.text = StringDecoder.ddu("");
            sx.titleLb.text = StringDecoder.ddu("Y28=");
            sx.label2.text = StringDecoder.ddu("Qg==");

        }
        else
        {
            items[26].SetVisible(true);
            sx.label1.text = StringDecoder.ddu("");
            sx.titleLb.text = StringDecoder.ddu("TA==");
            sx.label2.text = StringDecoder.ddu("TG0=");
        }
    }

    private void setIsShowUnit(bool isShowUnit)
    {
        AppSettings.isShowUnit = isShowUnit;
        foreach (InputItem item in items)
        {
            item.SetUnitVisible(isShowUnit);
        }
        new Toast(Language.display_unit_switch, false);
    }

    /// <summary>
    /// Accepts 0 to 10 inclusive. Input such as "12" shows a range toast and resets the popup to
    /// the stored value, while non-numeric input is ignored silently.
    /// </summary>
    private void setDecimal(string value)
    {
        int v = 0;

        if (int.TryParse(value, out v))
        {
            if (v >= 0 && v <= 10)
            {
                AppSettings.Decimal = v;

                change();
                new Toast(Language.Decimal_places_set_to + AppSettings.Decimal + Language.plach, false);
            }
            else
            {
                new Toast(Language.Decimal_places_range, true);
                popContainerItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    /// <summary>
    /// The int from the popup is cast straight to the enum, and change re-renders every value in
    /// the new unit.
    /// </summary>
    private void setSizeUnit(int sizeUnit)
    {
        AppSettings.sizeUnit = (LengthUnit)sizeUnit;
        change();
        new Toast(StringDecoder.ddz("hY+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    /// <summary>
    /// Stores the new area unit and re-renders; the parameter name is shared with the size setter.
    /// </summary>
    private void setAreaUnit(int sizeUnit)
    {
        AppSettings.areaUnit = (LengthUnit)sizeUnit;
        change();
        new Toast(Language.Section_unit_conversion, false);
    }

    /// <summary>
    /// Stores the new property unit, which change applies to items 16 to 23.
    /// </summary>
    private void setPropertyUnit(int sizeUnit)
    {
        AppSettings.propertyUnit = (LengthUnit)sizeUnit;
        change();
        new Toast(Language.System_unit_conversion, false);
    }

    /// <summary>
    /// Stores the new mass unit, which change applies to item 13.
    /// </summary>
    private void setMassUnit(int massUnit)
    {
        AppSettings.massUnit = (MassUnit)massUnit;
        change();
        new Toast(StringDecoder.dec("5o+C5pWw6K6+572u5oiQ5Yqf"), false);
    }

    /// <summary>
    /// Records this screen's nodeID in MainManager before leaving for the main scene.
    /// </summary>
    public void GoBack()
    {
        MainManager.nodeID = nodeID;
        SceneManager.LoadScene("MainEntrance");
    }

    /// <summary>
    /// Writes a single root element with no children to a file under persistentDataPath. The name
    /// combines nodeID, a separator and a timestamp from DateTime.Now.ToFileTime. The same
    /// timestamp is stored as an attribute, along with the title from item 0, the type and sprite
    /// strings, and GameManagerHelper.NodeIndex. Save overwrites any file already at that path.
    /// </summary>
    public void SaveFile(string emsg)
    {
        XmlDocument docum = new XmlDocument();
        string fileName = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + "/" + nodeID + StringDecoder.ded("EQ==") + fileName + ".xml";


        XmlElement element = docum.CreateElement(StringDecoder.ded("bGF2ZUZpbGU="));
        element.SetAttribute("name", StringDecoder.ded("auWei+mSog==") + items[0].value);
        element.SetAttribute(StringDecoder.ded("a3lwZQ=="), nodeID);
        element.SetAttribute(StringDecoder.ded("a3lwZVN0cg=="), typeText);
        element.SetAttribute(StringDecoder.ded("bHByaXRlU3Ry"), spriteName);
        element.SetAttribute(StringDecoder.ded("e2F0ZQ=="), fileName);
        element.SetAttribute(StringDecoder.ded("cW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        docum.AppendChild(element);
        docum.Save(path);

        new Toast(StringDecoder.ded("16+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }
}
