/*
 * Drives a section-property screen. Start decodes a section number, builds the input rows and the
 * settings popup from layout assets keyed by that number, and fills the rows from the XML node
 * shared through GameManagerHelper. ReSetUnit converts the stored values from base units (mm, cm,
 * kg) into the units chosen in AppSettings, and every settings handler re-runs it after changing a
 * setting. A dropdown picks one of three calculations on a user-entered value, which UpdateResult
 * runs only when Detect returns 10. The screen can also save a bookmark XML file, open the 3DModel
 * scene or go back to the GameManager scene.
 */
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using System;
using System.Xml;
using Umeng;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager14 : MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView
{
    /// <summary>
    /// Rows built by HelpLayoutBuilder, addressed by fixed positions (for example 29 is the
    /// calculation dropdown, 30 the sub-choice, 31 the value entry), so the layout asset's order
    /// must match these indices.
    /// </summary>
    InterfaceClass.InputItem[] items;




    /// <summary>
    /// Reads and writes the static GameManagerHelper.node, so the section data outlives scene loads
    /// and is shared with whatever scene set it.
    /// </summary>
    private XmlNode node { get => GameManagerHelper.node; set => GameManagerHelper.node = value; }

    /// <summary>
    /// Settings popup entries in a fixed order: show units, decimals, size, area, property and mass
    /// units, and the model button.
    /// </summary>
    InterfaceClass.PopContainerItem[] popItems;





    private Text ResultTxt;

    /// <summary>
    /// Section number decoded in Start; it keys the layout asset path, the save file name and the
    /// node id passed back in GoBack.
    /// </summary>
    string No;
    public string typeStr { get; set; }

    string sprite;
    public string spriteStr { get => sprite; set => sprite = value; }

    // Start is called before the first frame update
    void Start()
    {
        Analytics.Event("计算机辅助结构设计");
        No = StringDecoder.cfg("CjQ=");
        Transform game = GameObject.Find("Game").transform;
        ResultTxt = game.Find("ResultTxt").GetComponent<Text>();

        ShowNotice(AppSettings.extraInfo);

        // The items array must exist before Init and the listener setup below, because both index
        // into it.
        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cfg("Y21scy8=") + No, this);
        this.Init(GameManagerHelper.node);
        items[29].AddDropdownListener(Choose);
        // Index 0 of the dropdown is the default state, which hides the sub-choice row, the same
        // as Choose(0).
        items[30].SetVisible(false);

        popItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.cfg("Y21scy8=") + No);

        // Each popup entry is first set to the current AppSettings value, then given its handler,
        // so setting the initial value is done before the listener is attached.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(OnSettingIsShowUnitChangeHandler);

        popItems[1].setElement(AppSettings.Decimal + "");
        popItems[1].addEventListener(OnSettingDecimalChangeHandler);

        popItems[2].setElement((int)AppSettings.sizeUnit);
        popItems[2].addEventListener(OnSettingSizeUnitChangeHandler);

        popItems[3].setElement((int)AppSettings.areaUnit);
        popItems[3].addEventListener(OnSettingAreaUnitChangeHandler);

        popItems[4].setElement((int)AppSettings.propertyUnit);
        popItems[4].addEventListener(OnSettingPropertyUnitChangeHandler);

        popItems[5].setElement((int)AppSettings.massUnit);
        popItems[5].addEventListener(OnSettingMassUnitChangeHandler);

        popItems[6].addEventListener(ModelButtonHandler);
    }

    private void ModelButtonHandler()
    {
        // Clearing extraInfo keeps ShowNotice silent when this scene is loaded again.
        AppSettings.extraInfo = "";
        // Records this class's name in GameManagerHelper before the scene switch, so the 3DModel
        // scene can read which screen opened it.
        GameManagerHelper.ScriptName = "GameManager14";
        SceneManager.LoadScene("3DModel");
    }

    private void OnSettingMassUnitChangeHandler(int i)
    {
        AppSettings.massUnit = (MassUnit)i;

        ReSetUnit();

        new InterfaceClass.Toast("已设置重量单位", false);
    }

    private void OnSettingPropertyUnitChangeHandler(int i)
    {
        AppSettings.propertyUnit = (LengthUnit)i;

        ReSetUnit();

        new InterfaceClass.Toast("已设置断面特性单位", false);
    }

    private void OnSettingAreaUnitChangeHandler(int i)
    {
        AppSettings.areaUnit = (LengthUnit)i;

        ReSetUnit();

        new InterfaceClass.Toast("已设置面积单位", false);  
    }

    private void OnSettingSizeUnitChangeHandler(int i)
    {
        AppSettings.sizeUnit = (LengthUnit)i;

        ReSetUnit();

        new InterfaceClass.Toast(StringDecoder.cfn("d4+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    /// <summary>
    /// Only text that parses as an int is handled. Unparsable text is ignored with no toast and no
    /// reset. Values from 0 to 10 are accepted; for example, "12" shows an error toast and restores
    /// the field to the current AppSettings.Decimal.
    /// </summary>
    private void OnSettingDecimalChangeHandler(string textStr)
    {
        int d = 0;
        if (int.TryParse(textStr, out d))
        {
            if (d >= 0 && d <= 10)
            {
                AppSettings.Decimal = d;

                ReSetUnit();

                new InterfaceClass.Toast("计算精度已设置成" + AppSettings.Decimal + "位", false);
            }
            else
            {
                new InterfaceClass.Toast("输入错误，输入" + '\n' + "有效值范围：0-10", true);
                popItems[1].setElement(AppSettings.Decimal + "");
            }
        }
    }

    private void OnSettingIsShowUnitChangeHandler(bool b)
    {
        AppSettings.isShowUnit = b;

        // Every row toggles its unit label, including rows that never got unit text.
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetUnitVisible(b);
        }

        new InterfaceClass.Toast("已更换单位显示方式", false);
    }

    /// <summary>
    /// Saves a bookmark as a single-element XML document under persistentDataPath/Saves. The file
    /// name and the stored date attribute are the same DateTime.Now.ToFileTime() value, a count of
    /// 100-ns ticks, so two saves in the same tick would share a path.
    /// </summary>
    public void SaveFile(string str)
    {
        XmlDocument doc = new XmlDocument();
        string name = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + "/Saves/" + No + StringDecoder.cfs("9Q==") + name + ".xml";
        XmlElement eve = doc.CreateElement(StringDecoder.cfs("iGF2ZUZpbGU="));
        eve.SetAttribute("CalcTitle", items[0].value);
        eve.SetAttribute(StringDecoder.cfs("j3lwZQ=="), No);
        eve.SetAttribute(StringDecoder.cfs("j3lwZVN0cg=="), typeStr);
        eve.SetAttribute(StringDecoder.cfs("iHByaXRlU3Ry"), sprite);
        eve.SetAttribute(StringDecoder.cfs("n2F0ZQ=="), name);
        eve.SetAttribute(StringDecoder.cfs("lW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(eve);
        doc.Save(path);
        new InterfaceClass.Toast(StringDecoder.cfs("M6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    /// <summary>
    /// Reconfigures the labels of row 31 for the chosen calculation. Choice 0 hides the sub-choice
    /// row; choices 1 and 2 show it, because UpdateResult uses its selection for them.
    /// </summary>
    private void Choose(int i)
    {
        InterfaceClass.LabelPanel SectionWidth = items[31] as InterfaceClass.LabelPanel;
        if (i == 0)
        {
            items[30].SetVisible(false);
            SectionWidth.label1.text = StringDecoder.cfi("4JW/5bqm");
            SectionWidth.titleLb.text = StringDecoder.cfi("RQ==");
            SectionWidth.label2.text = StringDecoder.cfi("ZA==");
        }
        else if (i == 1)
        {
            items[30].SetVisible(true);
            SectionWidth.label1.text = "柱型";
            SectionWidth.titleLb.text = StringDecoder.cfi("RW8=");
            SectionWidth.label2.text = StringDecoder.cfi("ZA==");
        }
        else
        {
            items[30].SetVisible(true);
            SectionWidth.label1.text = "组合形式";
            SectionWidth.titleLb.text = StringDecoder.cfi("ag==");
            SectionWidth.label2.text = StringDecoder.cfi("am0=");
        }
    }
    public void ClearInputs()
    {
        // Clears the user's value entry and fades out the shown result; the section-derived rows
        // are left as they are.
        items[31].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        ResultTxt.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void InitOutput()
    {
    }

    /// <summary>
    /// Shows a one-off "data loaded" toast when AppSettings.extraInfo carries text, then empties
    /// it. Only "" returns early, so a null argument still shows the toast.
    /// </summary>
    public void ShowNotice(string s)
    {
        if (s == "")
        {
            return;
        }
        new InterfaceClass.Toast("该截面的输入数据已和工程文件同步，" + '\n' + "成功载入"
                        , false);
        AppSettings.extraInfo = "";
    }

    private void Init(XmlNode sectionNode)
    {
        XmlAttributeCollection attributes = sectionNode.Attributes;
        // Attribute lookups assume the node has these keys; a missing one yields null and throws
        // on .Value.
        items[0].value = StringDecoder.cfu("W4ig") + attributes[StringDecoder.cfu("7XlwZQ==")].Value;
        items[9].value = attributes[StringDecoder.cfu("6g==")].Value;
        items[9].FitUnitText();
        items[11].FitUnitText();
        // Rows 9, 11 and 14 to 18 get FitUnitText before ReSetUnit writes their values and unit
        // text.
        for (int i = 14; i <= 18; i++)
        {
            items[i].FitUnitText();
        }
        items[25].value = attributes[StringDecoder.cfu("zWdh")].Value;
        // Fills every converted row so the screen opens already in the current unit settings.
        ReSetUnit();
    }

    /// <summary>
    /// Re-reads the raw attributes on every call and converts them from fixed stored units (lengths
    /// in mm, area and section properties in cm, mass in kg), so repeated unit changes never
    /// compound rounding. It is called from Init and after each unit or decimal change.
    /// </summary>
    private void ReSetUnit()
    {
        // double.Parse uses the current culture and throws on a missing or non-numeric attribute.
        double Value(string key) => double.Parse(nodeAttributes[key].Value);

        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(Value(StringDecoder.cfv("fg==")), LengthUnit.mm), true);
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(Value(StringDecoder.cfv("Xg==")), LengthUnit.mm), true);
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(Value(StringDecoder.cfv("WA==")), LengthUnit.mm), true);
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(Value(StringDecoder.cfv("Tg==")), LengthUnit.mm), true);
        items[8].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(Value(StringDecoder.cfv("fQ==")), LengthUnit.cm), true);
        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Value(StringDecoder.cfv("dXg=")), LengthUnit.cm), true);
        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Value(StringDecoder.cfv("dXgx")), LengthUnit.cm), true);
        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Value(StringDecoder.cfv("dXk=")), LengthUnit.cm), true);
        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Value(StringDecoder.cfv("dXkx")), LengthUnit.cm), true);
        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Value(StringDecoder.cfv("dXU=")), LengthUnit.cm), true);
        items[19].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(Value(StringDecoder.cfv("VXg=")), LengthUnit.cm), true);
        items[20].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(Value(StringDecoder.cfv("VXk=")), LengthUnit.cm), true);
        items[21].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(Value(StringDecoder.cfv("VXU=")), LengthUnit.cm), true);
        items[22].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Value(StringDecoder.cfv("a3g=")), LengthUnit.cm), true);
        items[23].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Value(StringDecoder.cfv("a3k=")), LengthUnit.cm), true);
        items[24].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Value(StringDecoder.cfv("a3U=")), LengthUnit.cm), true);
        items[26].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(Value(StringDecoder.cfv("ZDA=")), LengthUnit.cm), true);
        items[27].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(Value(StringDecoder.cfv("ZTA=")), LengthUnit.cm), true);
        items[11].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(Value(StringDecoder.cfv("UQ==")), MassUnit.kg), true);

        // Unit labels are rebuilt after the values, from the unit strings in UnitConversion, with
        // fixed suffixes appended for the power-type rows.
        for (int i = 3; i <= 6; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
        }
        items[8].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cfv("/rI="));
        for (int i = 14; i <= 18; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfv("YjQ="));
        }
        for (int i = 19; i <= 21; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        }
        for (int i = 22; i <= 24; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfv("/rM="));
        }
        items[26].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[27].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[11].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cfv("E20="));
    }

    /// <summary>
    /// Runs the calculation chosen in row 29 on the value in row 31, but only when Detect returns
    /// 10.
    /// </summary>
    public void UpdateResult() {

        bool isVip = Detect()==10;
        if (isVip)
        {
            string result="";
            double inputVal=0;
            // Text that does not parse leaves inputVal at 0, and the calculation still runs on it.
            double.TryParse(items[31].value,out inputVal);
            switch(items[29].selectedIndex){
                case 0:
                    result=SteelWeightCalculator.DescribeSteelPlateMass(inputVal,double.Parse(nodeAttributes[StringDecoder.cfk("lA==")].Value));
                    break;
                case 1:
                    // Sub-choice indices 0, 1 and 2 become 1, 2 and 3. Anything from 3 up selects
                    // the same attribute as 3, and that number is also passed to the calculator.
                    int i= items[30].selectedIndex+1;
                    if(i==1){
                        result = SectionCalculator.Slenderness(i,inputVal,double.Parse(nodeAttributes[StringDecoder.cfk("kHg=")].Value));
                    }
                    else if(i==2){
                        result = SectionCalculator.Slenderness(i,inputVal,double.Parse(nodeAttributes[StringDecoder.cfk("kHk=")].Value));
                    }
                    else{ 
                        result = SectionCalculator.Slenderness(i,inputVal,double.Parse(nodeAttributes[StringDecoder.cfk("kHU=")].Value));
                    }
                    break;
                 case 2:
                    int j = items[30].selectedIndex+1;
                    // Calculation 2 takes an extra node attribute l alongside the per-choice
                    // attribute and the user's value; for example, sub-choice index 1 gives j = 2
                    // and the second attribute.
                    double l=double.Parse(nodeAttributes[StringDecoder.cfk("uA==")].Value); 
                    if(j==1){
                        result = SectionCalculator.EulerCriticalStress(j,double.Parse(nodeAttributes[StringDecoder.cfk("sHg=")].Value),
                        l,inputVal); 
                    }
                    else if(j==2){
                         result = SectionCalculator.EulerCriticalStress(j,double.Parse(nodeAttributes[StringDecoder.cfk("sHk=")].Value),
                        l,inputVal); 
                    }
                    else{
                         result = SectionCalculator.EulerCriticalStress(j,double.Parse(nodeAttributes[StringDecoder.cfk("sHU=")].Value),
                        l,inputVal); 
                    }    
                    break;                    
            }
            // The label is emptied first so DOText animates the new text in over one second with
            // rich text on. A dropdown index outside 0 to 2 leaves result empty.
            ResultTxt.text = "";
            ResultTxt.DOText(result.ToString(), 1, true, ScrambleMode.None, null);
        }
        else
        {
            // Senior accounts get an upgrade dialog whose button opens the contact page; other
            // accounts fall through to the purchase container.
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.ConfirmDialog dialog = new InterfaceClass.ConfirmDialog(true);
                dialog.SetTitleAndContent("抱歉，该功能仅对尊贵的授" + '\n' + "权加密版商业用户开放" + '\n' + "您可以很方便地在菜单" + '\n' + "用数据同步将旧版本" + '\n' + "修改数据导入到新版本" + '\n' + "尊享新版本带来的更多便利", "了解详情");
                dialog.Show();
                dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
                return;
            }
            GameObject.Find(StringDecoder.cfk("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
        }
    }

    /// <summary>
    /// Always reads through the node property, so it reflects whatever GameManagerHelper.node holds
    /// at the time of the call.
    /// </summary>
    private XmlAttributeCollection nodeAttributes { get { return node.Attributes; } }

    /// <summary>
    /// Returns 10 only when a stored registration exists and characters 2 to 7 of the code equal
    /// six characters taken from the device identifier, the user name and the user number, and
    /// RegistrationValidator.cce also accepts the code. Any exception, such as a user name under
    /// four characters or a code under eight characters, is swallowed and gives -10.
    /// </summary>
    int Detect()
    {

        try
        {
            if (ObscuredPrefs.HasKey("RegisterCode"))
            {
                string registerCode = AppSettings.registrationCode;
                string lengthCodeStr = registerCode.Substring(2, 6);
                string[] securitySecondFrame = 
                {
                        SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1),
                        ObscuredPrefs.GetString("UserName", "")[3]+"",
                        SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1),
                        (ObscuredPrefs.GetInt("UserNumber", 0)+"").Substring(0, 1),
                        (ObscuredPrefs.GetInt("UserNumber", 0)+"")[(ObscuredPrefs.GetInt("UserNumber", 0)+"").Length-1]+"",
                        SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                    };
                bool isVIP = lengthCodeStr == string.Concat(securitySecondFrame);
                Func<bool> reSignFunc = () =>
                {
                    return isVIP && ImageAdapt.RegistrationValidator.cce("RegisterCode", registerCode, ObscuredPrefs.GetString("UserName", ""));
                };
                if (reSignFunc())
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


    #region BackButton
    public void GoBack()
    {
        // Passes the section number back so the GameManager scene can return to this node.
        MainManager.nodeID = No;
        SceneManager.LoadScene("GameManager");
    }
    #endregion
}
