/*
 * Drives one section-property screen: Start builds the input and settings items, reads the shared
 * XML node's attributes, derives radii and moduli from them and shows every value in the currently
 * chosen units. Unit, decimal and unit-visibility settings write to AppSettings and, except for
 * visibility, re-run InitInstance so all displayed values are converted again. UpdateResult runs
 * only when initState reports 'a'; otherwise it opens a purchase or contact prompt. Otherwise it
 * computes one of three results from the selected calculation type and the input value and
 * animates it into the result label. SaveFile writes a small XML record naming this section so it
 * can be reopened later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Text;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// GameManager altogether
/// </summary>
public class GameManager93 : MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView,
                                            InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView
{
    /// <summary>
    /// Positional item list from BuildHelpLayout; code relies on fixed indexes, e.g. 22 is the
    /// calculation-type dropdown, 23 the secondary dropdown and 24 the value input panel.
    /// </summary>
    InterfaceClass.InputItem[] items;
    InterfaceClass.PopContainerItem[] popItems;
    Text resultText;
    string fileTitle;      //每种构件的类别
    public string typeStr { get; set; }
    public string spriteStr { get; set; }
    /// <summary>
    /// Derived in loadNodeValues and kept in cm-based units so InitInstance can convert them again
    /// whenever a unit setting changes.
    /// </summary>
    double iy, iz, Wy1, Wy2, Wz;
    /// <summary>
    /// Reads and writes the static GameManagerHelper.node, so every screen using that helper shares
    /// the same current XML node.
    /// </summary>
    XmlNode node { get { return GameManagerHelper.node; } set { GameManagerHelper.node = value; } }

    /// <summary>
    /// Shows a one-off toast when a non-empty message is pending and then clears
    /// AppSettings.extraInfo, so the next call with the cleared value returns without showing
    /// anything.
    /// </summary>
    public void CheckRegistrationPrompt(string nameStr)
    {
        if (nameStr == "") return;
        new InterfaceClass.Toast(StringDecoder.DecodeRegistrationMsg(""), false);
        AppSettings.extraInfo = "";
    }

    /// <summary>
    /// Evaluated on each access, so it always reflects the current shared node; if that node is
    /// null the access throws.
    /// </summary>
    XmlAttributeCollection attrs { get => node.Attributes; }

    /// <summary>
    /// Returns 'a' only when the stored preference key exists, the six characters at index 2 of the
    /// registration code match a string built from the device identifier and stored preferences,
    /// and the validator accepts it; every other path, including any exception such as a Substring
    /// on a too-short string, returns 'c'.
    /// </summary>
    char initState()
    {
        try
        {
            if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.DecodePrefKey("")))
            {
                string registStr = AppSettings.registrationCode;
                // The expected six characters are, in order: device id char 8 (lower case), char 3
                // of the stored string, device id char 3 (upper case), first and last digits of
                // the stored integer, and device id char 0 (lower case).
                if (registStr.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.DecodePrefKey(""), "")[3].ToString()
                                                                                              + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)
                                                                                              + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.DecodePrefKey(""), 0).ToString().Substring(0, 1)
                                                                                              + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.DecodePrefKey(""), 0).ToString().Substring(CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.DecodePrefKey(""), 0).ToString().Length - 1, 1)
                                                                                              + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1))
                {
                    if (ImageAdapt.RegistrationValidator.cce(StringDecoder.DecodePrefKey(""), registStr, CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.DecodePrefKey(""), "")))
                    {
                        return 'a';
                    }
                }
            }
        }
        catch (Exception e)
        {
            return 'c';
        }

        return 'c';
    }

    // Start is called before the first frame update
    void Start()
    {        
        // Fired once per scene load to log that this section page was opened.
        Umeng.Analytics.Event(StringDecoder.DecodeSceneText("ejM="));
        
        fileTitle = StringDecoder.DecodeSceneText("ejM=");                   //构件类别字符串索引
        Transform children = GameObject.Find(StringDecoder.DecodeSceneText("")).transform;
        resultText = children.Find("Item1_Value1").GetComponent<Text>();

        // Called before the layout is built, so any pending message toast appears as the page
        // opens.
        CheckRegistrationPrompt(AppSettings.extraInfo);

        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.DecodeSceneText("G21scy8=") + fileTitle, this);
        // Must follow BuildHelpLayout, because loadNodeValues and InitInstance write into items by
        // index.
        loadNodeValues(GameManagerHelper.node);
        items[19].SetTitle(StringDecoder.DecodeSceneText(""));
        items[20].SetTitle(StringDecoder.DecodeSceneText(""));
        // items[23] starts hidden to match calculation type 0, which needs no secondary choice;
        // CalcTypeChanged shows it for the other types.
        items[22].AddDropdownListener(CalcTypeChanged);
        items[23].SetVisible(false);
        popItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.DecodeSceneText("G21scy8=") + fileTitle);
        // Each pop item is first set to the stored setting and only then given its listener, at
        // indexes 0 to 5: unit visibility, decimals, size, area, property and mass units.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(ToggleShowUnitState);
        popItems[1].setElement((AppSettings.Decimal).ToString());
        popItems[1].addEventListener(DecimalChanged);
        popItems[2].setElement((int)AppSettings.sizeUnit);
        popItems[2].addEventListener(SizeUnitState);
        popItems[3].setElement((int)AppSettings.areaUnit);
        popItems[3].addEventListener(AreaUnitState);
        popItems[4].setElement((int)AppSettings.propertyUnit);
        popItems[4].addEventListener(PropertyUnitState);
        popItems[5].setElement((int)AppSettings.massUnit);
        popItems[5].addEventListener(MassUnitState);

    }

    public void GoBack() {
        // Stores this page's category string in MainManager.nodeID before switching scenes, so the
        // loaded scene can read which category was last open.
        MainManager.nodeID = fileTitle;
        SceneManager.LoadScene(StringDecoder.DecodeSceneName(""));
    }

    public void InitOutput() {
    }

    public void UpdateResult() {
        // Without a successful registration check no result is computed: ordinary accounts get the
        // purchase panel again, senior accounts get a dialog whose first button opens the contact
        // page.
        if(initState() != 'a'){
            if(!AppSettings.isSeniorAccount){
                GameObject.Find(StringDecoder.DecodeCalcText("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }else{
                var t = new InterfaceClass.ConfirmDialog(true);
                t.SetTitleAndContent(StringDecoder.DecodeCalcText(""), StringDecoder.DecodeCalcText(""));
                t.Show();
                t.SetButton1Action(() => { MainManager.mainManager.OpenContactPage();});
            }
            return;
        }
        
        string getResult = "";
        double vValue = 0;
        // An empty or non-numeric input leaves vValue at 0 instead of throwing.
        double.TryParse(items[24].value, out vValue);

        int calcType = items[22].selectedIndex;
        
        // Index 0 gives steel plate mass, 1 slenderness and 2 Euler critical stress; any other
        // index leaves getResult empty, so the label is simply cleared.
        switch (calcType)
        {
            case 0:
                getResult = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(vValue, double.Parse(attrs[StringDecoder.DecodeCalcText("rg==")].Value));
                break;
            case 1:
                // Dropdown index is shifted to a 1-based type; type 1 reads one node attribute and
                // every other type reads the second, e.g. index 1 gives type 2 and the second
                // attribute.
                int loadType = (items[23].selectedIndex) + 1;
                if (loadType == 1)
                    getResult= Algorithm.SectionCalculator.Slenderness(loadType, vValue, double.Parse(attrs[StringDecoder.DecodeCalcText("qno=")].Value));
                else
                    getResult = Algorithm.SectionCalculator.Slenderness(loadType, vValue, double.Parse(attrs[StringDecoder.DecodeCalcText("qnk=")].Value));
                break;
            case 2:
                int typeNumber = (items[23].selectedIndex) + 1;
                if (typeNumber == 1)
                    getResult = Algorithm.SectionCalculator.EulerCriticalStress(typeNumber, double.Parse(attrs[StringDecoder.DecodeCalcText("ino=")].Value), double.Parse(attrs[StringDecoder.DecodeCalcText("gg==")].Value), vValue);
                else
                    getResult = Algorithm.SectionCalculator.EulerCriticalStress(typeNumber, double.Parse(attrs[StringDecoder.DecodeCalcText("ink=")].Value), double.Parse(attrs[StringDecoder.DecodeCalcText("gg==")].Value), vValue);
                break;
        }

        // Cleared first so DOText types the new result in from empty over one second rather than
        // tweening from the old text.
        resultText.text = "";
        resultText.DOText(getResult.ToString(), 1f);
    }
    /// <summary>
    /// Fades out and clears both the value input and the result label.
    /// </summary>
    public void ClearInputs(){//还原上一次计算
        ((items[24].objTransform).GetComponentInChildren<LabelCtrl>()).FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    /// <summary>
    /// Converts raw node values from their stored units (mm for sizes, cm for area and properties,
    /// kg for mass) into the user's chosen units, formats them with the current decimal setting,
    /// then rewrites the unit suffix labels.
    /// </summary>
    void InitInstance()
    {
        items[3].value = (Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(attrs[StringDecoder.DecodeAttrKey("nA==")].Value), Algorithm.LengthUnit.mm), true));
        items[4].value = (Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(attrs[StringDecoder.DecodeAttrKey("lg==")].Value), Algorithm.LengthUnit.mm), true));
        items[5].value = (Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(attrs[StringDecoder.DecodeAttrKey("ig==")].Value), Algorithm.LengthUnit.mm), true));

        items[7].value = (Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(double.Parse(attrs[StringDecoder.DecodeAttrKey("vw==")].Value), Algorithm.LengthUnit.cm), true));
        items[12].value = (Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(attrs[StringDecoder.DecodeAttrKey("t3k=")].Value), Algorithm.LengthUnit.cm), true));
        items[13].value = (Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(attrs[StringDecoder.DecodeAttrKey("t3o=")].Value), Algorithm.LengthUnit.cm), true));

        // iy, iz, Wy1, Wy2 and Wz come from the fields filled by loadNodeValues, so this method
        // must not run before it.
        items[14].value = (Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(iy, Algorithm.LengthUnit.cm), true));
        items[15].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(iz, Algorithm.LengthUnit.cm), true);

        items[16].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(Wy1, Algorithm.LengthUnit.cm), true);
        items[17].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(Wy2, Algorithm.LengthUnit.cm), true);
        items[18].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(Wz, Algorithm.LengthUnit.cm), true);

        items[19].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(attrs[StringDecoder.DecodeAttrKey("mzE=")].Value), Algorithm.LengthUnit.cm), true);
        items[20].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(attrs[StringDecoder.DecodeAttrKey("mzI=")].Value), Algorithm.LengthUnit.cm), true);

        items[9].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(double.Parse(attrs[StringDecoder.DecodeAttrKey("kw==")].Value), Algorithm.MassUnit.kg), true);

        for (int i = 3; i <= 5; i++)
            items[i].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        items[7].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr + StringDecoder.DecodeAttrKey("PLI="));
        items[9].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.DecodeAttrKey("0W0="));
        items[12].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeAttrKey("oDQ="));
        items[13].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeAttrKey("oDQ="));
        items[16].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeAttrKey("oDQ="));
        items[14].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[15].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[19].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[20].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        // items[16] already got a unit text above; this later call is the one that remains
        // visible.
        items[16].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeAttrKey("PLM="));
        items[17].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeAttrKey("PLM="));
        items[18].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeAttrKey("PLM="));
    }

    /// <summary>
    /// Switches the secondary dropdown and the input panel's title and unit labels to match the
    /// chosen calculation; types 1 and 2 both show items[23] and differ only in label text.
    /// </summary>
    void CalcTypeChanged(int arg0)
    {
        var labelPanel = items[24] as InterfaceClass.LabelPanel;
        if (arg0 == 0)
        {
            items[23].SetVisible(false);
            labelPanel.label1.text = StringDecoder.DecodeLabelText("");
            labelPanel.titleLb.text = StringDecoder.DecodeLabelText("2g==");
            labelPanel.label2.text = StringDecoder.DecodeLabelText("+w==");
        }
        else if (arg0 == 1)
        {
            items[23].SetVisible(true);

            labelPanel.label1.text = StringDecoder.DecodeLabelText("");
            labelPanel.titleLb.text = StringDecoder.DecodeLabelText("2m8=");
            labelPanel.label2.text = StringDecoder.DecodeLabelText("+w==");
        }
        else
        {
            items[23].SetVisible(true);

            labelPanel.label1.text = StringDecoder.DecodeLabelText("");
            labelPanel.titleLb.text = StringDecoder.DecodeLabelText("9Q==");
            labelPanel.label2.text = StringDecoder.DecodeLabelText("9W0=");
        }
    }

    /// <summary>
    /// Both the parameter and the local attrs hide the members of the same names; any missing or
    /// non-numeric attribute makes double.Parse throw and stops the page from filling in.
    /// </summary>
    void loadNodeValues(XmlNode node)
    {
        XmlAttributeCollection attrs = node.Attributes;
        items[0].value = attrs[StringDecoder.DecodeNodeKey("BHlwZQ==")].Value;

        items[9].FitUnitText();
        items[12].FitUnitText();
        items[13].FitUnitText();
        items[16].FitUnitText();
        items[17].FitUnitText();
        items[18].FitUnitText();

        double h = double.Parse(attrs[StringDecoder.DecodeNodeKey("EQ==")].Value);
        double b = double.Parse(attrs[StringDecoder.DecodeNodeKey("GXo=")].Value);
        // iz uses b with h, while iy below uses B_1 with the same h.
        iz = Algorithm.SectionCalculator.RadiusOfGyration(b, h);

        double H_1 = double.Parse(attrs[StringDecoder.DecodeNodeKey("NTE=")].Value);
        double H_2 = double.Parse(attrs[StringDecoder.DecodeNodeKey("NTI=")].Value);

        double B_1 = double.Parse(attrs[StringDecoder.DecodeNodeKey("GXk=")].Value);

        iy = Algorithm.SectionCalculator.RadiusOfGyration(B_1, h);

        // Wy1 and Wy2 share the numerator B_1 and differ only in the divisor, H_1 or H_2.
        Wy1 = B_1 / H_1;
        Wy2 = B_1 / H_2;
        // The stored value is divided by 10 before use; e.g. b = 100 and a stored 10 give t = 1
        // and Wz = 100 / 1 * 2 = 200.
        double t = double.Parse(attrs[StringDecoder.DecodeNodeKey("Mg==")].Value) / 10;
        Wz = b / t * 2;

        // Runs last, once every derived field has been set.
        InitInstance();
    }

    /// <summary>
    /// Each unit handler follows the same order: store the new unit, redisplay all values through
    /// InitInstance, then confirm with a toast; the int is cast directly to the enum.
    /// </summary>
    void PropertyUnitState(int alli) {
        AppSettings.propertyUnit = (Algorithm.LengthUnit)alli;
        InitInstance();
        new InterfaceClass.Toast(StringDecoder.DecodePropertyUnitMsg(""), false);
    }

    void MassUnitState(int alli) {
        AppSettings.massUnit = (Algorithm.MassUnit)alli;
        InitInstance();
        new InterfaceClass.Toast(StringDecoder.DecodeMassUnitMsg(""), false);
    }

    void ToggleShowUnitState(bool isOn) {
        AppSettings.isShowUnit = isOn;
        // Only toggles unit labels on every item; values stay the same, so InitInstance is not
        // re-run.
        foreach (var p in items)
        { p.SetUnitVisible(isOn); }
        new InterfaceClass.Toast(StringDecoder.DecodeUnitShowMsg(""), false);
    }

    void AreaUnitState(int alli) {
        AppSettings.areaUnit = (Algorithm.LengthUnit)alli;
        InitInstance();
        new InterfaceClass.Toast(StringDecoder.DecodeAreaUnitMsg(""), false);
    }



    /// <summary>
    /// Accepts whole numbers from 0 to 10; out-of-range input shows an error toast and puts the pop
    /// item back to the current setting, while non-integer text is ignored with no feedback.
    /// </summary>
    void DecimalChanged(string sr) {
        int showBit = 0;
        if(int.TryParse(sr, out showBit)){
            if(showBit >= 0 && showBit <= 10){
                AppSettings.Decimal = showBit;
                InitInstance();
                new InterfaceClass.Toast(StringDecoder.DecodeDecimalMsg("") + AppSettings.Decimal
                    + StringDecoder.DecodeDecimalMsg(""), false);
            }
            else{
                new InterfaceClass.Toast(StringDecoder.DecodeDecimalMsg(""), true);
                popItems[1].setElement(AppSettings.Decimal.ToString());
            }
        }
    }

    void SizeUnitState(int alli) {
        AppSettings.sizeUnit = (Algorithm.LengthUnit)alli;
        InitInstance();
        new InterfaceClass.Toast(StringDecoder.DecodeSizeUnitMsg("1Y+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    /// <summary>
    /// The same file-time string is used in the file path and in the saved attribute, so the saved
    /// record and its file name carry the same value.
    /// </summary>
    public void SaveFile(string fileName){
        XmlDocument xml = new XmlDocument();
        // ToFileTime counts 100-nanosecond intervals since 1601 UTC, so two saves in one session
        // get different names unless made within the same tick.
        string fileTime = DateTime.Now.ToFileTime().ToString();
        string savePath = Application.persistentDataPath + StringDecoder.DecodeSaveText("") + fileTitle + StringDecoder.DecodeSaveText("FQ==") + fileTime + StringDecoder.DecodeSaveText("");
        XmlElement root = xml.CreateElement(StringDecoder.DecodeSaveText("aGF2ZUZpbGU="));
        root.SetAttribute(StringDecoder.DecodeSaveText(""), items[0].value);
        root.SetAttribute(StringDecoder.DecodeSaveText("b3lwZQ=="), fileTitle);
        root.SetAttribute(StringDecoder.DecodeSaveText("b3lwZVN0cg=="), typeStr);
        root.SetAttribute(StringDecoder.DecodeSaveText("aHByaXRlU3Ry"), spriteStr);
        root.SetAttribute(StringDecoder.DecodeSaveText("f2F0ZQ=="), fileTime);
        // Saves the shared node index so the section can be located again when the record is
        // loaded.
        root.SetAttribute(StringDecoder.DecodeSaveText("dW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        xml.AppendChild(root);
        xml.Save(savePath);
        new InterfaceClass.Toast(StringDecoder.DecodeSaveText("06+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }
}
