/*
 * Drives a detail screen for one XML section node. Start builds the input layout, fills it from
 * the shared node through getDataFromNode, and wires six option popups to handlers that update
 * AppSettings; the unit and decimal handlers then redraw values through updateUI. updateUI reads
 * node attributes, converts them with the current units and writes them into fixed slots of items,
 * so those indices must match the layout built in Start. UpdateResult runs one of three
 * calculations chosen by the dropdown in items[22], only when CheckCode allows it, and animates
 * the result into resultText. SaveFile writes a reference to the current node into a timestamped
 * XML file.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using InterfaceClass;
using CodeStage.AntiCheat.Storage;
using UnityEngine.EventSystems;
using Algorithm;
using DG.Tweening;
public class GameManager75 : MonoBehaviour,IUnitPanel,ISectionView,IResettable,IResultView,INodeSaver,IDataView
{
	/// <summary>
	/// Input slots built in Start and addressed by fixed index (0, 3–9, 11, 13, 16–20, 22–24), so
	/// the layout must provide at least 25 entries.
	/// </summary>
	InputItem[] items;
	/// <summary>
	/// Six option popups loaded in Start; index 1 is the decimals field that setDecimal restores on
	/// out-of-range input.
	/// </summary>
	PopContainerItem[] optionItem;
	Text resultText;
	string optionid;
	string typeString;
	string spriteString;
	/// <summary>
	/// Values derived in getDataFromNode and shown by updateUI in items 11, 17 and 20; my_area and
	/// my_h also feed the Euler and slenderness calculations.
	/// </summary>
	double my_area;
	double my_b;
	double my_h;
	[SerializeField]
	string itemModePath;

	/// <summary>
	/// Backed by the static GameManagerHelper.node, so every user of that static shares this node;
	/// nodeAttributes throws if it is null.
	/// </summary>
	XmlNode node
	{
		get{ return GameManagerHelper.node; }
		set{ GameManagerHelper.node = value; }
	}

	XmlAttributeCollection nodeAttributes{ get{ return node.Attributes; } }

	/// <summary>
	/// typeStr and SectionType share one backing field, as do spriteStr and SpriteText; SaveFile
	/// writes both fields.
	/// </summary>
	public string typeStr{
		get{ return typeString; }
		set {typeString = value;}
	}

	public string SectionType{
		get{ return typeString; }
		set {typeString = value;}
	}

	public string spriteStr{
		get{ return spriteString; }
		set {spriteString = value;}
	}

	public string SpriteText{
		get{ return spriteString; }
		set {spriteString = value;}
	}

	void getAreaFactor(int value){
		AppSettings.areaUnit = (LengthUnit)value;
		updateUI();
		new Toast ("modify area uni successed ",false);
	}

	/// <summary>
	/// Only integers from 0 to 10 are applied. An out-of-range integer shows an error toast and
	/// puts the current AppSettings.Decimal back in the field, while text that does not parse is
	/// ignored without a toast or reset. Example: "12" parses, fails the range check, and the field
	/// reverts.
	/// </summary>
	void setDecimal(string str){
		int temp = 0;
		if (int.TryParse (str, out temp)) {
			
			if (temp >= 0 && temp <= 10) {
				AppSettings.Decimal = temp;
				updateUI ();
				new Toast ("The number of decimals set " + AppSettings.Decimal + " decimals" , false);
			} else
			{
				new Toast ("Enter 0-10 integers ", true);
				optionItem [1].setElement(AppSettings.Decimal+"");
			
			}
		} 
	}
	void getPropertyFactor(int value){
		AppSettings.propertyUnit = (LengthUnit)value;
		updateUI();
		new Toast ("modify size unit successed ",false);
	}

	/// <summary>
	/// Copies raw attribute strings into items 0 and 3–9, then derives the cached values. A missing
	/// attribute or a non-numeric value throws, and the exception leaves the rest of Start unrun.
	/// updateUI later overwrites items 3–9 with unit-converted values.
	/// </summary>
	void getDataFromNode(XmlNode node){
		XmlAttributeCollection attr = node.Attributes;
		items[0].value = attr[StringDecoder.ddb("V3lwZQ==")].Value; 
		items[3].value = attr[StringDecoder.ddb("Qkg=")].Value; 
		items[4].value = attr[StringDecoder.ddb("QQ==")].Value; 
		items[5].value = attr[StringDecoder.ddb("QA==")].Value; 
		items[6].value = attr[StringDecoder.ddb("Rw==")].Value; 
		items[7].value = attr[StringDecoder.ddb("Rg==")].Value; 
		items[8].value = attr[StringDecoder.ddb("RQ==")].Value; 
		items[9].value = attr[StringDecoder.ddb("dw==")].Value; 
		double A = double.Parse (attr [StringDecoder.ddb("bg==")].Value); 
		// Example: an attribute value of 7.85 gives 7.85 / 0.785 = 10, rounded to three decimals.
		my_area = AngleFormatter.Round(A/0.785,3);
		double D = double.Parse (attr [StringDecoder.ddb("YA==")].Value); 
		double H = double.Parse (attr [StringDecoder.ddb("Qkg=")].Value); 
		// Example: H = 100 and D = 3 give 100 / 10 - 3 = 7.
		my_b = H/10d-D;
		double t = double.Parse (attr [StringDecoder.ddb("Sg==")].Value); 
		// Uses my_area, so it must follow the line that sets it.
		my_h = SectionCalculator.RadiusOfGyration(t,my_area);
		items [13].FitUnitText (); 
		items [18].FitUnitText ();
		updateUI ();
	}

	void getSectionSizeFactor(int value){
		AppSettings.sizeUnit = (LengthUnit)value;
		updateUI();
		new Toast (StringDecoder.dcv("bY+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="),false);
	}

	/// <summary>
	/// Unlike the other option handlers, this one does not call updateUI; it only toggles the unit
	/// label on every item.
	/// </summary>
	void getIsShowUnit(bool isShow ){
		AppSettings.isShowUnit = isShow;
		foreach (InputItem item in items) {
			item.SetUnitVisible (isShow);
		}
	
		new Toast ("unit modify successed ",false);
	}

	/// <summary>
	/// Order matters here. items must exist before getDataFromNode and the dropdown listener,
	/// because getDataFromNode calls updateUI, which writes into items. The option popups load from
	/// the same path prefix plus optionid as the layout.
	/// </summary>
	void Start()
	{
		Umeng.Analytics.Event ("启动钢材详细");
		optionid = StringDecoder.dco("JjU=");
		Transform resultContainer = GameObject.Find ("entry").transform;
		resultText = resultContainer.Find("resultValue").GetComponent<Text> ();
		ShowPendingMessage (AppSettings.extraInfo);
		items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dco("SW1scy8=")+optionid,this);
		getDataFromNode (GameManagerHelper.node);

		// The dropdown index selects the calculation UpdateResult runs; items[23] stays hidden
		// until a nonzero index is chosen.
		items [22].AddDropdownListener (itemContainerValueChanged);

		items [23].SetVisible (false);

		optionItem = PopFactory.LoadPopItemsFromAsset (StringDecoder.dco("SW1scy8=")+optionid);
		optionItem [0].setElement (AppSettings.isShowUnit);
		optionItem [0].addEventListener (getIsShowUnit);
		optionItem [1].setElement (AppSettings.Decimal+"");
		optionItem [1].addEventListener (setDecimal);
		optionItem [2].setElement ((int)AppSettings.sizeUnit);
		optionItem [2].addEventListener (getSectionSizeFactor);
		optionItem [3].setElement ((int)AppSettings.areaUnit);
		optionItem [3].addEventListener (getAreaFactor);
		optionItem [4].setElement ((int)AppSettings.propertyUnit);
		optionItem [4].addEventListener (getPropertyFactor);
		optionItem [5].setElement ((int)AppSettings.massUnit);
		optionItem [5].addEventListener (getMassFactor);
	}

	/// <summary>
	/// Index 0 hides the secondary selector in items[23], while 1 and any higher index show it.
	/// Each case clears label1 and sets the title and second label of the panel in items[24]. panel
	/// is null if items[24] is not a LabelPanel.
	/// </summary>
	void itemContainerValueChanged(int index){
		LabelPanel panel = items [24] as LabelPanel;
		switch (index) {
		case 0:
			items [23].SetVisible (false);
			panel.label1.text = "";
			panel.titleLb.text = StringDecoder.dcq("1w==");
			panel.label2.text = StringDecoder.dcq("9g==");
			break;
		case 1:
			items [23].SetVisible (true);
			panel.label1.text = "";
			panel.titleLb.text = StringDecoder.dcq("128=");
			panel.label2.text = StringDecoder.dcq("9g==");
			break;
		default:
			items [23].SetVisible (true);
			panel.label1.text = "";
			panel.titleLb.text = StringDecoder.dcq("+A==");
			panel.label2.text = StringDecoder.dcq("+G0=");
			break;
		}
	}

	public void UpdateResult ()
	{
		// CheckCode returns 10 only when activation passes. Any other value shows an authorization
		// dialog for senior accounts, or reopens the purchase view otherwise, and nothing is
		// computed.
		if (CheckCode() != 10) {
			if (AppSettings.isSeniorAccount) {
				ConfirmDialog dialog = new ConfirmDialog (true);
				dialog.SetTitleAndContent ("计算需授权激活","高级授权账户即可激活");
				dialog.Show ();
				dialog.SetButton1Action (()=>{
					MainManager.mainManager.OpenContactPage ();
				});
			} else {
				GameObject.Find ("MusicManager").GetComponent<MusicManager> ().ReopenPurchaseContainer ();
			}
		} else {
		
			string rt = "";
			double number = 0;
			// TryParse leaves number at 0 when items[24] holds no valid number, so the chosen
			// calculation still runs with 0.
			double.TryParse (items [24].value,out number);
			switch (items [22].selectedIndex) {
			case 0:
				rt=SteelWeightCalculator.DescribeSteelPlateMass(number, double.Parse(nodeAttributes [StringDecoder.dcs("OA==")].Value)); 

				break;
			case 1:
				// selectedIndex is zero-based, so the first option of items[23] passes 1.
				rt=SectionCalculator.Slenderness (items [23].selectedIndex + 1, number, my_h);

				break;
			case 2:
				rt = SectionCalculator.EulerCriticalStress(items [23].selectedIndex + 1,double.Parse(nodeAttributes [StringDecoder.dcs("HA==")].Value) ,my_area,number);

				break;
			}
			// Clearing first makes DOText animate from empty text to the new result over one
			// second.
			resultText.text = "";
			resultText.DOText (rt+"",1,true,DG.Tweening.ScrambleMode.None);
		}
	}

	public void CalculateResult ()
	{
		UpdateResult ();
	}

	void getMassFactor(int value){
		AppSettings.massUnit = (MassUnit)value;
		updateUI ();
		new Toast ("modify mass size successed ",false);
	}

	/// <summary>
	/// Any non-empty text shows the same fixed toast. Clearing AppSettings.extraInfo stops Start
	/// from showing it again on the next load.
	/// </summary>
	public void ShowPendingMessage(string text){
		if (text == "") {
			return;
		}
		new Toast ("Save items Successed",false);
		AppSettings.extraInfo = "";
	}

	public void HandlePendingMessage (string text)
	{
		ShowPendingMessage (text);
	}

	/// <summary>
	/// GoBack and NavigateToNodeScene are identical. They publish optionid through
	/// MainManager.nodeID before loading the scene named by itemModePath, so the next scene can
	/// read it.
	/// </summary>
	public void GoBack ()
	{
		MainManager.nodeID = optionid;
		UnityEngine.SceneManagement.SceneManager.LoadScene (itemModePath);
	}

	public void NavigateToNodeScene ()
	{
		MainManager.nodeID = optionid;
		UnityEngine.SceneManagement.SceneManager.LoadScene (itemModePath);
	}

	/// <summary>
	/// Fades out the calculation input in items[24] and the result label.
	/// </summary>
	public void ClearInputs(){
		items [24].objTransform.GetComponentInChildren<LabelCtrl> ().FadeAndClearInput ();
		resultText.GetComponent<LabelCtrl> ().FadeAndClearLabel ();
	}

	public void RefreshLabelControls(){
		ClearInputs ();
	}

	public void InitOutput(){
	}

	public void Noop(){
	}

	/// <summary>
	/// Re-reads node attributes on every call instead of the shown text, so repeated unit changes
	/// never compound conversions. Items 3–9 share the section size unit label; the other slots get
	/// area, property or mass units, some with a suffix appended. Each double.Parse throws on a
	/// missing or non-numeric attribute.
	/// </summary>
	void updateUI(){
		items [3].value =AngleFormatter.FormatNumber( UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.ddc("50g=")].Value), 0),true);
		items [4].value =AngleFormatter.FormatNumber( UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.ddc("5A==")].Value), 0) ,true);
		items [5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.ddc("5Q==")].Value), 0) ,true);
		items [6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.ddc("4g==")].Value), 0) ,true);

		items [7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.ddc("4w==")].Value), 0) ,true);

		items [8].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.ddc("4A==")].Value), 0) ,true);

		items [9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue (double.Parse (nodeAttributes [StringDecoder.ddc("0g==")].Value), 0) ,true);

		for (int i = 3; i <= 9; i++) {
			items [i].SetUnitText (UnitConversion.SectionSizeUnitStr);
		}

		items [11].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits (my_area, LengthUnit.cm) ,true);
		items [11].SetUnitText (UnitConversion.SectionAreaUnitStr+StringDecoder.ddc("ZLI="));

	    
		items [16].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm (double.Parse (nodeAttributes [StringDecoder.ddc("xQ==")].Value), LengthUnit.cm) ,true);
		items [16].SetUnitText (UnitConversion.SectionPropertyUnitStr);

		items [17].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm (my_b, LengthUnit.cm) ,true);
		items [17].SetUnitText (UnitConversion.SectionPropertyUnitStr);


		items [18].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad (double.Parse (nodeAttributes [StringDecoder.ddc("7w==")].Value), LengthUnit.cm) ,true);
		items [18].SetUnitText (UnitConversion.SectionPropertyUnitStr+StringDecoder.ddc("+DQ="));

		items [19].value =AngleFormatter.FormatNumber( UnitConversion.ConvertLengthToPropertyScale (double.Parse (nodeAttributes [StringDecoder.ddc("8Q==")].Value), LengthUnit.cm) ,true);
		items [19].SetUnitText (UnitConversion.SectionPropertyUnitStr+StringDecoder.ddc("ZLM="));


		items [20].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm (my_h, LengthUnit.cm) ,true);
		items [20].SetUnitText (UnitConversion.SectionPropertyUnitStr);

		items [13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass (double.Parse (nodeAttributes [StringDecoder.ddc("yw==")].Value), MassUnit.kg) ,true);
		items [13].SetUnitText (UnitConversion.MassUnitStr+StringDecoder.ddc("iW0="));
	}

	/// <summary>
	/// Returns 10 only when a stored activation key exists, the six characters of the registration
	/// code from offset 2 match a string built from the device identifier, the stored activation
	/// time and device ID, and RegistrationValidator.cce passes. Any exception, such as a string
	/// too short for Substring or indexing, yields -10.
	/// </summary>
	int CheckCode()
	{
		try{

			if(ObscuredPrefs.HasKey ("ActiveCode")){

				string code = AppSettings.registrationCode;
				string codeDrive=code.Substring (2, 6);
				string codeCreate = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)
					+ ObscuredPrefs.GetString("activeTime","")[3]
					+ SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3,1)
					+ ObscuredPrefs.GetInt("deviceActiveID",0).ToString().Substring(0,1)
					+ ObscuredPrefs.GetInt("deviceActiveID",0).ToString().Substring(ObscuredPrefs.GetInt("deviceActiveID",0).ToString().Length-1,1) +
					SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0,1) ;

				if((codeDrive==codeCreate

					&&

					ImageAdapt.RegistrationValidator.cce ("ActiveCode",code,ObscuredPrefs.GetString ("ActiveCode", "")))) {
					return 10;			
				}
			

			}
		}catch(System.Exception){
		}
		return -10;
	}

	/// <summary>
	/// Builds a one-element XML document holding optionid, the type and sprite strings, a file-time
	/// stamp and GameManagerHelper.NodeIndex. It saves the document under persistentDataPath with
	/// the same stamp in the file name. File time counts 100-nanosecond ticks, so names rarely
	/// collide; a collision overwrites the earlier file.
	/// </summary>
	public void SaveFile(string text){
		XmlDocument doc = new XmlDocument ();
		string filename = System.DateTime.Now.ToFileTime ().ToString ();
		string path = Application.persistentDataPath + "/" + optionid + StringDecoder.dcz("pQ==") + filename + ".xml";
		XmlElement modifyfile = doc.CreateElement (StringDecoder.dcz("2GF2ZUZpbGU="));
		modifyfile.SetAttribute ("Value", StringDecoder.dcz("Y7276L2o") + items[0].value);
		modifyfile.SetAttribute (StringDecoder.dcz("33lwZQ=="), optionid);
		modifyfile.SetAttribute (StringDecoder.dcz("33lwZVN0cg=="), typeString);
		modifyfile.SetAttribute (StringDecoder.dcz("2HByaXRlU3Ry"), spriteString);
		modifyfile.SetAttribute (StringDecoder.dcz("z2F0ZQ=="), filename);

		modifyfile.SetAttribute (StringDecoder.dcz("xW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString ());
		doc.AppendChild (modifyfile);
		doc.Save (path);
		new Toast (StringDecoder.dcz("Y6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

	public void SaveSectionXml(string text){
		SaveFile (text);
	}
}
