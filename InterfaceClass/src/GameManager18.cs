/*
 * Drives one Unity page that shows the stored properties of a single entry from the shared XML
 * node and runs a small calculation on them. Start builds the input rows and settings popups from
 * layout assets named after pageName, fills the rows through init and commonFunc, and then
 * attaches listeners. commonFunc reads the node's attributes again on every call and converts them
 * to the units held in AppSettings, so each unit or decimal handler simply calls it again.
 * CalculateResult first passes a registration check, then picks one of three calculations from the
 * type dropdown and animates the text result. SaveFile and SaveSectionFile write a one-element XML
 * record to persistent storage.
 */
using UnityEngine;
using System.Xml;
using InterfaceClass;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using Umeng;
using CodeStage.AntiCheat.Storage;
using UnityEngine.SceneManagement;
using Algorithm;


public class GameManager18 : MonoBehaviour,IUnitPanel,ISectionView,IResettable,IResultView,INodeSaver,IDataView
{
	/// <summary>
	/// Input rows in the order the layout asset builds them; the fixed indexes used below (0, 3–7,
	/// 9, 10, 12, 15–20, 22, 23, 24) depend on that layout.
	/// </summary>
	InputItem[] items;
	/// <summary>
	/// Settings popup rows: 0 unit visibility, 1 decimals, 2–5 size, area, property and mass units,
	/// 6 reset.
	/// </summary>
	PopContainerItem[] popItems;
	private Text hyperTextLb;

	string pageName;
	string typeText;
	string spriteName;

	public string typeStr
	{
		get { return typeText; }
		set { typeText = value; }
	}

	public string spriteStr
	{
		get { return spriteName; }
		set { spriteName = value; }
	}

	public string GetTypeText()
	{
		return typeText;
	}

	public void SetTypeText(string text)
	{
		typeText = text;
	}

	public string GetSpriteName()
	{
		return spriteName;
	}

	public void SetSpriteName(string name)
	{
		spriteName = name;
	}

