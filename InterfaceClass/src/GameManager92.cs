/*
 * Drives one section-detail screen. In Start it builds the input rows and settings popups from
 * assets keyed by a fixed series id, fills the rows from attributes of the shared XmlNode held in
 * GameManagerHelper, and wires the unit, decimal and unit-visibility popups to setters that write
 * AppSettings and re-render values through UpdateItems. Calculations read the entered value in row
 * 25 and the choices in rows 23 and 24, run one of the Algorithm calculators on node attributes,
 * and type the result into a label, but only after GetRegStatus confirms the registration stored
 * in ObscuredPrefs. Rows are addressed by fixed indices, so the layout asset and this code must
 * keep the same order.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;
using CodeStage.AntiCheat.Storage;
using System.Text;

public class GameManager92 : MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView
{
    /// <summary>
    /// Rows produced by HelpLayoutBuilder in Start; every other method indexes them by position (3
    /// to 21 show node values, 23 picks the calculation, 24 the axis or mode, 25 holds the entered
    /// value), so nothing may use them before Start.
    /// </summary>
    InterfaceClass.InputItem[] items;

    /// <summary>
    /// Settings popups loaded from the same asset path as the rows; slots 0 to 5 are wired in Start
    /// to unit visibility, decimals, size, area, property and mass units.
    /// </summary>
    InterfaceClass.PopContainerItem[] popContainerItems;

    /// <summary>
    /// 所在系列名称
    /// </summary>
    string fromIdStr;

    /// <summary>
    /// 型材代码
    /// </summary>
    string typeName;

    /// <summary>
    /// 精灵图
    /// </summary>
    string spriteName;


    /// <summary>
    /// Result label under the scene object looked up in Start; calculations animate into it and
    /// ClearInputs fades it.
    /// </summary>
    Text text;

    /// <summary>
    /// Forwards to the static GameManagerHelper.node, so the selected section is shared state set
    /// outside this class; InitItems reads it in Start and UpdateItems and the calculations read it
    /// later, so it must hold a node with the expected attributes by then.
    /// </summary>
    XmlNode node
    {
        get { return GameManagerHelper.node; }
        set { GameManagerHelper.node = value; }
    }

    /// <summary>
    /// Order matters: items must exist before InitItems and the SetTitle calls index them. The same
    /// decoded id is sent as an analytics event and kept in fromIdStr, which also forms the asset
    /// path for both the rows and the popups.
    /// </summary>
    private void Start()
    {
        Umeng.Analytics.Event(StringDecoder.dna("3TI="));

        fromIdStr = StringDecoder.dna("3TI=");


        Transform obj1 = GameObject.Find(GameManagerData.obj1audio105).transform;
        text = obj1.Find(GameManagerData.text106).GetComponent<Text>();

        // Shows any pending extraInfo message; OnCodeChanged clears it, so the next load shows
        // nothing.
        OnCodeChanged(AppSettings.extraInfo);

        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dna("vG1scy8=") + fromIdStr, this);

        InitItems(GameManagerHelper.node);


        items[4].SetTitle(GameManagerData.bvc1);
        items[5].SetTitle(GameManagerData.bvc2);

        items[20].SetTitle(GameManagerData.bvc3);
        items[21].SetTitle(GameManagerData.bvc4);

        // 计算类型
        items[23].AddDropdownListener(OnCalcTypeChanged);
        // Hidden to match the state OnCalcTypeChanged sets for calculation type 0.
        items[24].SetVisible(false);

        popContainerItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.dna("vG1scy8=") + fromIdStr);


        // Each popup first shows the current AppSettings value, then gets the setter that stores
        // changes; the decimal popup takes text, so the int is turned into a string.
        popContainerItems[0].setElement(AppSettings.isShowUnit);
        popContainerItems[0].addEventListener(SetIsShowUnit);

        popContainerItems[1].setElement(AppSettings.Decimal + "");
        popContainerItems[1].addEventListener(SetDecimal);


        popContainerItems[2].setElement((int)AppSettings.sizeUnit);
        popContainerItems[2].addEventListener(SetSizeUnit);

        popContainerItems[3].setElement((int)AppSettings.areaUnit);
        popContainerItems[3].addEventListener(SetAreaUnit);

        popContainerItems[4].setElement((int)AppSettings.propertyUnit);
        popContainerItems[4].addEventListener(SetPropertyUnit);


        popContainerItems[5].setElement((int)AppSettings.massUnit);
        popContainerItems[5].addEventListener(SetMassUnit);
    }

    /// <summary>
    /// The popup index is cast straight to a LengthUnit, so popup order must match that enum's
    /// order; UpdateItems then reconverts every displayed value into the new unit.
    /// </summary>
    void SetAreaUnit(int a)
    {
        AppSettings.areaUnit = (Algorithm.LengthUnit)a;
        UpdateItems();
        new InterfaceClass.Toast(GameManagerData.str9, false);
    }

    /// <summary>
    /// Same pattern as SetAreaUnit, for the size unit used by rows 3 to 6.
    /// </summary>
    private void SetSizeUnit(int a)
    {
        AppSettings.sizeUnit = (Algorithm.LengthUnit)a;
        UpdateItems();
        new InterfaceClass.Toast(StringDecoder.dnh("v4+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    /// <summary>
    /// Same pattern, for the property unit used by rows 13 to 21; it is also stored as a
    /// LengthUnit.
    /// </summary>
    private void SetPropertyUnit(int a)
    {
        AppSettings.propertyUnit = (Algorithm.LengthUnit)a;
        UpdateItems();
        new InterfaceClass.Toast(GameManagerData.str11, false);
    }

    /// <summary>
    /// Only toggles unit labels on every row; values are not reconverted, so no UpdateItems call is
    /// needed.
    /// </summary>
    private void SetIsShowUnit(bool a)
    {
        AppSettings.isShowUnit = a;
        foreach (var item in items)
        {
            item.SetUnitVisible(a);
        }
        new InterfaceClass.Toast(GameManagerData.str68, false);
    }

    /// <summary>
    /// Accepts whole numbers from 0 to 10 inclusive. For input "12" the range check fails, an error
    /// toast shows and the popup is reset to the stored value, e.g. "3"; for non-numeric text
    /// TryParse fails and neither the setting nor the popup changes.
    /// </summary>
    private void SetDecimal(string a)
    {
        int value = 0;
        if (int.TryParse(a, out value))
        {
            if (0 <= value && value <= 10)
            {
                AppSettings.Decimal = value;
                UpdateItems();
                new InterfaceClass.Toast(GameManagerData.fw87 + AppSettings.Decimal + GameManagerData.fw89, false);
            }
            else
            {
                new InterfaceClass.Toast(GameManagerData.fw90, true);
                popContainerItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    /// <summary>
    /// Casts to MassUnit rather than LengthUnit, so this popup's order must follow MassUnit; only
    /// row 10 uses it.
    /// </summary>
    private void SetMassUnit(int a)
    {
        AppSettings.massUnit = (Algorithm.MassUnit)a;
        UpdateItems();
        new InterfaceClass.Toast(GameManagerData.str10, false);
    }

    /// <summary>
    /// Gated on GetRegStatus returning 'a'. Otherwise a senior account gets a dialog whose button
    /// opens the contact page, and other accounts get the purchase container reopened through the
    /// MusicManager found in the scene.
    /// </summary>
    public void UpdateResult()
    {
        if (GetRegStatus() != 'a')
        {
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.ConfirmDialog viewButtonClick1 = new InterfaceClass.ConfirmDialog(true);
                viewButtonClick1.SetTitleAndContent(GameManagerData.viewButtonClick1success, GameManagerData.viewButtonClick1message);
                viewButtonClick1.Show();
                viewButtonClick1.SetButton1Action(() =>
                {
                    MainManager.mainManager.OpenContactPage();
                });
            }
            else
            {
                GameObject.Find(GameManagerData.ConfigAudio84).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
        else
        {
            // Unparsable or empty input leaves input at 0, since TryParse writes 0 on failure. Row
            // 23 picks the calculator: 0 calls DescribeSteelPlateMass with one node attribute, 1
            // Slenderness and 2 EulerCriticalStress. For 1 and 2, row 24's index plus one gives 1
            // or 2, which is passed on and also selects which of two attributes is read; any other
            // row 23 index leaves result empty.
            string result = "";
            double input = 0;
            double.TryParse(items[25].value, out input);
            var calcType = items[23].selectedIndex;
            switch (calcType)
            {
                case 0: result = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(input, double.Parse(nodeAttributes[StringDecoder.dne("9g==")].Value)); break;
                case 1:
                    int mode = items[24].selectedIndex + 1;
                    if (mode == 1) { result = Algorithm.SectionCalculator.Slenderness(mode, input, double.Parse(nodeAttributes[StringDecoder.dne("8no=")].Value)); } else { result = Algorithm.SectionCalculator.Slenderness(mode, input, double.Parse(nodeAttributes[StringDecoder.dne("8nk=")].Value)); } break;
                case 2: int axis = items[24].selectedIndex + 1;
                    if (axis == 1)
                    {
                        result = Algorithm.SectionCalculator.EulerCriticalStress(axis, double.Parse(nodeAttributes[StringDecoder.dne("0no=")].Value), double.Parse(nodeAttributes[StringDecoder.dne("2g==")].Value), input);
                    }
                    else { result = Algorithm.SectionCalculator.EulerCriticalStress(axis, double.Parse(nodeAttributes[StringDecoder.dne("0nk=")].Value), double.Parse(nodeAttributes[StringDecoder.dne("2g==")].Value), input); }
                    break;
            }
            // Clearing first makes DOText type the new result from empty over one second instead
            // of tweening from the old text.
            this.text.text = "";
            this.text.DOText(result + "", 1);
        }
    }

    public void InitOutput()
    {

    }

    /// <summary>
    /// Same gate and calculation as UpdateResult, except the purchase object is found under a
    /// different name; a change to the formulas must be made in both.
    /// </summary>
    public void RecalculateResult()
    {
        if (GetRegStatus() != 'a')
        {
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.ConfirmDialog saveButtonClick1 = new InterfaceClass.ConfirmDialog(true);
                saveButtonClick1.SetTitleAndContent(GameManagerData.saveButtonClick1success, GameManagerData.saveButtonClick1message);
                saveButtonClick1.Show();
                saveButtonClick1.SetButton1Action(() =>
                {
                    MainManager.mainManager.OpenContactPage();
                });
            }
            else
            {
                GameObject.Find(GameManagerData.obj1111).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
        else
        {
            string result = "";
            double input = 0;
            double.TryParse(items[25].value, out input);
            var calcType = items[23].selectedIndex;
            switch (calcType)
            {
                case 0: result = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(input, double.Parse(nodeAttributes[StringDecoder.dne("9g==")].Value)); break;
                case 1:
                    int mode = items[24].selectedIndex + 1;
                    if (mode == 1) { result = Algorithm.SectionCalculator.Slenderness(mode, input, double.Parse(nodeAttributes[StringDecoder.dne("8no=")].Value)); } else { result = Algorithm.SectionCalculator.Slenderness(mode, input, double.Parse(nodeAttributes[StringDecoder.dne("8nk=")].Value)); } break;
                case 2: int axis = items[24].selectedIndex + 1;
                    if (axis == 1) { result = Algorithm.SectionCalculator.EulerCriticalStress(axis, double.Parse(nodeAttributes[StringDecoder.dne("0no=")].Value), double.Parse(nodeAttributes[StringDecoder.dne("2g==")].Value), input); } else { result = Algorithm.SectionCalculator.EulerCriticalStress(axis, double.Parse(nodeAttributes[StringDecoder.dne("0nk=")].Value), double.Parse(nodeAttributes[StringDecoder.dne("2g==")].Value), input); } break;
            }

            this.text.text = "";
            this.text.DOText(result + "", 1);
        }
    }

    /// <summary>
    /// Each node attribute is passed with a fixed source unit (millimetres for rows 3 to 6,
    /// centimetres for area and section properties, kilograms for row 10), converted into the unit
    /// currently in AppSettings, then formatted. It reruns after every unit or decimal change; a
    /// missing or non-numeric attribute makes double.Parse throw.
    /// </summary>
    void UpdateItems()
    {
        var attr = this.nodeAttributes;

        items[3].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(attr[StringDecoder.dno("QQ==")].Value), Algorithm.LengthUnit.mm), true);
        items[4].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(attr[StringDecoder.dno("SzE=")].Value), Algorithm.LengthUnit.mm), true);
        items[5].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(attr[StringDecoder.dno("SzI=")].Value), Algorithm.LengthUnit.mm), true);
        items[6].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(attr[StringDecoder.dno("Vw==")].Value), Algorithm.LengthUnit.mm), true);
        items[8].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(double.Parse(attr[StringDecoder.dno("Yg==")].Value), Algorithm.LengthUnit.cm), true);
        items[13].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(attr[StringDecoder.dno("ank=")].Value), Algorithm.LengthUnit.cm), true);
        items[14].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(attr[StringDecoder.dno("ano=")].Value), Algorithm.LengthUnit.cm), true);
        items[15].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(attr[StringDecoder.dno("Snk=")].Value), Algorithm.LengthUnit.cm), true);
        items[16].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(attr[StringDecoder.dno("Sno=")].Value), Algorithm.LengthUnit.cm), true);
        items[17].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(double.Parse(attr[StringDecoder.dno("dHkx")].Value), Algorithm.LengthUnit.cm), true);
        items[18].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(double.Parse(attr[StringDecoder.dno("dHky")].Value), Algorithm.LengthUnit.cm), true);
        items[19].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(double.Parse(attr[StringDecoder.dno("dHo=")].Value), Algorithm.LengthUnit.cm), true);
        items[20].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(attr[StringDecoder.dno("RjE=")].Value), Algorithm.LengthUnit.cm), true);
        items[21].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(attr[StringDecoder.dno("RjI=")].Value), Algorithm.LengthUnit.cm), true);
        items[10].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(double.Parse(attr[StringDecoder.dno("Tg==")].Value), Algorithm.MassUnit.kg), true);

        // Unit labels are rebuilt from the current unit strings with decoded suffixes appended, so
        // they follow unit changes too.
        items[3].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        items[4].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        items[5].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        items[6].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        items[8].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr + StringDecoder.dno("4bI="));
        items[10].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.dno("DG0="));
        items[13].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dno("fTQ="));
        items[14].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dno("fTQ="));
        items[17].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dno("fTQ="));
        items[15].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[16].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[20].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[21].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[17].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dno("4bM="));
        items[18].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dno("4bM="));
        items[19].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dno("4bM="));
    }

    /// <summary>
    /// Returns 'a' only when the registration key exists, six characters of the stored code match a
    /// fingerprint built from the device id and stored values, and RegistrationValidator.cce
    /// accepts the code; anything else, including any exception, gives 'c'.
    /// </summary>
    char GetRegStatus()
    {
        // 已经被注册
        try
        {
            if (ObscuredPrefs.HasKey(GameManagerData.HasKey))
            {

                string regCode = AppSettings.registrationCode;

                // 机器码特征码
                string codePart = regCode.Substring(2, 6);
                // Each part is one character. For parts 3 and 4 an int is turned into text: with
                // 1234, part 3 is "1" (first digit) and part 4 is "4" (last digit).
                string[] parts = new string[6];
                parts[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                parts[1] = ObscuredPrefs.GetString(StringDecoder.dnd(""), "")[3].ToString();
                parts[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                parts[3] = ObscuredPrefs.GetInt(StringDecoder.dnd(""), 0).ToString().Substring(0, 1);
                parts[4] = ObscuredPrefs.GetInt(StringDecoder.dnd("g29udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.dnd("g29udGg="), 0).ToString().Length - 1, 1);
                parts[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);

                if (codePart == string.Concat(parts) && ImageAdapt.RegistrationValidator.cce(GameManagerData.RegistrationCodePattern, regCode, ObscuredPrefs.GetString(GameManagerData.RegistrationCodeName, "")))
                {
                    return 'a';
                }

            }
        }
        catch (Exception)
        {
        }

        return 'c';
    }

    public void OnIdle()
    {

    }

    /// <summary>
    /// 型材种类
    /// </summary>
    public string typeStr
    {
        get { return typeName; }
        set { typeName = value; }
    }

    public string spriteStr
    {
        get { return spriteName; }
        set { spriteName = value; }
    }

    private XmlAttributeCollection nodeAttributes
    {
        get { return node.Attributes; }
    }

    /// <summary>
    /// Row 24 is only used by the slenderness and Euler choices, so it is hidden for type 0 and
    /// shown for the rest, while the input row's labels change to suit each type. Any index above 1
    /// takes the last branch. Row 25 is cast to LabelPanel, so the layout must create it as one.
    /// </summary>
    private void OnCalcTypeChanged(int a)
    {
        InterfaceClass.LabelPanel cb = items[25] as InterfaceClass.LabelPanel;

        if (a == 0)
        {
            items[24].SetVisible(false);

            cb.label1.text = GameManagerData.cb1;
            cb.titleLb.text = StringDecoder.dnc("BQ==");
            cb.label2.text = StringDecoder.dnc("JA==");

        }
        else if (a == 1)
        {
            items[24].SetVisible(true);

            cb.label1.text = GameManagerData.cb1;
            cb.titleLb.text = StringDecoder.dnc("BW8=");
            cb.label2.text = StringDecoder.dnc("JA==");
        }
        else
        {
            items[24].SetVisible(true);

            cb.label1.text = GameManagerData.cb1;
            cb.titleLb.text = StringDecoder.dnc("Kg==");
            cb.label2.text = StringDecoder.dnc("Km0=");
        }
    }

    /// <summary>
    /// Row 0 gets a raw attribute value with no unit conversion; FitUnitText runs on rows 10, 13,
    /// 14 and 17 to 19 before UpdateItems fills values and unit texts.
    /// </summary>
    void InitItems(XmlNode a)
    {
        XmlAttributeCollection attributes = a.Attributes;

        items[0].value = attributes[StringDecoder.dnn("ynlwZQ==")].Value;

        items[10].FitUnitText();//重量
        items[13].FitUnitText();//惯性矩
        items[14].FitUnitText();//惯性矩
        items[17].FitUnitText();
        items[18].FitUnitText();
        items[19].FitUnitText();

        UpdateItems();
    }

    /// <summary>
    /// Stores the series id in MainManager.nodeID before loading the scene, so the next scene can
    /// read it; ReturnToNodeScene does the same.
    /// </summary>
    public void GoBack()
    {
        MainManager.nodeID = fromIdStr;

        UnityEngine.SceneManagement.SceneManager.LoadScene(GameManagerData.str50);
    }

    public void ReturnToNodeScene()
    {
        MainManager.nodeID = fromIdStr;

        UnityEngine.SceneManagement.SceneManager.LoadScene(GameManagerData.str50);
    }

    /// <summary>
    /// Fades and clears both the entered value in row 25 and the result label; RefreshLabels is
    /// identical.
    /// </summary>
    public void ClearInputs()
    {
        items[25].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        text.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void RefreshLabels()
    {
        items[25].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        text.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    /// <summary>
    /// Empty input is ignored; otherwise a toast shows and extraInfo is cleared, so the message
    /// appears once. OnCodeChanged behaves the same.
    /// </summary>
    public void OnCodeSubmitted(string inputValue)
    {
        if (inputValue == "")
        {

            return;
        }

        new InterfaceClass.Toast(GameManagerData.beChange1, false);
        AppSettings.extraInfo = "";
    }

    public void OnCodeChanged(string inputValue)
    {
        if (inputValue == "")
        {

            return;
        }

        new InterfaceClass.Toast(GameManagerData.beChange1, false);
        AppSettings.extraInfo = "";
    }

    /// <summary>
    /// Writes one XML file with a single root element describing this node: the row 0 value, series
    /// id, type, sprite, timestamp and GameManagerHelper.NodeIndex. The same timestamp string goes
    /// into both the file name and its attribute, so each file matches its entry.
    /// </summary>
    public void SaveFile(string a)
    {
        XmlDocument xmlDocument = new XmlDocument();

        // File time of the local clock as digits; it changes every 100 ns tick, which keeps names
        // from repeated saves apart.
        var timestamp = DateTime.Now.ToFileTime().ToString();

        string fileName = Application.persistentDataPath + GameManagerData.fileName + fromIdStr + StringDecoder.dnl("Ww==") + timestamp + GameManagerData.Str10;

        XmlElement xmlElement = xmlDocument.CreateElement(GameManagerData.userkeysLib);

        xmlElement.SetAttribute(StringDecoder.dnl("M2lsZU5hbWU="), items[0].value);

        xmlElement.SetAttribute(GameManagerData.fromIdStr, fromIdStr);

        xmlElement.SetAttribute(GameManagerData.typeStr, typeName);
        xmlElement.SetAttribute(StringDecoder.dnl("JnByaXRlU3Ry"), spriteName);

        xmlElement.SetAttribute(StringDecoder.dnl("MWF0ZQ=="), timestamp);

        xmlElement.SetAttribute(StringDecoder.dnl("O29kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());

        xmlDocument.AppendChild(xmlElement);

        // Replaces any file with the same name; the toast comes after Save returns, so a failed
        // save throws before it shows.
        xmlDocument.Save(fileName);

        new InterfaceClass.Toast(StringDecoder.dnl("na+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    /// <summary>
    /// Builds and saves the same file as SaveFile, with the same name pattern and attributes.
    /// </summary>
    public void WriteNodeFile(string a)
    {
        XmlDocument xmlDocument = new XmlDocument();

        var timestamp = DateTime.Now.ToFileTime().ToString();

        string fileName = Application.persistentDataPath + GameManagerData.fileName + fromIdStr + StringDecoder.dnl("Ww==") + timestamp + GameManagerData.Str10;

        XmlElement xmlElement = xmlDocument.CreateElement(GameManagerData.userkeysLib);

        xmlElement.SetAttribute(StringDecoder.dnl("M2lsZU5hbWU="), items[0].value);
        xmlElement.SetAttribute(GameManagerData.fromIdStr, fromIdStr);
        xmlElement.SetAttribute(GameManagerData.typeStr, typeName);
        xmlElement.SetAttribute(StringDecoder.dnl("JnByaXRlU3Ry"), spriteName);
        xmlElement.SetAttribute(StringDecoder.dnl("MWF0ZQ=="), timestamp);

        xmlElement.SetAttribute(StringDecoder.dnl("O29kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());

        xmlDocument.AppendChild(xmlElement);

        xmlDocument.Save(fileName);

        new InterfaceClass.Toast(StringDecoder.dnl("na+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }
}
