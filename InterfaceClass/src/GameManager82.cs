/*
 * Computes a hollow section from on-screen inputs and a material choice, in one of two input
 * groups: width, height and two thicknesses, or a single side and a single thickness. Start builds
 * the input items and unit selectors, wires their listeners and can load a saved record. The two
 * toggles decide which input group is visible and which one Calculate reads. Calculate runs only
 * when CheckRegistration returns its success code; it then fills a HollowSection, runs it and
 * types the short result into Output. The shared mode property decides whether the continue/back
 * action leaves the scene or switches between the input view and the large-result view.
 */
using UnityEngine;
using System.Xml;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Algorithm;
using System;
using InterfaceClass;

public class GameManager82 : MonoBehaviour,IUnitPanel,ISectionView,IResettable,IResultView,INodeSaver,ICalculationHost {
	/// <summary>
	/// Filled by Start. Index 0 holds the two method toggles, 1 the four-field group and 2 the
	/// two-field group. The second-to-last item is the material dropdown and the last is the
	/// density field.
	/// </summary>
	InputItem[] items;
	/// <summary>
	/// Filled by Start in this order: decimal places, area unit, capacity unit, mass unit,
	/// surface-area unit.
	/// </summary>
	PopContainerItem[] selectControl;
	Text Output;
	string id;
	Toggle firstToggle;
	Toggle secondToggle;
    public string typeStr { get; set; }
    public string spriteStr { get; set; }
	/// <summary>
	/// Holds the most recent calculation and stays null until Calculate gets past the registration
	/// gate, which is why the result views check it for null.
	/// </summary>
	BasicClass mathClass;
    /// <summary>
    /// In input mode this stores id in MainManager.nodeID and loads another scene. In any other
    /// mode it goes back to input mode through ToggleBigResult.
    /// </summary>
    public void ContinueOrSwitchMode() {
		if(mode==ViewMode.InputData)
		{
			MainManager.nodeID = id;
			SceneManager.LoadScene ("newmain");
		}else {
			ToggleBigResult ();
		}
	}

    public void GoBack() {
		ContinueOrSwitchMode ();
	}

    public ViewMode mode { get; set; }

	public string GetSelectedType() {
		return typeStr;
	}

	public void SetTypeName(string value) {
		typeStr = value;
	}

	public string GetSpriteName() {
		return spriteStr;
	}

	public void SetSpriteName(string value) {
		spriteStr = value;
	}

	public ViewMode GetMode() {
		return mode;
	}

	public void SetMode(ViewMode value) {
		mode = value;
	}

	private void Start() {
		id = StringDecoder.dii ("UzI=");
		Umeng.Analytics.Event (id);

		Transform T = GameObject.Find ("ResultsCanvas").transform;
		Output = T.Find ("result_text").GetComponent<Text> ();
		items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dii ("M21scy8=") + id, this);
		// Changing the material refreshes whether the density field is shown. The density field
		// starts hidden because the first material is not the user-defined one.
		items [items.Length - 2].AddDropdownListener (OnCalculationTypeChanged);
		items [items.Length - 1].FitUnitText ();
		items [items.Length - 1].SetVisible (false);
		ToggleItem Gc = items [0] as ToggleItem;
		firstToggle = Gc.toggles[0];
		secondToggle = Gc.toggles[1];
		items [2].SetVisible (false);
		// OnMethodToggled reads firstToggle.isOn itself, so both listeners behave the same
		// whatever argument they pass.
		firstToggle.onValueChanged.AddListener (delegate {
			OnMethodToggled (firstToggle.isOn);
		});
		secondToggle.onValueChanged.AddListener (delegate {
			OnMethodToggled (firstToggle.isOn);
		});
		// Loading happens after the toggles are wired, so restored toggle states can switch the
		// visible input group.
		LoadFromFile (AppSettings.extraInfo);

