/*
 * Runs one Unity calculator scene for a tube section made of a chosen material. Start finds the
 * result label, builds the input rows and five settings popups, and may restore a saved record.
 * CalculateResult and UpdateResult read diameter, thickness, material and an optional density from
 * those rows, run a TubeSection, and animate its short result into the label. They do this only
 * when CheckRegistration returns the expected string; otherwise they show a dialog or a purchase
 * panel. Records are written as XML under the persistent data path, one child element per input
 * row, and are read back by position; viewMode, shared by the toggles, GoBack and OnNextPressed,
 * decides whether going back leaves the scene or only closes the big result view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Xml;
using System;
using InterfaceClass;
using DG.Tweening;
using Algorithm;

/// <summary>
/// Scene objects are looked up by name with GameObject.Find at call time, so renaming them in the
/// scene makes these lookups return null and the following member access throw.
/// </summary>
public class GameManager81 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost {
	/// <summary>
	/// Rows built by HelpLayoutBuilder. The code relies on index 1 being an InputFieldItem with two
	/// inputs (diameter, thickness), on the second-to-last row being the material dropdown, and on
	/// the last row being the custom density field.
	/// </summary>
	private InputItem[] items; 
	/// <summary>
	/// Settings popups in a fixed order: decimals, area unit, property unit, mass unit, surface
	/// area unit; Start and OnDecimalChanged index them directly.
	/// </summary>
	private PopContainerItem[] popItems;
	private Text resultText; 
	private string nodeId;
	private string typeText;
	private string spriteText;
	private ViewMode viewMode; 
	/// <summary>
	/// Last TubeSection built; it stays null until a calculation passes the registration check,
	/// which is why the toggles test it before reading output.
	/// </summary>
	private BasicClass calculation; 

	/// <summary>
	/// Applies a decimal-places value typed in the first popup. "3" stores 3; "12" is outside 0 to
	/// 10, so a toast is shown and the popup is set back to the current value; text that does not
	/// parse as an int changes nothing.
	/// </summary>
	void OnDecimalChanged(string value) {
		int k = 0;
		if (int.TryParse(value, out k)) {
			if(k >= 0 && k <= 10) {
				AppSettings.Decimal = k;
				new Toast(StringDecoder.den(""), false);
			}
			else {
				new Toast(StringDecoder.den(""), true);
				popItems[0].setElement(AppSettings.Decimal + "");
			}
		}
	} 

	public GameManager81() {
	} 

	/// <summary>
	/// Restores input rows from a saved XML file relative to persistentDataPath; an empty name
	/// returns without touching anything. Children of the selected node are matched to items by
	/// position, so the file needs at least as many children as there are items, in the order the
	/// save methods wrote them.
	/// </summary>
	public void LoadRecord(string fileName) {
		if (fileName == "") {
			return;
		}
		
		XmlDocument n = new XmlDocument(); 
		// With no resolver, XmlDocument does not fetch external resources referenced by the file.
		n.XmlResolver = null;
		string k = Application.persistentDataPath + StringDecoder.det("") + fileName;
		n.Load(k); 

		XmlNodeList l = n.SelectSingleNode(StringDecoder.det("XGF2ZUZpbGU=")).ChildNodes;
		for(int m = 0; m < items.Length; m++) {
			items[m].LoadXml(l[m]);
		} 
		// Loading sets the dropdown index without going through its listener, so the density row's
		// visibility is re-applied here.
		OnShapeChanged(items[items.Length-2].selectedIndex); 

		new Toast(StringDecoder.det(""), false);
	} 

	/// <summary>
	/// Order matters: items must exist before LoadRecordFromPath writes into them, and the density
	/// row is hidden first so a loaded record can show it again.
	/// </summary>
	void Start() {
		nodeId = StringDecoder.dei(""); 
		// Reports an analytics event keyed by nodeId when the scene starts.
		Umeng.Analytics.Event(nodeId); 

		Transform k = GameObject.Find(StringDecoder.dei("")).transform; 
		resultText = k.Find(StringDecoder.dei("")).GetComponent<Text>(); 

		items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dei("") + nodeId, this); 
		items[items.Length - 2].AddDropdownListener(OnShapeChanged); 
		items[items.Length - 1].FitUnitText(); 
		items[items.Length - 1].SetVisible(false); 
		// AppSettings.extraInfo holds the record file name; an empty value leaves the form fresh.
		LoadRecordFromPath(AppSettings.extraInfo);

		// Each popup is set to the stored setting before its listener is added.
		popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.dei("")+nodeId);
		popItems[0].setElement(AppSettings.Decimal+"");
		popItems[0].addEventListener(OnDecimalChanged);
		popItems[1].setElement((int)AppSettings.areaUnit);
		popItems[1].addEventListener(OnAreaUnitChanged);
		popItems[2].setElement((int)AppSettings.propertyUnit);
		popItems[2].addEventListener(OnPropertyUnitChanged);
		popItems[3].setElement((int)AppSettings.massUnit);
		popItems[3].addEventListener(OnMassUnitChanged);
		popItems[4].setElement((int)AppSettings.sAreaUnit);
		popItems[4].addEventListener(OnSurfaceAreaUnitChanged);
	}

	public string GetTypeText() {
		return typeText;
	} 

	public void SetSpriteText(string value) {
		spriteText = value; 
	} 

	/// <summary>
	/// Switches between the input view and the big result view. Entering hides two panels, shows a
	/// third plus the big text, swaps the image's sprite, recalculates, and fills the big text with
	/// the full result output joined by CommonUtils; leaving reverses the visibility and
	/// recalculates.
	/// </summary>
	public void ToggleBigResult() {
		Transform k = GameObject.Find(StringDecoder.dem("")).transform;
		Text text = k.Find(StringDecoder.dem("")).GetComponent<Text>();
		GameObject gameObject = k.Find(StringDecoder.dem("")).gameObject;
		GameObject gameObject2 = k.Find(StringDecoder.dem("")).gameObject;
		GameObject gameObject3 = k.Find(StringDecoder.dem("")).gameObject;
		Image component = k.Find(StringDecoder.dem("")).GetComponent<Image>();
		if (CurrentMode == ViewMode.InputData) {
			CurrentMode = ViewMode.BigResultOutput;
			gameObject.SetActive(false);
			gameObject3.SetActive(false);
			gameObject2.SetActive(true);
			text.gameObject.SetActive(true);
			component.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dem(""));
			CalculateResult();
			// calculation stays null if the registration check fails, so the big text is filled
			// only after a successful calculation.
			if (calculation != null)
				text.text = CommonUtils.JoinWithDelimiter(calculation.resultOutput());
		} 
		else {
			CurrentMode = ViewMode.InputData;
			gameObject.SetActive(true);
			gameObject3.SetActive(true);
			gameObject2.SetActive(false);
			text.gameObject.SetActive(false);
			component.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dem(""));
			CalculateResult();
		} 
	} 

	/// <summary>
	/// Same switch as ToggleBigResult; GoBack and OnNextPressed call this one to leave the big
	/// result view.
	/// </summary>
	public void ToggleResultPanel() {
		Transform k = GameObject.Find(StringDecoder.dem("")).transform;
		Text text = k.Find(StringDecoder.dem("")).GetComponent<Text>();
		GameObject gameObject = k.Find(StringDecoder.dem("")).gameObject;
		GameObject gameObject2 = k.Find(StringDecoder.dem("")).gameObject;
		GameObject gameObject3 = k.Find(StringDecoder.dem("")).gameObject;
		Image component = k.Find(StringDecoder.dem("")).GetComponent<Image>();
		if (CurrentMode == ViewMode.InputData) {
			CurrentMode = ViewMode.BigResultOutput;
			gameObject.SetActive(false);
			gameObject3.SetActive(false);
			gameObject2.SetActive(true);
			text.gameObject.SetActive(true);
			component.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dem(""));
			CalculateResult();
			if (calculation != null)
				text.text = CommonUtils.JoinWithDelimiter(calculation.resultOutput());
		} 
		else {
			CurrentMode = ViewMode.InputData;
			gameObject.SetActive(true);
			gameObject3.SetActive(true);
			gameObject2.SetActive(false);
			text.gameObject.SetActive(false);
			component.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dem(""));
			CalculateResult();
		} 
	} 

	public string typeStr {
		get {return typeText;}
		set {typeText = value;}
	} 

	/// <summary>
	/// Writes every input row to a new XML file whose name joins nodeId with
	/// DateTime.Now.ToFileTime(), a count of 100-nanosecond intervals, so later saves get larger
	/// numbers.
	/// </summary>
	public void SaveFile(string name) {
		XmlDocument n = new XmlDocument();
		string text = DateTime.Now.ToFileTime().ToString();
		string text2 = Application.persistentDataPath + StringDecoder.des("") + nodeId + StringDecoder.des("7w==") + text + StringDecoder.des("");
		XmlElement xmlElement = n.CreateElement(StringDecoder.des(""));
		InputFieldItem u = items[1] as InputFieldItem;
		// The record's display name joins the raw diameter and thickness input values with fixed
		// strings.
		string value = StringDecoder.des("JJyG566h") + u.GetInputValue(0) + StringDecoder.des("Apc=") + u.GetInputValue(1);
		xmlElement.SetAttribute(StringDecoder.des("h2lsZU5hbWU="), value);
		xmlElement.SetAttribute(StringDecoder.des(""), nodeId);
		xmlElement.SetAttribute(StringDecoder.des(""), typeText);
		xmlElement.SetAttribute(StringDecoder.des("knByaXRlU3Ry"), spriteText);
		xmlElement.SetAttribute(StringDecoder.des("hWF0ZQ=="), text);
		n.AppendChild(xmlElement);
		// Rows are saved in items order, which is the order LoadRecord reads them back.
		foreach (InputItem item in items) {
			XmlElement node = n.CreateElement(StringDecoder.des(""));
			xmlElement.AppendChild(item.SaveXml(node));
		}
		n.Save(text2);
		new Toast(StringDecoder.des("Ka+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	} 

	/// <summary>
	/// The index maps straight onto the MassUnit enum, so the popup's option order must match the
	/// enum order; the other unit handlers work the same way.
	/// </summary>
	void OnMassUnitChanged(int index) {
		AppSettings.massUnit = (MassUnit)index;
		new Toast(StringDecoder.deq(""), false);
	} 

	void OnSurfaceAreaUnitChanged(int index) {
		AppSettings.sAreaUnit = (LengthUnit)index;
		new Toast(StringDecoder.der(""), false);
	} 

	/// <summary>
	/// Produces the same file and attributes as SaveFile.
	/// </summary>
	public void SaveRecordToFile(string name) { 
		XmlDocument doc = new XmlDocument();
		string timeNow = DateTime.Now.ToFileTime().ToString(); 
		string saveStr = Application.persistentDataPath +StringDecoder.des("")+ nodeId + StringDecoder.des("7w==") + timeNow + StringDecoder.des(""); 

		XmlElement root = doc.CreateElement(StringDecoder.des("")); 

		InputFieldItem c = items[1] as InputFieldItem; 

		string nameStr=StringDecoder.des("JJyG566h")+c.GetInputValue(0)+ StringDecoder.des("Apc=")+c.GetInputValue(1);

		root.SetAttribute(StringDecoder.des("h2lsZU5hbWU="), nameStr); 
		root.SetAttribute(StringDecoder.des(""), nodeId); 
		root.SetAttribute(StringDecoder.des(""), typeText); 
		root.SetAttribute(StringDecoder.des("knByaXRlU3Ry"), spriteText);
		root.SetAttribute(StringDecoder.des("hWF0ZQ=="), timeNow); 
		doc.AppendChild(root); 

		foreach(InputItem t in items) { 
			XmlElement ele = doc.CreateElement(StringDecoder.des("")); 
			root.AppendChild(t.SaveXml(ele)); 
		} 

		doc.Save(saveStr);
		new Toast(StringDecoder.des("Ka+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	} 

	/// <summary>
	/// Same steps as LoadRecord; Start calls this one.
	/// </summary>
	public void LoadRecordFromPath(string fileName) { 
		if (fileName == "") {
			return;
		}
		
		XmlDocument n = new XmlDocument(); 
		n.XmlResolver = null;
		string k = Application.persistentDataPath + StringDecoder.det("") + fileName;
		n.Load(k); 

		XmlNodeList l = n.SelectSingleNode(StringDecoder.det("XGF2ZUZpbGU=")).ChildNodes;
		for(int m = 0; m < items.Length; m++) {
			items[m].LoadXml(l[m]);
		} 
		OnShapeChanged(items[items.Length-2].selectedIndex);

		new Toast(StringDecoder.det(""), false);
	} 

	void OnPropertyUnitChanged(int index) {
		AppSettings.propertyUnit = (LengthUnit)index;
		new Toast(StringDecoder.dep(""), false);
	} 

	void OnAreaUnitChanged(int index) {
		AppSettings.areaUnit = (LengthUnit)index;
		new Toast(StringDecoder.deo(""), false);
	} 

	/// <summary>
	/// Rebuilds the TubeSection from the current inputs and animates its short result. A field that
	/// does not parse becomes 0 and triggers one warning toast, but the calculation still runs:
	/// diameter "abc" with thickness "2" computes with Diameter 0 and Thickness 2.
	/// </summary>
	public void CalculateResult() {
		if (CheckRegistration() == StringDecoder.del("PHR0")) {
			string str = ""; 
			bool fo = true; //上一步是否通行

	        InputFieldItem c = items[1] as InputFieldItem;

	        double f; 
	        if(!double.TryParse(c.GetInputDisplayText(0), out f)) { 
	        	f = 0;

	        	fo = false;
	        }

	        double g;
	        if(!double.TryParse(c.GetInputDisplayText(1), out g)) { 
	        	g = 0;
	        	fo = false;
			}

	        calculation = new TubeSection(); 
	        TubeSection pointBDistance = calculation as TubeSection; 
	        pointBDistance.Diameter = f; 
	        pointBDistance.Thickness = g;
	        // The dropdown index picks the material. Index 5 is user defined and is the only case
	        // that reads the density row, matching OnShapeChanged, which shows that row only for
	        // 5; any other index sets no material.
	        switch(items[items.Length-2].selectedIndex){ 
	            case 0:
					pointBDistance.Material = MaterialType.Steel; 
					break; 
	            case 1: 
					pointBDistance.Material = MaterialType.StainlessSteel; 
					break;
				case 2:
					pointBDistance.Material = MaterialType.Aluminium;
					break;
				case 3: 
					pointBDistance.Material = MaterialType.Copper;
					break;
				case 4: 
					pointBDistance.Material = MaterialType.Zinc;
					break; 
				case 5: 
					pointBDistance.Material = MaterialType.UserDefine; 

					// TryParse writes straight into the Density field, and a failure sets it to 0
					// and marks the inputs as bad.
					if (!double.TryParse(items[items.Length-1].value, out pointBDistance.Density)) {
						pointBDistance.Density = 0;
						fo = false;
					} 
					break; 
				default: 
					break; 
	        } 

	        if(!fo) { 
	            new Toast(StringDecoder.del("rpyJ5Y+C5pWw5qC85byP6ZSZ6K+v77yMCuiHquWKqOWkhOeQhuS4ujA="),false); 
	        } 

	        calculation.calculation(); 

	        str = CommonUtils.JoinWithDelimiter(calculation.simpleResultOutput()); 

			// Clearing first makes the DOTween DOText animation type the new result from empty
			// over one second.
			resultText.text = "";

			resultText.DOText(str, 1f, false);
		} else {
			// On a failed check, senior accounts get a dialog whose first button opens the contact
			// page; others reopen the purchase panel through the MusicManager on a named object.
			if (AppSettings.isSeniorAccount) {
				ConfirmDialog obj = new ConfirmDialog(true);
				obj.SetTitleAndContent(StringDecoder.del("oauY57qn5Yqf6IO95Zyo57q/6aqM6K+B5aSx6LSlCuegtOino+eJiOeUqOaIt+ivt+aUvuW8g+W5u+aDswrlpoLlt7Lku5jotLnkvYbml6Dms5Xop6PplIHvvIzlj6/ogZTns7vkvZzogIU="), StringDecoder.del("oIGU57O75L2c6ICF"));
				obj.Show();
				obj.SetButton1Action(delegate {
					MainManager.mainManager.OpenContactPage();
				});
			} else {
				GameObject.Find(StringDecoder.del("BWFpbk1hbmFnZXI=")).GetComponent<MusicManager>().ReopenPurchaseContainer();
			}
		}
	} 

	public void SetTypeText(string value)
	{
		typeText = value;
	}

	/// <summary>
	/// In input mode it stores nodeId in MainManager.nodeID and loads another scene; in the big
	/// result view it only returns to the input view.
	/// </summary>
	public void GoBack() {
		if (CurrentMode == ViewMode.InputData) {
			MainManager.nodeID = nodeId;
			SceneManager.LoadScene(StringDecoder.dej(""));
		} else {
			ToggleResultPanel();
		}
	}

	public ViewMode GetMode() {
		return viewMode;
	}

	public void OnNextPressed() {
		if (CurrentMode == ViewMode.InputData) {
			MainManager.nodeID = nodeId;
			SceneManager.LoadScene(StringDecoder.dej(""));
		} else {
			ToggleResultPanel();
		}
	} 

	public string GetSpriteText() {
		return spriteText;
	} 

	/// <summary>
	/// Same steps as CalculateResult.
	/// </summary>
	public void UpdateResult() {
		if (CheckRegistration() == StringDecoder.del("PHR0")) {
			string str = ""; 
			bool fo = true; //上一步是否通行

	        InputFieldItem c = items[1] as InputFieldItem;

	        double f; 
	        if(!double.TryParse(c.GetInputDisplayText(0), out f)) { 
	        	f = 0;

	        	fo = false;
	        }

	        double g;
	        if(!double.TryParse(c.GetInputDisplayText(1), out g)) { 
	        	g = 0;
	        	fo = false;
			}

	        calculation = new TubeSection(); 
	        TubeSection pointBDistance = calculation as TubeSection; 
	        pointBDistance.Diameter = f; 
	        pointBDistance.Thickness = g;
	        switch(items[items.Length-2].selectedIndex){ 
	            case 0:
					pointBDistance.Material = MaterialType.Steel; 
					break; 
	            case 1: 
					pointBDistance.Material = MaterialType.StainlessSteel; 
					break;
				case 2:
					pointBDistance.Material = MaterialType.Aluminium;
					break;
				case 3: 
					pointBDistance.Material = MaterialType.Copper;
					break;
				case 4: 
					pointBDistance.Material = MaterialType.Zinc;
					break; 
				case 5: 
					pointBDistance.Material = MaterialType.UserDefine; 

					if (!double.TryParse(items[items.Length-1].value, out pointBDistance.Density)) {
						pointBDistance.Density = 0;
						fo = false;
					} 
					break; 
				default: 
					break; 
	        } 

	        if(!fo) { 
	            new Toast(StringDecoder.del("rpyJ5Y+C5pWw5qC85byP6ZSZ6K+v77yMCuiHquWKqOWkhOeQhuS4ujA="),false); 
	        } 

	        calculation.calculation(); 

	        str = CommonUtils.JoinWithDelimiter(calculation.simpleResultOutput()); 

			resultText.text = "";

			resultText.DOText(str, 1f, false);
		} else {
			if (AppSettings.isSeniorAccount) {
				ConfirmDialog obj = new ConfirmDialog(true);
				obj.SetTitleAndContent(StringDecoder.del("oauY57qn5Yqf6IO95Zyo57q/6aqM6K+B5aSx6LSlCuegtOino+eJiOeUqOaIt+ivt+aUvuW8g+W5u+aDswrlpoLlt7Lku5jotLnkvYbml6Dms5Xop6PplIHvvIzlj6/ogZTns7vkvZzogIU="), StringDecoder.del("oIGU57O75L2c6ICF"));
				obj.Show();
				obj.SetButton1Action(delegate {
					MainManager.mainManager.OpenContactPage();
				});
			} else {
				GameObject.Find(StringDecoder.del("BWFpbk1hbmFnZXI=")).GetComponent<MusicManager>().ReopenPurchaseContainer();
			}
		}
	} 

	public void SetMode(ViewMode value) {
		viewMode = value;
	} 

	/// <summary>
	/// Returns a string that callers compare with a fixed decoded value, and every failure path
	/// returns one other string. It needs a stored key. Characters 2 to 7 of
	/// AppSettings.registrationCode must equal six characters built from the device identifier, a
	/// stored string, the first digit of one stored int and the last digit of another.
	/// RegistrationValidator.cce must also accept the code. Any exception counts as failure, such
	/// as a code shorter than 8 characters making Substring throw.
	/// </summary>
	string CheckRegistration() {
		try {
			if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.deh(""))) { 
				string registrationCode = AppSettings.registrationCode;
				if (registrationCode.Substring (2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower ().Substring (8, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString (StringDecoder.deh (""), "") [3].ToString ()
					+ SystemInfo.deviceUniqueIdentifier.ToUpper ().Substring (3, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt (StringDecoder.deh (""), 0).ToString ().Substring (0, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt (StringDecoder.deh ("LW9udGg="), 0).ToString ().Substring (CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt (StringDecoder.deh ("LW9udGg="), 0).ToString ().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower ().Substring (0, 1)
					&& ImageAdapt.RegistrationValidator.cce (StringDecoder.deh (""), registrationCode, CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString (StringDecoder.deh (""), ""))) {
					return StringDecoder.deh ("FHR0");
				} else {
					return StringDecoder.deh ("BmY=");
				} 
			} else { 
				return StringDecoder.deh ("BmY=");
			} 
		} catch (Exception) {
			return StringDecoder.deh ("BmY=");
		} 
	} 

	/// <summary>
	/// Shows the density row only for dropdown index 5, the user-defined material.
	/// </summary>
	void OnShapeChanged(int index) {
		if (index == 5) {
			items[items.Length - 1].SetVisible(true);
		} 
		else {
			items[items.Length - 1].SetVisible(false);
		} 
	} 

	/// <summary>
	/// Backs the same field as GetMode and SetMode; the toggles, GoBack and OnNextPressed read and
	/// write it.
	/// </summary>
	public ViewMode CurrentMode {
		get {return viewMode;}
		set {
			viewMode = value;
		}
	} 

	/// <summary>
	/// Resets the result label's maximum auto-size to 50 and its line spacing to 1, then swaps the
	/// sprite on a named image; ResetTextLayout does the same.
	/// </summary>
	public void InitOutput() {
		Transform k = GameObject.Find(StringDecoder.dek("")).transform; 
		resultText.resizeTextMaxSize = 50; 
		resultText.lineSpacing = 1;

		Image a = GameObject.Find(StringDecoder.dek("")).GetComponent<Image>(); 
		a.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dek(""));
	} 

	public void ResetTextLayout() {
		Transform k = GameObject.Find(StringDecoder.dek("")).transform; 
		resultText.resizeTextMaxSize = 50; 
		resultText.lineSpacing = 1;

		Image a = GameObject.Find(StringDecoder.dek("")).GetComponent<Image>(); 
		a.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dek(""));
	} 

	/// <summary>
	/// Reads and writes spriteText, as typeStr does for typeText; both values are written into
	/// saved records.
	/// </summary>
	public string spriteStr {
		get {return spriteText;}
		set {spriteText = value;}
	} 
}