	void Start()
	{
		Analytics.Event(StringDecoder.chr("6raF5Y6a6LaF6YeNSOWei+mSog=="));
		pageName = StringDecoder.chr("Mzg=");
		Transform canvas = GameObject.Find(StringDecoder.chr("")).transform;
		hyperTextLb = canvas.Find(StringDecoder.chr("")).GetComponent<Text>();
		// Shows a pending notice carried over in extraInfo once, then clears it so it does not
		// show again on the next load.
		CheckPendingMessage(AppSettings.extraInfo);
		// The rows must exist before init, which writes into them by index.
		items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.chr("Wm1scy8=") + pageName, this);
		init(GameManagerHelper.node);
		items[22].AddDropdownListener(new UnityAction<int>(OnTypeChanged));
		// Hides the axis selector to match the index-0 state that OnTypeChanged sets.
		items[23].SetVisible(false);
		// Each popup is seeded with the current setting before its handler is attached.
		popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.chr("Wm1scy8=") + pageName);
		popItems[0].setElement(AppSettings.isShowUnit);
		popItems[0].addEventListener(new UnityAction<bool>(OnShowUnitChanged));
		popItems[1].setElement("" + AppSettings.Decimal);
		popItems[1].addEventListener(new UnityAction<string>(OnDecimalChanged));
		// Units are stored as enums and shown as dropdown indexes, so the enum order must match
		// the order of the dropdown options; the handlers cast the index back.
		popItems[2].setElement((int)AppSettings.sizeUnit);
		popItems[2].addEventListener(new UnityAction<int>(OnSizeUnitChanged));
		popItems[3].setElement((int)AppSettings.areaUnit);
		popItems[3].addEventListener(new UnityAction<int>(OnAreaUnitChanged));
		popItems[4].setElement((int)AppSettings.propertyUnit);
		popItems[4].addEventListener(new UnityAction<int>(OnPropertyUnitChanged));
		popItems[5].setElement((int)AppSettings.massUnit);
		popItems[5].addEventListener(new UnityAction<int>(OnMassUnitChanged));
		popItems[6].addEventListener(new UnityAction(OnReset));
	}
	
	public void CheckPendingMessage(string buttonKeyValue)
	{
		// Only the exact empty string is skipped; any other value, null included, shows the toast
		// and clears extraInfo.
		if(buttonKeyValue == "")
		{
			return;
		}

		new Toast("数据收藏成功", false);
		AppSettings.extraInfo = "";
	}

	public void OnNameEntered(string buttonKeyValue)
	{
		if(buttonKeyValue == "")
		{
			return;
		}

		new Toast("数据收藏成功", false);
		AppSettings.extraInfo = "";
	}
	
	/// <summary>
	/// Builds the file name from pageName plus a file-time stamp (100-nanosecond ticks), so two
	/// saves in the same tick would write to the same file.
	/// </summary>
	public void SaveFile(string text)
	{
		XmlDocument doc = new XmlDocument();
		
		string time = System.DateTime.Now.ToFileTime().ToString();
		
		string FilePath = Application.persistentDataPath + "/" + pageName + StringDecoder.cid("Ww==")+ time +".xml";
		// The record holds the entered name from items[0], the page name, typeText, spriteName,
		// the timestamp and the current node index.
		XmlElement node_name = doc.CreateElement("Item");
		node_name.SetAttribute(StringDecoder.cid("M2lsZU5hbWU="),items[0].value);
		node_name.SetAttribute("SjName",pageName);
		node_name.SetAttribute("Path",typeText);
		node_name.SetAttribute(StringDecoder.cid("JnByaXRlU3Ry"),spriteName);
		node_name.SetAttribute(StringDecoder.cid("MWF0ZQ=="),time);
		node_name.SetAttribute(StringDecoder.cid("O29kZUluZGV4"),GameManagerHelper.NodeIndex.ToString());
		doc.AppendChild(node_name);
		doc.Save(FilePath);
		
		new Toast(StringDecoder.cid("na+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

	/// <summary>
	/// Wraps the static GameManagerHelper.node, so the data shown is whatever node was set before
	/// this scene loaded.
	/// </summary>
	private XmlNode node
	{
		get{ return GameManagerHelper.node;}
		set{ GameManagerHelper.node = value;}	
	}

	private XmlAttributeCollection nodeAttributes
	{
		get {return node.Attributes;}
	}

	/// <summary>
	/// Copies the name and one value into their rows, refits the unit labels, then fills the
	/// converted rows. A missing attribute makes the indexer return null, and the following .Value
	/// throws.
	/// </summary>
	void init(XmlNode node)
	{
		XmlAttributeCollection attributes = node.Attributes;
		items [0].value = attributes ["MileName"].Value;
		items [10].value = attributes [StringDecoder.cif("WQ==")].Value;
		
		items[10].FitUnitText ();
		items[12].FitUnitText ();
		items[15].FitUnitText ();
		items[16].FitUnitText ();
		
		double.Parse (attributes [StringDecoder.cif("Q3g=")].Value);
		double.Parse (attributes [StringDecoder.cif("Q3k=")].Value);
		double.Parse (attributes [StringDecoder.cif("Qg==")].Value);
		double.Parse (attributes [StringDecoder.cif("SA==")].Value);
		
		commonFunc ();
		
	}

	/// <summary>
	/// Returns 10 only when the stored key exists, the six characters at offset 2 of the
	/// registration code equal a six-character string built from single characters of the device
	/// identifier and of stored preference values, and RegistrationValidator.cce also succeeds. Any
	/// exception, such as a code shorter than eight characters, falls through to -10.
	/// </summary>
	int judge()
	{
		
		try{
			if(ObscuredPrefs.HasKey("u16ca_C338BDDF"))
			{
				string _Value = AppSettings.registrationCode;
				
				string Value = _Value.Substring(2, 6);
				
				string JudgeStr = 
					
					SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)
					
					+ ObscuredPrefs.GetString("u16ca_332AFC", "")[3].ToString()
					
					+ SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)
					
					+ ObscuredPrefs.GetInt("u16ca_8f9ad0c0", 0).ToString().Substring(0, 1)
					
					+ ObscuredPrefs.GetInt(StringDecoder.chu("0W9udGg="), 0).ToString().Substring((""+ObscuredPrefs.GetInt(StringDecoder.chu("0W9udGg="), 0)).Length - 1, 1)
					
					+ SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);		
				
				if(((Value == JudgeStr)&&(ImageAdapt.RegistrationValidator.cce("u16ca_CF",_Value,ObscuredPrefs.GetString("u16ca_8544",""))))) return  10;
				
			}
		}catch(System.Exception)
		{
			
		}
		
		
		return -10;
		
	}

	/// <summary>
	/// Writes the same record as SaveFile.
	/// </summary>
	public void SaveSectionFile(string s)
	{
		XmlDocument doc = new XmlDocument();
		
		string time = System.DateTime.Now.ToFileTime().ToString();
		
		string FilePath = Application.persistentDataPath + "/" + pageName + StringDecoder.cid("Ww==")+ time +".xml";
		XmlElement node_name = doc.CreateElement("Item");
		node_name.SetAttribute(StringDecoder.cid("M2lsZU5hbWU="),items[0].value);
		node_name.SetAttribute("SjName",pageName);
		node_name.SetAttribute("Path",typeText);
		node_name.SetAttribute(StringDecoder.cid("JnByaXRlU3Ry"),spriteName);
		node_name.SetAttribute(StringDecoder.cid("MWF0ZQ=="),time);
		node_name.SetAttribute(StringDecoder.cid("O29kZUluZGV4"),GameManagerHelper.NodeIndex.ToString());
		doc.AppendChild(node_name);
		doc.Save(FilePath);
		
		new Toast(StringDecoder.cid("na+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

	/// <summary>
	/// Reads each attribute as a number, converts it from the stored unit passed here (mm for
	/// sizes, cm for area and properties, kg for mass) to the unit chosen in AppSettings, and
	/// formats it. The unit labels are then set to match, with a suffix on the area and property
	/// rows.
	/// </summary>
	void commonFunc()
	{
		items [3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.cig("XA==")].Value),LengthUnit.mm), true);
		items [4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.cig("Vg==")].Value),LengthUnit.mm), true);
		items [5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.cig("YDE=")].Value),LengthUnit.mm), true);
		items [6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.cig("YDI=")].Value),LengthUnit.mm), true);
		items [7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.cig("Zg==")].Value),LengthUnit.mm), true);
		// Rows 3 to 7 all share the section size unit label.
		for(int i =3;i<=7;i++)
		{
			items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
		}
		items [9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits (double.Parse (nodeAttributes [StringDecoder.cig("VQ==")].Value),LengthUnit.cm), true);
		items[9].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cig("1rI="));

		items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad (double.Parse (nodeAttributes [StringDecoder.cig("XXg=")].Value),LengthUnit.cm), true);	
		items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad (double.Parse (nodeAttributes [StringDecoder.cig("XXk=")].Value),LengthUnit.cm), true);
		

		items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cig("SjQ="));
		items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cig("SjQ="));

		items[17].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm (double.Parse (nodeAttributes [StringDecoder.cig("fXg=")].Value),LengthUnit.cm), true );	
		items[18].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm (double.Parse (nodeAttributes [StringDecoder.cig("fXk=")].Value),LengthUnit.cm), true);


		items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr);

		items[19].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale (double.Parse (nodeAttributes [StringDecoder.cig("Q3g=")].Value),LengthUnit.cm), true);	
		items[20].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale (double.Parse (nodeAttributes [StringDecoder.cig("Q3k=")].Value),LengthUnit.cm), true);

		items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cig("1rM="));
		items[20].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cig("1rM="));

		items[12].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass (double.Parse (nodeAttributes [StringDecoder.cig("eQ==")].Value),MassUnit.kg), true);
		items[12].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cig("O20="));

	}

	void OnShowUnitChanged(bool show)
	{
		AppSettings.isShowUnit = show;
		// Applies the setting to every row, not only the ones commonFunc fills.
		foreach (InputItem item in items)
		{
			item.SetUnitVisible(show);
		}
		new Toast(StringDecoder.chw(""), false);
	}

	void OnDecimalChanged(string text)
	{
		int digits = 0;
		// Text that is not an integer is ignored, and the popup keeps whatever was typed.
		if (int.TryParse(text, out digits))
		{
			// Accepts 0 to 10 inclusive and redraws every row with the new precision. For example,
			// "12" is rejected, a warning toast is shown and the field resets to the previous
			// value, such as "3".
			if (digits >= 0 && digits <= 10)
			{
				AppSettings.Decimal = digits;
				commonFunc ();
				new Toast(StringDecoder.chx("") + AppSettings.Decimal + StringDecoder.chx(""), false);
				return;
			}
			new Toast(StringDecoder.chx(""), true);
			popItems[1].setElement("" + AppSettings.Decimal);
		}
	}

	void OnSizeUnitChanged(int i)
	{
		// The dropdown index becomes the enum value directly; commonFunc then redraws every
		// converted row.
		AppSettings.sizeUnit = (LengthUnit)i;
		commonFunc ();
		new Toast(StringDecoder.chy("Uo+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
	}

	void OnAreaUnitChanged(int index)
	{
		AppSettings.areaUnit = (LengthUnit)index;
		commonFunc ();
		new Toast (StringDecoder.chz(""), false);
	}

	void OnPropertyUnitChanged(int index)
	{
		AppSettings.propertyUnit = (LengthUnit)index;
		commonFunc ();
		new Toast (StringDecoder.cia(""), false);
	}
	
	void OnMassUnitChanged(int index)
	{
		AppSettings.massUnit = (MassUnit)index;
		commonFunc ();
		new Toast (StringDecoder.cib(""), false);
	}

	void OnReset()
	{
		// Clears any pending notice and sets the script name before reloading, so the reloaded
		// scene starts without a carried-over toast.
		AppSettings.extraInfo = "";
		GameManagerHelper.ScriptName = "CaiJi";
		SceneManager.LoadScene(StringDecoder.cic("5GFtZVNjZW5l"));
	}

	/// <summary>
	/// Index 0 hides the axis selector, while index 1 and every higher index show it. Every index
	/// other than 0 and 1 gets the third set of labels.
	/// </summary>
	void OnTypeChanged(int index)
	{
		LabelPanel timePanel = items [24] as LabelPanel;
		if (index == 0) {
			items[23].SetVisible(false);
			timePanel.label1.text = "成孔时间：";
			timePanel.titleLb.text = StringDecoder.cht("Cg==");
			timePanel.label2.text = StringDecoder.cht("Kw==");
			return;
		}
		
		if (index == 1) {
			items[23].SetVisible(true);
			timePanel.label1.text = "成孔时间：";
			timePanel.titleLb.text = StringDecoder.cht("Cm8=");
			timePanel.label2.text = StringDecoder.cht("Kw==");
			return;
		}
		
		items[23].SetVisible(true);
		timePanel.label1.text = "入模时间：";
		timePanel.titleLb.text = StringDecoder.cht("JQ==");
		timePanel.label2.text = StringDecoder.cht("JW0=");
	}

	public void GoBack()
	{
		// Records pageName in MainManager.nodeID before leaving the scene.
		MainManager.nodeID = pageName;
		SceneManager.LoadScene(StringDecoder.chs(""));
	}

	public void ReturnToMainScene()
	{
		MainManager.nodeID = pageName;
		SceneManager.LoadScene(StringDecoder.chs(""));
	}

	public void InitOutput()
	{
	}

	public void OnDisableHook()
	{
	}
	
	public void ClearInputs()
	{
		// Clears the input under row 24 and the result label, each through its LabelCtrl.
		items[24].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		hyperTextLb.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}

	public void RefreshLabelControls()
	{
		items[24].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		hyperTextLb.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}

	public void UpdateResult()
	{
		CalculateResult();
	}
	
	public void CalculateResult()
	{
		// When the check fails, a senior account sees a dialog whose first button opens the
		// contact page, and any other account gets the purchase panel from the MusicManager on the
		// "MainManager" object. Nothing is calculated in either case.
		if(judge()!=10)
		{
			if(AppSettings.isSeniorAccount)
			{
				ConfirmDialog pop = new ConfirmDialog(true);
				pop.SetTitleAndContent(StringDecoder.chv(""),StringDecoder.chv(""));
				pop.Show();
				pop.SetButton1Action(()=>{
					
					MainManager.mainManager.OpenContactPage();
					
				});
				return ;
			}
			GameObject.Find ("MainManager").GetComponent<MusicManager>().ReopenPurchaseContainer ();
			return ;
		}
		string result = "";
		double num = 0;
		// A value that fails to parse leaves num at 0, and the calculation runs with that value.
		double.TryParse(items[24].value,out num);
		// Indexes 0 to 2 match OnTypeChanged; any other index leaves result empty.
		int index = items[22].selectedIndex;
		switch(index)
		{
			case 0:
				result = SteelWeightCalculator.DescribeSteelPlateMass(num,double.Parse (nodeAttributes [StringDecoder.chv("0Q==")].Value));
				break;
			case 1:
				// The selector index plus one gives the axis, so selection 0 uses the first axis
				// attribute and any other selection uses the second.
				int axis = items[23].selectedIndex + 1;
				if(axis == 1)
				{
					result = SectionCalculator.Slenderness(axis, num, double.Parse (nodeAttributes [StringDecoder.chv("1Xg=")].Value));
				}else{
					result = SectionCalculator.Slenderness(axis, num, double.Parse (nodeAttributes [StringDecoder.chv("1Xk=")].Value));
				}
				break;
			case 2:
				int stressAxis = items[23].selectedIndex + 1;
				if(stressAxis == 1)
				{
					result = SectionCalculator.EulerCriticalStress(stressAxis,double.Parse (nodeAttributes [StringDecoder.chv("9Xg=")].Value),double.Parse (nodeAttributes [StringDecoder.chv("/Q==")].Value),num);
				}else
				{
					result = SectionCalculator.EulerCriticalStress(stressAxis,double.Parse (nodeAttributes [StringDecoder.chv("9Xk=")].Value),double.Parse (nodeAttributes [StringDecoder.chv("/Q==")].Value),num);
				}
				break;
		}
		
		// Emptying the label first lets DOText type the new result in from blank over one second
		// instead of morphing from the old text.
		hyperTextLb.text = "";

		hyperTextLb.DOText(result.ToString(), 1);
	}
	
}