		selectControl = PopFactory.LoadPopItemsFromAsset(StringDecoder.dii ("M21scy8=") + id);
		selectControl [0].setElement ("" + AppSettings.Decimal);
		selectControl [0].addEventListener ((value) => {
			DecimalPlaces (value);
		});
		selectControl [1].setElement ((int)AppSettings.areaUnit);
		selectControl [1].addEventListener ((value) => {
			AreaUnitSelectStr (value);
		});
		selectControl [2].setElement ((int)AppSettings.propertyUnit);
		selectControl [2].addEventListener ((value) => {
			CapacityUnitSelectStr (value);
		});
		selectControl [3].setElement ((int)AppSettings.massUnit);
		selectControl [3].addEventListener ((value) => {
			MassUnitSelectStr (value);
		});
		selectControl [4].setElement ((int)AppSettings.sAreaUnit);
		selectControl [4].addEventListener ((value) => {
			SAreaUnitSelectStr (value);
		});
	}

	/// <summary>
	/// Returns 7867 only when characters 2 to 7 of the stored registration code match a string
	/// built from the device identifier and stored prefs, and the validator also accepts. A missing
	/// key, a failed check or any exception gives -123.
	/// </summary>
	int CheckRegistration()
	{
		try {
                if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey("registrationCode"))
			{
                    string A = AppSettings.registrationCode;
	
					string authenticator = A.Substring (2, 6);
					string str = SystemInfo.deviceUniqueIdentifier.ToLower ().Substring (8, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString ("authentication","")[3].ToString () + SystemInfo.deviceUniqueIdentifier.ToUpper ().Substring (3, 1) +CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt ("title",0).ToString ().Substring (0, 1)+ (CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt (StringDecoder.dim ("BW9udGg="),0).ToString ()).Substring ((CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt (StringDecoder.dim ("BW9udGg="),0).ToString ()).Length -1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower ().Substring (0, 1);
                if (authenticator == str&&ImageAdapt.RegistrationValidator.cce("registrationCode", A,CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString("authorizationToken","")))
				{
						return 7867;
				}
			}

		}catch(System.Exception) {}
		return -123;
	}

	/// <summary>
	/// Shows the four-field group with its help image when the first toggle is on; otherwise it
	/// shows the two-field group.
	/// </summary>
	void OnMethodToggled(bool a)
	{
		if(firstToggle.isOn)
		{
			items [1].SetVisible (true);
			items [2].SetVisible (false);
			HelpImageCtrl.helpImageCtrl.SetHelpImageByName (StringDecoder.dio ("uDIx"));

		}else {
			items [2].SetVisible (true);
			items [1].SetVisible (false);
			HelpImageCtrl.helpImageCtrl.SetHelpImageByName (StringDecoder.dio ("uDIy"));

		}
	}

	public void LoadFromFile(string a) {
		// An empty name means there is no record to load. Any other name is taken as a file under
		// the persistent data path.
		if (a == "")
			return;
		
		XmlDocument doc0=new XmlDocument ();
		doc0.XmlResolver = null;
		string path = Application.persistentDataPath + StringDecoder.div ("/lNhdmVGaWxlcy8=") + a;
		doc0.Load (path);
		XmlNodeList nodeLst=doc0.SelectSingleNode (StringDecoder.div ("gmF2ZUZpbGU=")).ChildNodes;
		// Child nodes are matched to items by position, so the saved order has to match the item
		// order that Start built.
		for (int i = 0; i < items.Length; i++) {
			items [i].LoadXml (nodeLst [i]);
		}
		// Loading the dropdown does not raise its listener, so the density field visibility is
		// refreshed here by hand.
		OnCalculationTypeChanged (items [items.Length - 2].selectedIndex);
		new Toast (StringDecoder.div ("N5aH5Lu25bey5Yqg6L295oiQ5Yqf"), false);
	}

	public void LoadRecordFile(string a) {
		LoadFromFile (a);
	}

	/// <summary>
	/// Flips between the input view and the large-result view on the results canvas, and
	/// recalculates in both directions.
	/// </summary>
	public void ToggleBigResult() {
		Transform T = GameObject.Find ("ResultsCanvas").transform;
		Text t=T.Find ("result_text").GetComponent<Text>();
		GameObject t0=T.Find ("ResultsParent1").gameObject;
		GameObject t1=T.Find ("result_text").gameObject;
		GameObject t2=T.Find ("showresultsbutton").gameObject;
		Image bottombg=T.Find ("bottombg").GetComponent<Image> ();
		if (mode == ViewMode.InputData) {
			mode = ViewMode.BigResultOutput;
			t0.SetActive (false);
			t2.SetActive (false);
			t1.SetActive (true);
			t.gameObject.SetActive (true);
			bottombg.sprite = CommonUtils.LoadSpriteFromResources ("bottombg");
			Calculate ();
			// Calculate has just started a typing tween on this same Text. Killing it stops the
			// tween from overwriting the full result written next.
			t.DOKill ();
			if (mathClass != null)
				t.text = CommonUtils.JoinWithDelimiter (mathClass.resultOutput());
		} else {
			mode = ViewMode.InputData;
			t0.SetActive (true);
			t2.SetActive (true);
			t1.SetActive (false);
			t.gameObject.SetActive (false);
			bottombg.sprite = CommonUtils.LoadSpriteFromResources ("fxj");
			Calculate ();
		}
	}

	/// <summary>
	/// Text that is not a number is ignored. A number outside 0 to 10, for example 12, shows a
	/// warning and resets the selector to the stored setting.
	/// </summary>
	private void DecimalPlaces(string n) {
		int tempint = 0;
		if (int.TryParse (n, out tempint)) {
			if (tempint >= 0 && tempint <= 10) {
				AppSettings.Decimal = tempint;
				new Toast ("成功设置小数点保留占位!", false);
			}else {
				new Toast ("小数点保留停留在0~10!", true);
				selectControl [0].setElement ("" + AppSettings.Decimal);
			}
		} 
	}

	public void SaveXml(string name) {
		XmlDocument doc = new XmlDocument ();
		// The file time counts 100-nanosecond ticks, so each save gets its own file name and date
		// attribute.
		string T_TH = DateTime.Now.ToFileTime ().ToString ();
		string path = Application.persistentDataPath + StringDecoder.diu ("") + id + StringDecoder.diu ("rw==") + T_TH + StringDecoder.diu ("");
		XmlElement root = doc.CreateElement (StringDecoder.diu ("0mF2ZUZpbGU="));
		string S = "";
		InputFieldItem fields = null;
		// The name attribute joins the values of whichever input group is active.
		if (firstToggle.isOn) {
			fields = items [1] as InputFieldItem;
			S = StringDecoder.diu ("") + fields.GetInputValue (0) + StringDecoder.diu ("Qpc=") + fields.GetInputValue (1) + StringDecoder.diu ("Qpc=") + fields.GetInputValue (2);
		} else {
			fields = items [2] as InputFieldItem;
			S = StringDecoder.diu ("") + fields.GetInputValue (0) + StringDecoder.diu ("Qpc=") + fields.GetInputValue (1);
		}
		root.SetAttribute (StringDecoder.diu ("x2lsZU5hbWU="), S);
		root.SetAttribute (StringDecoder.diu ("1XlwZQ=="), id);
		root.SetAttribute (StringDecoder.diu ("1XlwZVN0cg=="), typeStr);
		root.SetAttribute (StringDecoder.diu ("0nByaXRlU3Ry"), spriteStr);
		root.SetAttribute (StringDecoder.diu ("xWF0ZQ=="), T_TH);
		doc.AppendChild (root);
		// Writes one child per item in item order; LoadFromFile reads them back in that same
		// order.
		foreach (InputItem t in items) {
			XmlElement t0=doc.CreateElement (StringDecoder.diu (""));
			root.AppendChild (t.SaveXml (t0));
		}
		doc.Save(path);
		new Toast (StringDecoder.diu ("aa+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

	public void SaveFile(string name) {
		SaveXml (name);
	}

	void OnCalculationTypeChanged(int a)
	{
		// Index 5 is the user-defined material, the same case in which Calculate reads the density
		// field.
		if (a == 5) {
			items [items.Length - 1].SetVisible (true);
		}else {
			items [items.Length - 1].SetVisible (false);
		}
	}

	void CapacityUnitSelectStr(int n) {
		// Each selector index is cast straight to the unit enum, so selector order must match enum
		// order.
		AppSettings.propertyUnit = (LengthUnit)n;
		new Toast ("成功设置容量单位之间的换算方式!", false);
	}

	void AreaUnitSelectStr(int n) {
		AppSettings.areaUnit = (LengthUnit)n;
		new Toast ("成功设置体积单位之间的换算方式!", false);
	}

	void MassUnitSelectStr(int n) {
		AppSettings.massUnit = (MassUnit)n;
		new Toast ("成功设置质量单位之间的换算方式!", false);
	}

	void SAreaUnitSelectStr(int n) {
		AppSettings.sAreaUnit = (LengthUnit)n;
		new Toast ("成功设置面积单位之间的换算方式!", false);
	}

	public void ApplyTextStyle() {
		Transform T = GameObject.Find (StringDecoder.dik ("")).transform;
		Output.resizeTextMaxSize = 50;
		Output.lineSpacing = 1f;
		GameObject.Find (StringDecoder.dik ("")).GetComponent<Image> ().sprite = CommonUtils.LoadSpriteFromResources (StringDecoder.dik (""));
	}

	public void InitOutput() {
		ApplyTextStyle ();
	}

	/// <summary>
	/// Does the same mode flip as ToggleBigResult, but on the data canvas objects, and it does not
	/// stop the running tween.
	/// </summary>
	public void ToggleResultMode() {
		Transform T = GameObject.Find ("DataCanvas").transform;
		Text Output = T.Find ("result_text").GetComponent<Text> ();
		GameObject fxj = T.Find ("fxj").gameObject;
		GameObject bottomParent = T.Find ("ButtonParent").gameObject;
		GameObject showResultsButton = T.Find ("showresultsbutton").gameObject;
		Image bottombg=T.Find ("bottombg").GetComponent<Image> ();
		if (mode == ViewMode.InputData) {
			mode = ViewMode.BigResultOutput;
			fxj.SetActive (false);
			showResultsButton.SetActive(false);
			bottomParent.SetActive (true);
			Output.gameObject.SetActive (true);
			bottombg.sprite = CommonUtils.LoadSpriteFromResources ("bottombg");
			Calculate ();
			if (mathClass != null)
				Output.text = CommonUtils.JoinWithDelimiter (mathClass.resultOutput());
		} else {
			mode = ViewMode.InputData;
			fxj.SetActive (true);
			showResultsButton.SetActive(true);
			bottomParent.SetActive (false);
			Output.gameObject.SetActive (false);
			bottombg.sprite = CommonUtils.LoadSpriteFromResources ("fxj");
			Calculate ();
		}
	}

	public void UpdateResult()
	{
		Calculate ();
	}

	public void Calculate()
	{ 
		// Without the success code nothing is calculated. Senior accounts get a dialog that links
		// to the contact page, while other accounts get the purchase container reopened.
		if (CheckRegistration ()!=7867) {

			
			if (AppSettings.isSeniorAccount) {
				ConfirmDialog obj = new ConfirmDialog (true);
				obj.SetTitleAndContent (StringDecoder.dil (""), StringDecoder.dil (""));
				obj.Show ();
				obj.SetButton1Action (delegate {
					MainManager.mainManager.OpenContactPage();
				});
			}else {
				GameObject.Find("GameManager3").GetComponent<MusicManager>().ReopenPurchaseContainer();

			}
			return;
	    }
		string S = "";
		bool flag = true;
		if (firstToggle.isOn) {
			
			InputFieldItem Gc = items [1] as InputFieldItem;
			double A;
			// A field that fails to parse becomes 0 and clears flag, but the calculation still
			// runs after the warning.
			if (!double.TryParse (Gc.GetInputDisplayText (0), out A))
            {
				A = 0;
				flag=false;
			}
			double H;
			if (!double.TryParse (Gc.GetInputDisplayText (1), out H))
            {
				H = 0;
				flag=false;
			}
			double T1;
			if (!double.TryParse (Gc.GetInputDisplayText (2), out T1))
            {
				T1 = 0;
				flag=false;
			}
			double T2;
			if (!double.TryParse (Gc.GetInputDisplayText (3), out T2))
            {
				T2 = 0;
				flag=false;
			}
			mathClass = new HollowSection ();
			HollowSection round= mathClass as HollowSection;
			round.Width = A;
			round.Height = H;
			round.FlangeThickness = T1;
			round.WebThickness = T2;
			// The dropdown index maps to a material in order; any index without a case leaves the
			// material unchanged.
			switch (items [items.Length - 2].selectedIndex) {
			case 0:
				round.Material = MaterialType.Steel;
				break;
			case 1:
				round.Material = MaterialType.StainlessSteel;
				break;
			case 2:
				round.Material = MaterialType.Aluminium;
				break;
			case 3:
				round.Material = MaterialType.Copper;
				break;
			case 4:
				round.Material = MaterialType.Zinc;
				break;
			case 5:
				round.Material = MaterialType.UserDefine;
                // Density is read only for the user-defined material; for the other materials it
                // is left unset here.
                if (!double.TryParse(items[items.Length - 1].value, out round.Density))
                {
                    round.Density = 0;
					flag=false;
				}
				break;
			}
		} else {
			InputFieldItem Gc = items [2] as InputFieldItem;
			double Single;
			if (!double.TryParse (Gc.GetInputDisplayText (0), out Single))
            {
				Single = 0;
				flag=false;
			}
			double addition;
			if (!double.TryParse (Gc.GetInputDisplayText (1), out addition))
            {
				addition = 0;
				flag=false;
			}
			// A square section sets both sides from one value and both thicknesses from the other.
			// For example, 50 and 3 give Width = Height = 50 and FlangeThickness = WebThickness =
			// 3.
			mathClass = new HollowSection ();
			HollowSection round= mathClass as HollowSection;
			round.Width = Single;
			round.Height = Single;
			round.FlangeThickness = addition;
			round.WebThickness = addition;
			switch (items [items.Length - 2].selectedIndex) {
			case 0:
				round.Material = MaterialType.Steel;
				break;
			case 1:
				round.Material = MaterialType.StainlessSteel;
				break;
			case 2:
				round.Material = MaterialType.Aluminium;
				break;
			case 3:
				round.Material = MaterialType.Copper;
				break;
			case 4:
				round.Material = MaterialType.Zinc;
				break;
			case 5:
				round.Material = MaterialType.UserDefine;
                if (!double.TryParse(items[items.Length - 1].value, out round.Density))
                {
                    round.Density = 0;
					flag=false;
				}
				break;
			}
		}
		if(!flag)
		{
			 new Toast ("您的全部数据不能全为空，请检查您的数据并输入正确的数据!", false);
		}
		mathClass.calculation ();
		// Clearing the text before DOText makes the result type out from empty over one second.
		S = CommonUtils.JoinWithDelimiter (mathClass.simpleResultOutput());
		Output.text = "";
		Output.DOText (S,1,false);
	}
}
