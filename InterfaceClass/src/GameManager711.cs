/*
 * Runs one section-property screen. Start builds the input layout and the settings popups, shows
 * the shared XML node's attributes in the current units, and attaches the dropdown and popup
 * handlers. Unit and decimal handlers write to AppSettings and then call RefreshValues, which
 * reads the node again through nodeAttributes on every call. UpdateResult and RecalculateResult
 * run only when CheckRegistration returns 10. They pick one of three calculations from the
 * items[23] dropdown and animate the text into resultText. Saving writes a small XML file under
 * the persistent data path that records the item, type, sprite string and node index.
 */
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using InterfaceClass;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;


/// <summary>
/// Every member reaches its widgets by fixed index. The layout from BuildHelpLayout must have at
/// least 26 entries because index 25 is used, and the popup list must have at least 6.
/// </summary>
public class GameManager711 : MonoBehaviour,IUnitPanel,ISectionView,IResettable,IResultView,INodeSaver,IDataView
{
    
    /// <summary>
    /// Index-addressed widgets: 0 holds the title, 3 to 21 show the node's values, 23 picks the
    /// calculation, 24 picks the direction or axis, and 25 takes the user's input.
    /// </summary>
    InterfaceClass.InputItem[] items;
    /// <summary>
    /// Settings popups in a fixed order: show-unit toggle, decimals, size unit, area unit, property
    /// unit and mass unit.
    /// </summary>
    InterfaceClass.PopContainerItem[] popItems;
    /// <summary>
    /// Found under a named scene object in Start; the calculation methods replace its text with a
    /// tween.
    /// </summary>
    Text resultText;
    //内存项名
    string itemName;
    //类型
    string typeName;
    //剖面图图片string
    string spriteString;

    //计算结果保留位数
    void OnDecimalChanged(string a)
    {
        // A parse failure leaves the method without doing anything, so the popup keeps whatever
        // the user typed.
        int i = 0;
        if (int.TryParse(a, out i))
        {
            // Inclusive range check: "3" is stored and the values are refreshed, while "12" shows
            // the error toast and resets the popup to the stored value.
            if (i >= 0 && i <= 10)
            {
                AppSettings.Decimal = i;
                RefreshValues();
                new Toast(StringDecoder.dbh("") + AppSettings.Decimal + StringDecoder.dbh("智睿短柱保留"), false);
                return;
            }
            new Toast(StringDecoder.dbh("请输入0-10之间的正整数智睿短柱计算结果保留小数位数必须为0-10之间的正整数"), true);
            popItems[1].setElement("" + AppSettings.Decimal);
        }
    }
    /// <summary>
    /// Reads through to the shared GameManagerHelper.node on every access, so a node replaced
    /// elsewhere is picked up by the next refresh or calculation.
    /// </summary>
    XmlAttributeCollection nodeAttributes
    {
        get { return node.Attributes; }
    }
    //xml项节点
    XmlNode node
    {
        // The node is stored on GameManagerHelper rather than on this instance, so setting it here
        // changes it for every reader of that helper.
        get { return GameManagerHelper.node; }
        set { GameManagerHelper.node = value; }
    }

    //剖面图图片string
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

    //类型
    public string typeStr
    {
        get
        {
            return typeName;
        }

        set
        {
            typeName = value;
        }
    }

