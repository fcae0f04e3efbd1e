/*
 * Shows the stored properties of one section record in a Unity scene and computes a single derived
 * result from a value the user types in. Start builds the input items and the settings pop-ups
 * from layouts keyed by nodeID, fills the items from the XML node shared through
 * GameManagerHelper, and wires the listeners. Settings changes write to AppSettings and call
 * ChangeType, so the shown values are reformatted in the newly chosen units. UpdateResult runs the
 * registration check first, then picks a calculator from the dropdown at items[25] and animates
 * the text into showText, while SaveFile writes a small XML record of the current item.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System.Xml;
using InterfaceClass;
using Algorithm;
using CodeStage.AntiCheat.Storage;

public class GameManager17 : MonoBehaviour , IUnitPanel , ISectionView , IResettable , IResultView , INodeSaver , IDataView {

	// 属性
	private XmlNode node
    {
        // Reads and writes the static GameManagerHelper.node, so the node is shared with any other
        // code using that helper rather than owned by this component.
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
    /// Accessing this when node is null throws NullReferenceException, and every ChangeType and
    /// UpdateResult lookup goes through it.
    /// </summary>
    private XmlAttributeCollection nodeAttributes
    {
        get
        {
            return node.Attributes;
        }
    }
    /// <summary>
    /// SaveFile copies these two values into the saved record's attributes.
    /// </summary>
    public string spriteStr { get; set; }//单元编号
    public string typeStr { get; set; }//图形类型    

    // 域
    private InterfaceClass.InputItem[] items;
    /// <summary>
    /// Indexes 0 to 6 are the unit toggle, decimal places, size, area, property and mass units, and
    /// the return action, in that order.
    /// </summary>
    private InterfaceClass.PopContainerItem[] popContainerItems;
    private Text showText;
    /// <summary>
    /// Also serves as the layout key suffix, the saved file name part and the value handed back to
    /// MainManager in GoBack.
    /// </summary>
    private string nodeID;

    // 方法
    #region Main method

    void Start()
    {
        Umeng.Analytics.Event(ConstCode.UmengTitle);

        //取得节点
        nodeID = ConstCode.CornerStr;

        //取得角点值
        Transform group = GameObject.Find(ConstCode.showResultStr).transform;
        // GameObject.Find returns null when no object has that name, and the following Find then
        // throws.
        showText = group.Find(ConstCode.resultStr).GetComponent<Text>();

        // Runs before the layout exists because it only raises a toast and clears
        // AppSettings.extraInfo, which makes the message appear once.
        ShowPendingMessage(AppSettings.extraInfo);

        //初始化
        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(ConstCode.InitStr + nodeID,this);
        // Must come after BuildHelpLayout, because InitItems and ChangeType index straight into
        // items.
        InitItems(GameManagerHelper.node);

        // Choice 0 hides the mode selector items[26] and relabels the input items[27]; choice 1
        // shows it with other labels, and any other index, for example 2, takes the default
        // branch.
        items[25].AddDropdownListener(delegate (int nw) {
            LabelPanel item = (items[27]) as LabelPanel;
            switch (nw)
            {
                case 0:
                    items[26].SetVisible(false);
                    item.label1.text = ConstCode.Xin;
                    item.titleLb.text = ConstCode.X;
                    item.label2.text = ConstCode.O;
                    break;
                case 1:
                    items[26].SetVisible(true);
                    item.label1.text = ConstCode.Y;
                    item.titleLb.text = ConstCode.YStr;
                    item.label2.text = ConstCode.O;
                    break;
                default:
                    items[26].SetVisible(true);
                    item.label1.text = ConstCode.YStr;
                    item.titleLb.text = ConstCode.BrXStr;
                    item.label2.text = ConstCode.HorXi;
                    break;
            }
        });
        // Starts hidden, matching the labels set for choice 0.
        items[26].SetVisible(false);

        popContainerItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(ConstCode.InitStr + nodeID);
        // Toggling this shows or hides the unit text on every item and stores the choice in
        // AppSettings.
        popContainerItems[0].setElement(AppSettings.isShowUnit);
        popContainerItems[0].addEventListener(delegate (bool isShow) {
            AppSettings.isShowUnit = isShow;
            foreach (InputItem item in items)
            {
                item.SetUnitVisible(isShow);
            }
            new Toast(ConstCode.UnitStr, false);
        });

        popContainerItems[1].setElement(AppSettings.Decimal.ToString());
        popContainerItems[1].addEventListener(delegate (string param) {
            // Only whole numbers from 0 to 10 are accepted: "4" is stored and the values are
            // reformatted, "11" raises the restriction toast and puts back the old value, and text
            // that does not parse as an integer changes nothing.
            int decimalValue = 0;
            if (int.TryParse(param, out decimalValue))
            {
                if (decimalValue >= 0 && decimalValue <= 10)
                {
                    AppSettings.Decimal = decimalValue;
                    ChangeType();
                    new Toast(ConstCode.ChangeDecimalStr + AppSettings.Decimal + ConstCode.DecimalStr, false);
                }
                else
                {
                    new Toast(ConstCode.RestrictionStr, true);
                    popContainerItems[1].setElement(AppSettings.Decimal.ToString());
                }
            }

        });

        // Each unit dropdown casts its selected index straight to the unit enum, so the order of
        // its options must match the enum order; the area and property settings are stored as
        // LengthUnit.
        popContainerItems[2].setElement((int)AppSettings.sizeUnit);
        popContainerItems[2].addEventListener(delegate (int nw) {
           
            AppSettings.sizeUnit = (LengthUnit)nw;
            ChangeType();
            new Toast(ConstCode.ChangeSizeStr, false);
        });

        popContainerItems[3].setElement((int)AppSettings.areaUnit);
        popContainerItems[3].addEventListener(delegate (int nw) {
            
            AppSettings.areaUnit = (LengthUnit)nw;
            ChangeType();
            new Toast(ConstCode.ChangeAreaStr, false);
        });

        popContainerItems[4].setElement((int)AppSettings.propertyUnit);
        popContainerItems[4].addEventListener(delegate (int nw) {
          
            AppSettings.propertyUnit = (LengthUnit)nw;
            ChangeType();
            new Toast(ConstCode.ChangePropertyStr, false);
        });

        popContainerItems[5].setElement((int)AppSettings.massUnit);
        popContainerItems[5].addEventListener(delegate (int nw) {
            
            AppSettings.massUnit = (MassUnit)nw;
            ChangeType();
            new Toast(ConstCode.ChangeMassStr, false);
        });

        // Clears extraInfo and sets ScriptName before loading, so the loaded scene can read which
        // scene to open.
        popContainerItems[6].addEventListener(delegate ()
        {
            AppSettings.extraInfo = "";
            GameManagerHelper.ScriptName = ConstCode.Prograss36Or37Or36;
            SceneManager.LoadScene(ConstCode.Prograss36Or37Or36);
        });



    }


    public void UpdateResult()
    {
        // Any sign other than NullSign stops the calculation: senior accounts get a dialog whose
        // button opens the contact page, and other users get the purchase container on the music
        // object.
        if (CheckRegistionSign() != ConstCode.NullSign)
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog warning = new ConfirmDialog(true);
                warning.SetTitleAndContent(ConstCode.SeniorAccountLimitStr, ConstCode.FunctionLimitStr);
                warning.Show();
                warning.SetButton1Action(delegate ()
                {
                    MainManager.mainManager.OpenContactPage();
                });
            }
            else
            {
                GameObject.Find(ConstCode.MusicObjectName).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }

            return;
        }

        string sResult = "";     // 结果值
        double value = 0;       // 输入值

        // If the text does not parse, value stays 0 and the calculation still runs with 0.
        double.TryParse(items[27].value, out value); // 获取输入值

        // Dropdown indexes outside 0 to 2 leave sResult empty, so the result label just clears.
        switch (items[25].selectedIndex)  // 获取计算结果
        {
            case 0: // 极限强度
                {
                    // double.Parse throws if the attribute text is not a number, and a missing
                    // attribute gives a null entry that throws when Value is read.
                    sResult = SteelWeightCalculator.DescribeSteelPlateMass(value, double.Parse(nodeAttributes[ConstCode.j2].Value));
                    break;
                }
            case 1: // 单位强度
                {
                    // Selector index 0 gives mode 1 and uses the hw attribute; index 1 gives mode
                    // 2 and uses iH instead.
                    int tension1Mode = items[26].selectedIndex + 1;
                    if (tension1Mode == 1)
                        sResult = SectionCalculator.Slenderness(tension1Mode, value, double.Parse(nodeAttributes[ConstCode.hw].Value));
                    else
                        sResult = SectionCalculator.Slenderness(tension1Mode, value, double.Parse(nodeAttributes[ConstCode.iH].Value));
                    break;
                }
            case 2:
                {
                    // Same mapping as above: mode 1 pairs kw with iz, and any other mode pairs kH
                    // with iz.
                    int tension2Mode = items[26].selectedIndex + 1;
                    if (tension2Mode == 1)
                        sResult = SectionCalculator.EulerCriticalStress(tension2Mode, double.Parse(nodeAttributes[ConstCode.kw].Value), double.Parse(nodeAttributes[ConstCode.iz].Value), value);
                    else
                        sResult = SectionCalculator.EulerCriticalStress(tension2Mode, double.Parse(nodeAttributes[ConstCode.kH].Value), double.Parse(nodeAttributes[ConstCode.iz].Value), value);
                    break;
                }

        }

        // Clearing first makes the tween type the whole result in from empty over one second.
        showText.text = "";
        showText.DOText(sResult.ToString(), 1f);

    }

    /// <summary>
    /// Returns NullSign only when a registration key is stored, the six built characters equal
    /// characters 2 to 7 of the code, and the validator accepts it. Any exception is caught and
    /// gives ErrorSign, for example a stored user name of three characters, where index 3 is out of
    /// range.
    /// </summary>
    private string CheckRegistionSign()
    {
        try
        {
            if (ObscuredPrefs.HasKey(ConstCode.RegistrationCodeKey))
            {
                string code = AppSettings.registrationCode;
                string deviceId = SystemInfo.deviceUniqueIdentifier;
                string activateDate = ObscuredPrefs.GetInt(ConstCode.ActivateDateKey, 0).ToString();

                // Each part adds one character, giving a six-character string taken from the
                // device id, the user name and the first and last digits of the activation date.
                string check = deviceId.ToLower().Substring(8, 1)
                    + ObscuredPrefs.GetString(ConstCode.UserNameKey, "")[3]
                    + deviceId.ToUpper().Substring(3, 1)
                    + activateDate.Substring(0, 1)
                    + activateDate.Substring(activateDate.Length - 1, 1)
                    + deviceId.ToLower().Substring(0, 1);

                // Substring(2, 6) throws for codes shorter than eight characters, and the catch
                // below turns that into ErrorSign.
                if (code.Substring(2, 6) == check && ImageAdapt.RegistrationValidator.cce(ConstCode.RegistrationSalt, code, ObscuredPrefs.GetString(ConstCode.UserNameKey, "")))
                {
                    return ConstCode.NullSign;
                }
            }
        }
        catch (System.Exception)
        {
        }
        return ConstCode.ErrorSign;
    }

    #endregion



    /// <summary>
    /// Copies the name and the two raw attribute strings at items 0, 10 and 23 without conversion,
    /// sizes the unit labels, then leaves all unit-dependent values to ChangeType.
    /// </summary>
    private void InitItems(System.Xml.XmlNode selectedNode)
    {
        XmlAttributeCollection attributes = selectedNode.Attributes;

        items[0].value = attributes[ConstCode.EditDataStr].Value;
        items[10].value = attributes[ConstCode.ig].Value;
        items[10].FitUnitText();
        items[12].FitUnitText();
        items[15].FitUnitText();
        items[16].FitUnitText();

        items[23].value = attributes[ConstCode.EditeXWith].Value;
        
        ChangeType();
    }



    /// <summary>
    /// Parses the node's attributes again on every call, so the shown values always follow the
    /// current AppSettings units. Stored sizes are read as mm, area and properties as cm, and mass
    /// as kg, and the ², ³ and ⁴ suffixes are added to the unit names.
    /// </summary>
    private void ChangeType()
    {
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[ConstCode.j0].Value), LengthUnit.mm), true);
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[ConstCode.j4].Value), LengthUnit.mm), true);
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[ConstCode.j6].Value), LengthUnit.mm), true);
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[ConstCode.j7].Value), LengthUnit.mm), true);
        items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[ConstCode.j8].Value), LengthUnit.mm), true);
        // Covers items 3 to 7 inclusive, which are the five size values set just above.
        for (int i = 3; i <= 7; i++)
        {             
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);        
        }

        items[9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(double.Parse(nodeAttributes[ConstCode.j5].Value), LengthUnit.cm), true);
        items[9].SetUnitText(UnitConversion.SectionAreaUnitStr + "²");

        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[ConstCode.k2].Value), LengthUnit.cm), true);
        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[ConstCode.k3].Value), LengthUnit.cm), true);
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + "⁴");
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + "⁴");

        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[ConstCode.k4].Value), LengthUnit.cm), true);
        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[ConstCode.k5].Value), LengthUnit.cm), true);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr);

        items[19].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[ConstCode.k6].Value), LengthUnit.cm), true);
        items[20].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[ConstCode.k7].Value), LengthUnit.cm), true);
        items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr + "³");
        items[20].SetUnitText(UnitConversion.SectionPropertyUnitStr + "³");

        items[21].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[ConstCode.k8].Value), LengthUnit.cm), true);
        items[21].SetUnitText(UnitConversion.SectionPropertyUnitStr);

        items[12].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[ConstCode.iA].Value), MassUnit.kg), true);
        items[12].SetUnitText(UnitConversion.MassUnitStr + "/m");
    }


    /// <summary>
    /// The record goes under persistentDataPath, with nodeID and a timestamp in its name, so each
    /// save creates a new file rather than overwriting an earlier one.
    /// </summary>
    public void SaveFile(string fileName)
    {
        XmlDocument xmlDoc = new XmlDocument();

        // ToFileTime counts 100-nanosecond ticks, and the same string is written as the record's
        // date attribute.
        string time = System.DateTime.Now.ToFileTime().ToString();
        string file = Application.persistentDataPath + ConstCode.ProgramFile + nodeID + ConstCode.Split + time + ConstCode.XmlStr;

        XmlElement grandFatherElement = xmlDoc.CreateElement(ConstCode.programStr);

        // The name the user typed in items[0] is stored as the record's file name attribute; the
        // fileName argument is not used here.
        grandFatherElement.SetAttribute(ConstCode.fileNameStr, items[0].value);
        grandFatherElement.SetAttribute(ConstCode.gm, nodeID);
        grandFatherElement.SetAttribute(ConstCode.typeStr, typeStr);
        grandFatherElement.SetAttribute(ConstCode.spriteStrStr, spriteStr);
        grandFatherElement.SetAttribute(ConstCode.dateSrt, time);
        grandFatherElement.SetAttribute(ConstCode.nodeIndexStr, GameManagerHelper.NodeIndex.ToString());

        // 将头添加到父节点上
        xmlDoc.AppendChild(grandFatherElement);

        xmlDoc.Save(file);

        new Toast(ConstCode.SaveSuccess, false);

    }


    public void ShowPendingMessage(string path)
    {
        // Only the empty string returns early; any other value, null included, shows the toast and
        // clears extraInfo.
        if (path == "")
        {
            return;
        }  
            
        new Toast(ConstCode.ReturnprogramStr, false);
        AppSettings.extraInfo = "";
    }

    /// <summary>
    /// Fades out and clears both the typed input on items[27] and the result label.
    /// </summary>
    public void ClearInputs()
    {
        ((items[27].objTransform).GetComponentInChildren<LabelCtrl>()).FadeAndClearInput();
        (showText.GetComponent<LabelCtrl>()).FadeAndClearLabel();
    }

    public void GoBack()
    {
        // Sets MainManager.nodeID before loading, so the next scene knows which record it came
        // back from.
        MainManager.nodeID = nodeID;
        SceneManager.LoadScene(ConstCode.ExpendBySceneName);
    }

    public void InitOutput()
    {
    }


}
