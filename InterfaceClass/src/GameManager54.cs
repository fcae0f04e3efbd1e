/// <summary>
/// Runs the screen for one section type. Start builds the input items and the settings popups, then
/// LoadNode reads the shared XML node into area, radius of gyration and section modulus, which
/// RefreshValues shows in the units picked in AppSettings. The unit and decimal popups write
/// AppSettings and call RefreshValues again. UpdateResult first requires CheckRegistration to
/// return 10. It then runs one of three calculations, chosen by the dropdown in items[16], and
/// animates the answer into resultText. SaveFile writes the section's attributes to an XML file,
/// and GoBack records sectionType before it loads another scene.
/// </summary>
public class GameManager54 : UnityEngine.MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView
{
    /// <summary>
    /// Built in Start by the layout builder and addressed by fixed index. Index 16 is the
    /// calculation dropdown, 17 is the axis or mode selector, and 18 is the input field; the other
    /// indices hold displayed section values.
    /// </summary>
    private InterfaceClass.InputItem[] items;
    /// <summary>
    /// Settings popups, also addressed by fixed index: 0 is show-unit, 1 is decimals, and 2 to 5
    /// are the size, area, property and mass units.
    /// </summary>
    private InterfaceClass.PopContainerItem[] popItems;
    private UnityEngine.UI.Text resultText;
    private string sectionType;
    private string typeText;
    private string spriteText;
    /// <summary>
    /// Section properties held in cm-based units, set once in LoadNode. RefreshValues converts them
    /// for display, and UpdateResult passes them to the calculators.
    /// </summary>
    private double A;
    private double ix;
    private double iy;
    private double Wx;
    private double Wy;
    public void ApplyPendingText(string text)
    {
        // An empty string means nothing is pending. Otherwise a toast is shown and extraInfo is
        // cleared, so the message appears only once.
        if (text == "")
        {
            return;
        }
        new InterfaceClass.Toast(StringDecoder.cvn(""), false);
        AppSettings.extraInfo = "";
    }
    private void OnShowUnitChanged(bool show)
    {
        // The setting is stored first and then pushed to each input item, so items built later
        // also read the current choice.
        AppSettings.isShowUnit = show;
        foreach (InterfaceClass.InputItem item in items)
        {
            item.SetUnitVisible(show);
        }
        new InterfaceClass.Toast(StringDecoder.cvg(""), false);
    }
    /// <summary>
    /// Changes the input panel to match the calculation type. Index 0 hides the secondary selector
    /// in items[17]; index 1 and any other index show it. Each branch rewrites the title and both
    /// labels of the LabelPanel in items[18].
    /// </summary>
    private void OnCalcTypeChanged(int index)
    {
        InterfaceClass.LabelPanel panel = items[18] as InterfaceClass.LabelPanel;
        if (index == 0)
        {
            items[17].SetVisible(false);
            panel.label1.text = StringDecoder.cvd("UJW/5bqm");
            panel.titleLb.text = StringDecoder.cvd("9Q==");
            panel.label2.text = StringDecoder.cvd("1A==");
            return;
        }
        if (index == 1)
        {
            items[17].SetVisible(true);
            panel.label1.text = StringDecoder.cvd("");
            panel.titleLb.text = StringDecoder.cvd("9W8=");
            panel.label2.text = StringDecoder.cvd("1A==");
            return;
        }
        items[17].SetVisible(true);
        panel.label1.text = StringDecoder.cvd("");
        panel.titleLb.text = StringDecoder.cvd("2g==");
        panel.label2.text = StringDecoder.cvd("2m0=");
    }
    public void SaveFile(string name)
    {
        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
        // ToFileTime gives the current time as a count of file-time ticks. It makes the file name
        // unique per save and is also stored in the file as an attribute.
        string time = System.DateTime.Now.ToFileTime().ToString();
        string path = UnityEngine.Application.persistentDataPath + StringDecoder.cvm("")
                   + sectionType + StringDecoder.cvm("NQ==") + time + StringDecoder.cvm("");
        System.Xml.XmlElement element = document.CreateElement(StringDecoder.cvm("SGF2ZUZpbGU="));
        // The first attribute joins text with two values read from the current section node. The
        // attributes after it store sectionType, typeText, spriteText, the timestamp and the
        // shared node index.
        element.SetAttribute(StringDecoder.cvm(""), StringDecoder.cvm("/Za56ZKi566h")
                                   + nodeAttributes[StringDecoder.cvm("eg==")].Value +
                                   StringDecoder.cvm("2Jc=") +
                                   nodeAttributes[StringDecoder.cvm("aA==")].Value);
        element.SetAttribute(StringDecoder.cvm("T3lwZQ=="), sectionType);
        element.SetAttribute(StringDecoder.cvm("T3lwZVN0cg=="), typeText);
        element.SetAttribute(StringDecoder.cvm("SHByaXRlU3Ry"), spriteText);
        element.SetAttribute(StringDecoder.cvm("X2F0ZQ=="), time);
        element.SetAttribute(StringDecoder.cvm("VW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        document.AppendChild(element);
        document.Save(path);
        new InterfaceClass.Toast(StringDecoder.cvm("86+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }
    public string spriteStr
    {
        get { return spriteText; }
        set { spriteText = value; }
    }
    public void InitOutput()
    {
    }
    /// <summary>
    /// Registration is checked before any calculation. On failure, senior accounts get a dialog
    /// whose button opens the contact page, other accounts get the purchase container again, and no
    /// result is shown.
    /// </summary>
    public void UpdateResult()
    {
        if (CheckRegistration() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.ConfirmDialog dialog = new InterfaceClass.ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.cvf(""),
                    StringDecoder.cvf(""));
                dialog.Show();
                dialog.SetButton1Action(delegate { MainManager.mainManager.OpenContactPage(); });
            }
            else
            {
                UnityEngine.GameObject.Find(StringDecoder.cvf("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
            return;
        }
        string result = "";
        double input = 0;
        // If the input is not a number, TryParse leaves input at 0, so the calculation still runs
        // with 0.
        double.TryParse(items[18].value, out input);
        int calcType = items[16].selectedIndex;
        // Any calcType other than 0, 1 or 2 leaves result empty, so the label is only cleared.
        switch (calcType)
        {
            case 0:
                result = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(input, double.Parse(nodeAttributes[StringDecoder.cvf("UQ==")].Value));
                break;
            case 1:
                // The selector index is 0-based and the calculators take it 1-based. For example,
                // selectedIndex 0 gives axis 1, which uses ix; any other index uses iy.
                int axis = items[17].selectedIndex + 1;
                if (axis == 1)
                {
                    result = Algorithm.SectionCalculator.Slenderness(axis, input, ix);
                }
                else
                {
                    result = Algorithm.SectionCalculator.Slenderness(axis, input, iy);
                }
                break;
            case 2:
                int mode = items[17].selectedIndex + 1;
                if (mode == 1)
                {
                    result = Algorithm.SectionCalculator.EulerCriticalStress(mode, double.Parse(nodeAttributes[StringDecoder.cvf("dQ==")].Value), A, input);
                }
                else
                {
                    result = Algorithm.SectionCalculator.EulerCriticalStress(mode, double.Parse(nodeAttributes[StringDecoder.cvf("dQ==")].Value), A, input);
                }
                break;
        }
        resultText.text = "";
        // The label is cleared first so that DOText types the new result out from blank over one
        // second.
        DG.Tweening.ShortcutExtensions46.DOText(resultText, result, 1);
    }
    public string typeStr
    {
        get { return typeText; }
        set { typeText = value; }
    }
    private void OnSizeUnitChanged(int unit)
    {
        AppSettings.sizeUnit = (Algorithm.LengthUnit)unit;
        RefreshValues();
        new InterfaceClass.Toast(StringDecoder.cvi("/I+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    /// <summary>
    /// Re-renders every displayed section value in the current units and sets each unit label to
    /// match. It needs items, and it needs A, ix, iy, Wx and Wy set by LoadNode. It throws if a
    /// node attribute is missing or is not numeric. Sizes are read from the node in mm, while area,
    /// inertia, radius of gyration and modulus are in cm.
    /// </summary>
    private void RefreshValues()
    {
        items[1].value =
            Algorithm.AngleFormatter.FormatNumber(
                Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cvp("wg==")].Value), Algorithm.LengthUnit.mm), true);
        items[2].value =
            Algorithm.AngleFormatter.FormatNumber(
                Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cvp("0A==")].Value), Algorithm.LengthUnit.mm), true);
        items[1].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        items[2].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        items[4].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(A, Algorithm.LengthUnit.cm), true);
        items[4].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr + StringDecoder.cvp("YbI="));
        items[6].value =
            Algorithm.AngleFormatter.FormatNumber(
                Algorithm.UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.cvp("zg==")].Value), Algorithm.MassUnit.kg),
                true);
        items[6].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.cvp("jG0="));
        // items[9] and items[10] are both filled from the same node attribute, so they always show
        // the same value.
        items[9].value =
            Algorithm.AngleFormatter.FormatNumber(
                Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cvp("6g==")].Value), Algorithm.LengthUnit.cm),
                true);
        items[10].value =
            Algorithm.AngleFormatter.FormatNumber(
                Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cvp("6g==")].Value), Algorithm.LengthUnit.cm),
                true);
        items[9].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cvp("/TQ="));
        items[10].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cvp("/TQ="));
        items[11].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(ix, Algorithm.LengthUnit.cm), true);
        items[12].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(iy, Algorithm.LengthUnit.cm), true);
        items[11].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[12].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[13].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(Wx, Algorithm.LengthUnit.cm), true);
        items[14].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(Wy, Algorithm.LengthUnit.cm), true);
        items[13].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cvp("YbM="));
        items[14].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cvp("YbM="));
    }
    /// <summary>
    /// Reads the attributes of the node in GameManagerHelper, which is shared static state, so
    /// every caller sees the section that was loaded last.
    /// </summary>
    private System.Xml.XmlAttributeCollection nodeAttributes
    {
        get { return node.Attributes; }
    }
    private void Start()
    {
        // Logs an analytics event when the screen opens.
        Umeng.Analytics.Event(StringDecoder.cvb(""));
        sectionType = StringDecoder.cvb("JDQ=");
        UnityEngine.Transform root = UnityEngine.GameObject.Find(StringDecoder.cvb(""))
            .transform;
        // resultText is looked up before anything else uses it, because UpdateResult and
        // ClearInputs both write to it.
        resultText = root.Find(StringDecoder.cvb("")).GetComponent<
            UnityEngine.UI.Text>();
        ApplyPendingText(AppSettings.extraInfo);
        // items must exist before LoadNode runs, because LoadNode calls FitUnitText and
        // RefreshValues on these items.
        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cvb("SW1scy8=") + sectionType,
            this);
        LoadNode(GameManagerHelper.node);
        items[16].AddDropdownListener(new UnityEngine.Events.UnityAction<int>(OnCalcTypeChanged));
        // The secondary selector starts hidden, which matches OnCalcTypeChanged for index 0.
        items[17].SetVisible(false);
        popItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.cvb("SW1scy8=") + sectionType);
        // Each popup is given its current value before its listener is attached, so setting the
        // initial value cannot reach the handler.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(new UnityEngine.Events.UnityAction<bool>(OnShowUnitChanged));
        popItems[1].setElement((AppSettings.Decimal).ToString());
        popItems[1].addEventListener(new UnityEngine.Events.UnityAction<string>(OnDecimalChanged));
        popItems[2].setElement(((int)(AppSettings.sizeUnit)));
        popItems[2].addEventListener(new UnityEngine.Events.UnityAction<int>(OnSizeUnitChanged));
        popItems[3].setElement(((int)(AppSettings.areaUnit)));
        popItems[3].addEventListener(new UnityEngine.Events.UnityAction<int>(OnAreaUnitChanged));
        popItems[4].setElement(((int)(AppSettings.propertyUnit)));
        popItems[4].addEventListener(new UnityEngine.Events.UnityAction<int>(OnPropertyUnitChanged));
        popItems[5].setElement(((int)(AppSettings.massUnit)));
        popItems[5].addEventListener(new UnityEngine.Events.UnityAction<int>(OnMassUnitChanged));
    }
    private void OnMassUnitChanged(int unit)
    {
        AppSettings.massUnit = (Algorithm.MassUnit)unit;
        RefreshValues();
        new InterfaceClass.Toast(StringDecoder.cvl(""), false);
    }
    private void OnDecimalChanged(string text)
    {
        int digits = 0;
        // Text that is not a number is ignored. Values from 0 to 10 inclusive are applied and
        // redisplayed. Any other number shows an error toast and puts the popup back to the stored
        // Decimal value.
        if (int.TryParse(text, out digits))
        {
            if (digits >= 0 && digits <= 10)
            {
                AppSettings.Decimal = digits;
                RefreshValues();
                new InterfaceClass.Toast(StringDecoder.cvh("") + AppSettings.Decimal +
                                           StringDecoder.cvh(""), false);
            }
            else
            {
                new InterfaceClass.Toast(StringDecoder.cvh(""), true);
                popItems[1].setElement((AppSettings.Decimal).ToString());
            }
        }
    }
    public void ClearInputs()
    {
        items[18].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }
    private System.Xml.XmlNode node
    {
        get { return GameManagerHelper.node; }
        set { GameManagerHelper.node = value; }
    }
    private void OnAreaUnitChanged(int unit)
    {
        AppSettings.areaUnit = (Algorithm.LengthUnit)unit;
        RefreshValues();
        new InterfaceClass.Toast(StringDecoder.cvj(""), false);
    }
    /// <summary>
    /// Returns 10 only when the key exists, when characters 2 to 7 of the registration code match
    /// six characters taken from the device identifier and stored preferences, and when the
    /// validator accepts the code. Every other outcome returns -10, including any exception such as
    /// a code that is too short.
    /// </summary>
    private int CheckRegistration()
    {
        try
        {
            if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.cve("")))
            {
                string code = AppSettings.registrationCode;
                string codePart = code.Substring(2, 6);
                string[] expected = new string[6];
                expected[0] = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                expected[1] = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.cve(""), "")[3].ToString();
                expected[2] = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                expected[3] = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.cve(""), 0).ToString().Substring(0, 1);
                string storedValue = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.cve("x29udGg="), 0).ToString();
                expected[4] = storedValue.Substring(storedValue.Length - 1, 1);
                expected[5] = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (codePart == string.Concat(expected) && ImageAdapt.RegistrationValidator.cce(StringDecoder.cve(""),
                        code,
                        CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.cve(""), "")))
                {
                    return 10;
                }
            }
        }
        catch (System.Exception)
        {
        }
        return -10;
    }
    private void OnPropertyUnitChanged(int unit)
    {
        AppSettings.propertyUnit = (Algorithm.LengthUnit)unit;
        RefreshValues();
        new InterfaceClass.Toast(StringDecoder.cvk(""), false);
    }
    private void LoadNode(System.Xml.XmlNode sectionNode)
    {
        System.Xml.XmlAttributeCollection attributes = sectionNode.Attributes;
        double weight = double.Parse(attributes[StringDecoder.cvo("IQ==")].Value);
        A = Algorithm.AngleFormatter.Round(weight / 0.785, 3);
        items[6].FitUnitText();
        double height = double.Parse(attributes[StringDecoder.cvo("LQ==")].Value);
        double inertia = double.Parse(attributes[StringDecoder.cvo("BQ==")].Value);
        ix = iy = Algorithm.SectionCalculator.RadiusOfGyration(inertia, A);
        // The section values come from three node attributes. A is the first attribute divided by
        // 0.785 and rounded to 3 places; for example, 7.85 gives 10. The radius of gyration is
        // computed once and used for both axes. Wx and Wy are 20 times inertia over height, so an
        // inertia of 100 and a height of 40 give 50.
        Wx = Wy = 20 * inertia / height;
        items[9].FitUnitText();
        items[10].FitUnitText();
        RefreshValues();
    }
    public void GoBack()
    {
        // nodeID is set before the scene changes so that the next scene knows which section type
        // was open.
        MainManager.nodeID = sectionType;
        UnityEngine.SceneManagement.SceneManager.LoadScene(StringDecoder.cvc(""));
    }
}