    /// <summary>
    /// The order matters: resultText and items must exist before ShowNode writes values into them.
    /// The dropdown listener is attached only after the node is shown.
    /// </summary>
    void Start()
    {
        Umeng.Analytics.Event(StringDecoder.dbb("GCA8HS88HQkwLiY="));
        itemName = StringDecoder.dbb("VzEx");
        Transform transform = GameObject.Find(StringDecoder.dbb("GDc2MyAkCD8vJTcsNw==")).transform;
        resultText = transform.Find(StringDecoder.dbb("GDc2MyAkCD8vJTc=")).GetComponent<Text>();
        // Shows the pending message, if there is one, and clears it so it appears once.
        ShowPendingMessage(AppSettings.extraInfo);
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dbb("OG1scy8=") + itemName, this);
        ShowNode(GameManagerHelper.node);
		items[23].AddDropdownListener(OnCalcTypeChanged);
		// Starts hidden to match calculation index 0, which does not use a direction;
		// OnCalcTypeChanged shows it for the other types.
		items[24].SetVisible(false);
		popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.dbb("OG1scy8=") + itemName);
        // Each popup is first set to the current AppSettings value and then given its handler.
        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(OnShowUnitChanged);
        popItems[1].setElement("" + AppSettings.Decimal);
        popItems[1].addEventListener(OnDecimalChanged);
        popItems[2].setElement((int)AppSettings.sizeUnit);
        popItems[2].addEventListener(OnSizeUnitChanged);
        popItems[3].setElement((int)AppSettings.areaUnit);
        popItems[3].addEventListener(OnAreaUnitChanged);
        popItems[4].setElement((int)AppSettings.propertyUnit);
        popItems[4].addEventListener(OnPropertyUnitChanged);
        popItems[5].setElement((int)AppSettings.massUnit);
        popItems[5].addEventListener(OnMassUnitChanged);
    }

	//保存文件
	public void SaveFile(string bfz)
	{
		XmlDocument xmlDocument = new XmlDocument();
		// ToFileTime yields a count of 100-nanosecond ticks. Used both in the file name and as an
		// attribute, it ties each saved file to its save instant.
		string text = System.DateTime.Now.ToFileTime().ToString();
		string text2 = Application.persistentDataPath + StringDecoder.dbm("Ng==") + itemName + StringDecoder.dbm("sA==") + text + StringDecoder.dbm("Wg==");
		XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.dbm("zWF2ZUZpbGU="));
		// The saved name comes from the title widget that ShowNode fills in.
		xmlElement.SetAttribute(StringDecoder.dbm("2GlsZU5hbWU="), items[0].value);
        xmlElement.SetAttribute(StringDecoder.dbm("ynlwZQ=="), itemName);
        xmlElement.SetAttribute(StringDecoder.dbm("ynlwZVN0cg=="), typeName);
        xmlElement.SetAttribute(StringDecoder.dbm("zXByaXRlU3Ry"), spriteString);
        xmlElement.SetAttribute(StringDecoder.dbm("2mF0ZQ=="), text);
		// The node index is stored so a saved file can point back to the node it was made from.
		xmlElement.SetAttribute(StringDecoder.dbm("0G9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		xmlDocument.AppendChild(xmlElement);
		xmlDocument.Save(text2);
		new Toast(StringDecoder.dbm("已保存到"), false);
	}

	//保存文件
	public void SaveXmlFile(string a)
	{
		XmlDocument document = new XmlDocument();
		// Builds the same file layout as SaveFile: same path pattern, root element and attribute
		// set.
		string fileTime = System.DateTime.Now.ToFileTime().ToString();
		string path = Application.persistentDataPath + StringDecoder.dbm("Ng==") + itemName + StringDecoder.dbm("sA==") + fileTime + StringDecoder.dbm("Wg==");
		XmlElement root = document.CreateElement(StringDecoder.dbm("zWF2ZUZpbGU="));
		root.SetAttribute(StringDecoder.dbm("2GlsZU5hbWU="), items[0].value);
        root.SetAttribute(StringDecoder.dbm("ynlwZQ=="), itemName);
        root.SetAttribute(StringDecoder.dbm("ynlwZVN0cg=="), typeName);
        root.SetAttribute(StringDecoder.dbm("zXByaXRlU3Ry"), spriteString);
        root.SetAttribute(StringDecoder.dbm("2mF0ZQ=="), fileTime);
		root.SetAttribute(StringDecoder.dbm("0G9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		document.AppendChild(root);
		document.Save(path);
		new Toast(StringDecoder.dbm("已保存到"), false);
	}

    public void UpdateResult()
    {
		// A calculation runs only when the check returns exactly 10. Any other value leads to the
		// dialog or purchase branch below.
		if (CheckRegistration() == 10)
        {
            string result = "";
            double inputValue = 0;
            // If the input is not a number, TryParse leaves inputValue at 0 and the calculation
            // still runs.
            double.TryParse(items[25].value, out inputValue);
			int calcType = items[23].selectedIndex;
            // A dropdown index outside 0 to 2 leaves result empty, so resultText is cleared.
            switch (calcType)
            {			
                case 0:
					// Each case reads its constants from node attributes with double.Parse, so
					// those attributes must exist and hold numbers or the call throws.
					result = SteelWeightCalculator.DescribeSteelPlateMass(inputValue, double.Parse(nodeAttributes[StringDecoder.dbf("DA==")].Value));
                    break;
                case 1:
					// The dropdown is zero-based and the calculator takes 1 or 2. Index 0 becomes
					// 1 and uses the first attribute; any other index uses the second.
					int direction = items[24].selectedIndex + 1;
					if (direction == 1)
                    {
						result = SectionCalculator.Slenderness(direction, inputValue, double.Parse(nodeAttributes[StringDecoder.dbf("CHg=")].Value));
                    }
                    else
                    {
						result = SectionCalculator.Slenderness(direction, inputValue, double.Parse(nodeAttributes[StringDecoder.dbf("CHk=")].Value));
                    }
                    break;
                case 2:
					// This value is shared by both axes; only the second attribute depends on the
					// selected axis.
					double baseValue = double.Parse(nodeAttributes[StringDecoder.dbf("IA==")].Value);
					int axis = items[24].selectedIndex + 1;
                    if (axis == 1)
                    {						
						result = SectionCalculator.EulerCriticalStress(axis, double.Parse(nodeAttributes[StringDecoder.dbf("KHg=")].Value), baseValue, inputValue);
                    }
                    else
                    {
						result = SectionCalculator.EulerCriticalStress(axis, double.Parse(nodeAttributes[StringDecoder.dbf("KHk=")].Value), baseValue, inputValue);
                    }
                    break;
            }
            // Clearing first lets the one-second DOText tween type the new result from empty
            // rather than morph from the old text.
            resultText.text = "";
            resultText.DOText("" + result, 1f, true, ScrambleMode.None, null);
        } else {
			// Failed check: senior accounts get a confirm dialog whose first button opens the
			// contact page; other accounts get the purchase container reopened.
			if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.dbf("5collOW3nui3mg=="), StringDecoder.dbf("5bCG6Lez6L2s6auY57qn54mI"));
                dialog.Show();
                dialog.SetButton1Action(delegate
                {
                    MainManager.mainManager.OpenContactPage();
                });
            }
            else
            {
                GameObject.Find(StringDecoder.dbf("GCszNAU8Iz8vNzY")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
		}  
    }
    public void ClearInputs()
    {
        // Clears both the input field and the result label through their LabelCtrl components.
        items[25].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }
    public void InitOutput()
    {
       
    }
    //计算
    public void RecalculateResult()
    {
        // Goes through the same steps as UpdateResult: registration gate, dropdown-selected
        // calculation, tweened result or the account-based prompt.
        if (CheckRegistration() == 10)
        {
            string result = "";
            double inputValue = 0;
            double.TryParse(items[25].value, out inputValue);
            int calcType = items[23].selectedIndex;
            switch (calcType)
            {
                case 0:
                    result = SteelWeightCalculator.DescribeSteelPlateMass(inputValue, double.Parse(nodeAttributes[StringDecoder.dbf("DA==")].Value));
                    break;
                case 1:
                    int direction = items[24].selectedIndex + 1;
                    if (direction == 1)
                    {
                        result = SectionCalculator.Slenderness(direction, inputValue, double.Parse(nodeAttributes[StringDecoder.dbf("CHg=")].Value));
                    }
                    else
                    {
                        result = SectionCalculator.Slenderness(direction, inputValue, double.Parse(nodeAttributes[StringDecoder.dbf("CHk=")].Value));
                    }
                    break;
                case 2:
                    double baseValue = double.Parse(nodeAttributes[StringDecoder.dbf("IA==")].Value);
                    int axis = items[24].selectedIndex + 1;
                    if (axis == 1)
                    {
                        result = SectionCalculator.EulerCriticalStress(axis, double.Parse(nodeAttributes[StringDecoder.dbf("KHg=")].Value), baseValue, inputValue);
                    }
                    else
                    {
                        result = SectionCalculator.EulerCriticalStress(axis, double.Parse(nodeAttributes[StringDecoder.dbf("KHk=")].Value), baseValue, inputValue);
                    }
                    break;
            }
            resultText.text = "";
            resultText.DOText("" + result, 1f, true, ScrambleMode.None, null);
        }
        else
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.dbf("5collOW3nui3mg=="), StringDecoder.dbf("5bCG6Lez6L2s6auY57qn54mI"));
                dialog.Show();
                dialog.SetButton1Action(delegate
                {
                    MainManager.mainManager.OpenContactPage();
                });
            }
            else
            {
                GameObject.Find(StringDecoder.dbf("GCszNAU8Iz8vNzY")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
    }   

    

    //验证账号是否有效
    int CheckRegistration()
    {
        // Any exception becomes -10. This covers a registration code shorter than 8 characters, a
        // stored string with fewer than 4 characters, or a short device identifier.
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.dbe("CDldLRV8BHQ=")))
            {
                string code = AppSettings.registrationCode;
                // Takes the six characters starting at index 2 of the stored code and compares
                // them with six characters assembled from the device identifier and stored
                // preference values.
                string codePart = code.Substring(2, 6);
                // The six pieces are a lower-case device identifier character, the fourth
                // character of a stored string, an upper-case device identifier character, the
                // first digit of one stored integer, the last digit of another, and the first
                // lower-case device identifier character.
                string expected = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecoder.dbe("bCw9KGIyNGc9Jg=="), "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.dbe("ZGVjb25k"), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecoder.dbe("em9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.dbe("em9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (codePart == expected)
                {
                    // Both the character match and this validator must pass before 10 is returned.
                    if (ImageAdapt.RegistrationValidator.cce(StringDecoder.dbe("BzxZMkUeFyM1NCU+LQ=="), code, ObscuredPrefs.GetString(StringDecoder.dbe("CDldLRVkIxoQDA=="), "")))
                    {
                        return 10;
                    }
                }
            }
            return -10;
        }
        catch (Exception)
        {
            return -10;
        }
    }
    
    void OnPropertyUnitChanged(int a)
    {
        // Each unit handler stores the new unit and then refreshes, so the displayed values are
        // converted again from the node's raw attributes.
        AppSettings.propertyUnit = (LengthUnit)a;
        RefreshValues();
        new Toast(StringDecoder.dbk("已切换为常用单位"), false);
    }

    void OnAreaUnitChanged(int a)
    {
        AppSettings.areaUnit = (LengthUnit)a;
        RefreshValues();
        new Toast(StringDecoder.dbj("已切换为常用单位"), false);
    }
    
    //xml项节点
    void ShowNode(XmlNode a)
    {
        // Reads the node passed in, while RefreshValues reads the shared helper node. Start passes
        // the shared node, so both read the same data.
        XmlAttributeCollection nodeAttributes = a.Attributes;
        items[0].value = StringDecoder.dbo("D7el") + nodeAttributes[StringDecoder.dbo("D0Fs")].Value;
        // Fits the unit text of the mass and the two quartic-unit rows before RefreshValues sets
        // their values and unit strings.
        items[13].FitUnitText();
        items[16].FitUnitText();
        items[17].FitUnitText();
        RefreshValues();
    }
    
	public void ShowPendingMessage(string a)
	{
		// Only an empty string returns early; any other value shows the toast and clears
		// AppSettings.extraInfo.
		if (a == "")
		{
			return;
		}
		new Toast(StringDecoder.dbn("正在跳转至图纸查看器"), false);
		AppSettings.extraInfo = "";
	}

    void OnSizeUnitChanged(int a)
    {
        AppSettings.sizeUnit = (LengthUnit)a;
        RefreshValues();
        new Toast(StringDecoder.dbi("eY+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    /// <summary>
    /// Clears the same input and result labels as ClearInputs.
    /// </summary>
    public void RefreshPopLabels()
    {
        items[25].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    void OnMassUnitChanged(int a)
    {
        AppSettings.massUnit = (MassUnit)a;
        RefreshValues();
        new Toast(StringDecoder.dbl("已切换为常用单位"), false);
    }

    void OnShowUnitChanged(bool a)
    {
        AppSettings.isShowUnit = a;
		// Applies the setting to every widget in the layout, not only the ones RefreshValues
		// fills.
		foreach (InputItem item in items)
        {
            item.SetUnitVisible(a);
        }
        new Toast(StringDecoder.dbg("oo+C5pWw6K6+572u5oiQ5Yqf"), false);
    }

    public void ClearState()
    {
       
    }

    /// <summary>
    /// Only indices 3 to 9, 11, 13 and 16 to 21 are rewritten. Each raw attribute is parsed,
    /// converted through UnitConversion and formatted, so the node's stored values never change.
    /// </summary>
    void RefreshValues()
	{
		items[3].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dbp("bA==")].Value), (Algorithm.LengthUnit)0), true);
		items[4].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dbp("Zg==")].Value), (Algorithm.LengthUnit)0), true);
		items[5].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dbp("YA==")].Value), (Algorithm.LengthUnit)0), true);
		items[6].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dbp("cA==")].Value), (Algorithm.LengthUnit)0), true);
		items[7].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dbp("dg==")].Value), (Algorithm.LengthUnit)0), true);
		items[8].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dbp("djE=")].Value), (Algorithm.LengthUnit)0), true);
        items[9].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dbp("djI=")].Value), (Algorithm.LengthUnit)0), true);
        items[11].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(double.Parse(nodeAttributes[StringDecoder.dbp("RQ==")].Value), (Algorithm.LengthUnit)1), true);
		items[13].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.dbp("aQ==")].Value), (Algorithm.MassUnit)1), true);
		items[16].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.dbp("TXg=")].Value), (Algorithm.LengthUnit)1), true);
        items[17].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.dbp("TXk=")].Value), (Algorithm.LengthUnit)1), true);
		items[18].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.dbp("bXg=")].Value), (Algorithm.LengthUnit)1), true);
		items[19].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.dbp("bXk=")].Value), (Algorithm.LengthUnit)1), true);
		items[20].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.dbp("U3g=")].Value), (Algorithm.LengthUnit)1), true);	
		items[21].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.dbp("U3k=")].Value), (Algorithm.LengthUnit)1), true);
        // The unit labels come from the UnitConversion strings. Each group gets its own suffix,
        // which keeps the labels matched to the conversion used for that row.
        for (int i = 3; i <= 9; ++i)
        {
            items[i].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
        }
        items[11].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr + StringDecoder.dbp("xrI="));
        items[16].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dbp("WjQ="));
        items[17].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dbp("WjQ="));
        items[18].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[19].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
        items[20].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dbp("xrM="));
        items[21].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.dbp("xrM="));
        items[13].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.dbp("K20="));
    }

    void OnCalcTypeChanged(int a)
    {
        // The cast requires the input widget at index 25 to be a LabelPanel; otherwise it throws.
        LabelPanel c = (LabelPanel)items[25];
        // Index 0 hides the direction selector because the first calculation ignores it; 1 and
        // every other index show it.
        if (a == 0)
        {
            items[24].SetVisible(false);
            c.label1.text = StringDecoder.dbd("");
            c.titleLb.text = StringDecoder.dbd("Bg==");
            c.label2.text = StringDecoder.dbd("Jw==");
        }
        else if (a == 1)
        {
            items[24].SetVisible(true);
            c.label1.text = StringDecoder.dbd("");
            c.titleLb.text = StringDecoder.dbd("Bm8=");
            c.label2.text = StringDecoder.dbd("Jw==");
        }
        else
        {
            items[24].SetVisible(true);
            c.label1.text = StringDecoder.dbd("");
            c.titleLb.text = StringDecoder.dbd("KQ==");
            c.label2.text = StringDecoder.dbd("KW0=");
        }
    }

    public void GoBack()
    {
        // Stores this item's name in MainManager.nodeID before loading the scene. LoadMainScene
        // follows the same two steps.
        MainManager.nodeID = itemName;
        SceneManager.LoadScene(StringDecoder.dbc("泸5sLIzg="));
    }

    public void ShowPendingNotice(string bga)
    {
        if (bga == "")
        {
            return;
        }
        // Does the same as ShowPendingMessage: an empty argument is ignored, and anything else
        // shows the toast and clears the stored message.
        new Toast(StringDecoder.dbn("正在跳转至图纸查看器"), false);
        AppSettings.extraInfo = "";
    }

    public void LoadMainScene()
    {
        // Uses the same steps and scene as GoBack.
        MainManager.nodeID = itemName;
        SceneManager.LoadScene(StringDecoder.dbc("泸5sLIzg="));
    }
}
