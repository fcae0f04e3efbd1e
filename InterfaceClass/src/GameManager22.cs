/*
 * Drives one section-property screen in a Unity scene, working from the XML node that
 * GameManagerHelper.node shares between scenes. Start builds the input rows and settings popups
 * from assets named after sectionType, then LoadSection derives area, moments of inertia, radii of
 * gyration and section moduli from the node's size attribute. RefreshValues shows those values in
 * the units held in AppSettings, and each settings handler updates AppSettings and calls it again.
 * CalculateSection runs only after CheckRegistration passes, then picks mass, slenderness or
 * critical stress from the mode dropdown and animates the result text. SaveSectionFile writes a
 * small XML record of the current section to persistent storage.
 */
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using Umeng;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager22 : MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView
{
	private InterfaceClass.InputItem[] items;

	private InterfaceClass.PopContainerItem[] popItems;

	private Text resultText;

	private string sectionType;

	private string typeString;

	private string spriteString;

	private double A;

	private double Ix;

	private double Iy;

	private double ix;

	private double iy;

	private double Wx;

	private double Wy;

	/// <summary>
	/// Backed by a static field, so the node chosen before this scene loaded is the one read here;
	/// nodeAttributes and every parse of it need it to be non-null.
	/// </summary>
	private XmlNode node
	{
		get {
			return GameManagerHelper.node;
		}
		set {
			GameManagerHelper.node = value;
		}
	}

	private XmlAttributeCollection nodeAttributes
	{
		get {
			return this.node.Attributes;
		}
	}

	public string typeStr {
		get {
			return typeString;
		}
		set {
			typeString = value;
		}
	}

	public string spriteStr {
		get {
			return spriteString;
		}
		set {
			spriteString = value;
		}
	}

	public void InitOutput()
	{
		// empty function
	}

	public void ClearLabels()
	{
		// Clears both the typed value in the calculation panel and the shown result.
		this.items[17].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}

	public void ClearInputs()
	{
		ClearLabels();
	}

	/// <summary>
	/// Retitles the calculation panel for the chosen mode. The axis selector (items[16]) is hidden
	/// for mode 0 and shown otherwise, because only modes 1 and 2 read it in CalculateSection.
	/// </summary>
	private void OnResultTypeChanged(int index)
	{
		InterfaceClass.LabelPanel panel = this.items[17] as InterfaceClass.LabelPanel;

		if (index == 0) {
			this.items[16].SetVisible(false);
			panel.label1.text = StringDecoder.cjl("");
			panel.titleLb.text = StringDecoder.cjl("HQ==");
			panel.label2.text = StringDecoder.cjl("PA==");
		} else if (index == 1) {
			this.items[16].SetVisible(true);
			panel.label1.text = StringDecoder.cjl("");
			panel.titleLb.text = StringDecoder.cjl("HW8=");
			panel.label2.text = StringDecoder.cjl("PA==");
		} else {
			this.items[16].SetVisible(true);
			panel.label1.text = StringDecoder.cjl("");
			panel.titleLb.text = StringDecoder.cjl("Mg==");
			panel.label2.text = StringDecoder.cjl("Mm0=");
		}
	}

	private void LoadSection(XmlNode section)
	{
		XmlAttributeCollection attributes = section.Attributes;
		double mass = double.Parse(attributes[StringDecoder.cjw("CQ==")].Value);
		this.items[5].FitUnitText();
		double size = double.Parse(attributes[StringDecoder.cjw("BQ==")].Value) / 10;
		A = size * size;
		Ix = Iy = Algorithm.SectionCalculator.SquareBarInertia(size);

		ix = iy = Algorithm.SectionCalculator.RadiusOfGyration(Ix, A);
		Wx = Wy = Ix * 2 / size;
		this.items[8].FitUnitText();
		this.items[9].FitUnitText();
		RefreshValues();
	}

	/// <summary>
	/// Puts sectionType in MainManager.nodeID before the scene load, so the scene being loaded can
	/// read which section this screen showed. ReturnHome does the same.
	/// </summary>
	public void GoBack()
	{
		MainManager.nodeID = sectionType;
		SceneManager.LoadScene(StringDecoder.cjk(""));
	}

	/// <summary>
	/// An empty message shows nothing. Otherwise a toast is shown and AppSettings.extraInfo is
	/// cleared, so the next Start does not show it again.
	/// </summary>
	public void ShowPendingNotice(string message)
	{
		if (message == "") {
			return;
		}
		new InterfaceClass.Toast(StringDecoder.cjv(""), false);
		AppSettings.extraInfo = "";
	}

	public void ShowPendingPrompt(string message)
	{
		ShowPendingNotice(message);
	}

	public void SaveSectionFile(string data)
	{
		XmlDocument document = new XmlDocument();
		// File time counts 100-nanosecond ticks, so repeated saves get distinct file names, and
		// the same value is stored in the record's time attribute.
		string time = DateTime.Now.ToFileTime().ToString();
		string path = Application.persistentDataPath + StringDecoder.cju("") + this.sectionType + StringDecoder.cju("3Q==") + time + StringDecoder.cju("");
		XmlElement element = document.CreateElement(StringDecoder.cju("oGF2ZUZpbGU="));
		element.SetAttribute(StringDecoder.cju(""), StringDecoder.cju("") + this.nodeAttributes[StringDecoder.cju("kg==")].Value);
		element.SetAttribute(StringDecoder.cju("p3lwZQ=="), this.sectionType);
		element.SetAttribute(StringDecoder.cju("p3lwZVN0cg=="), this.typeString);
		element.SetAttribute(StringDecoder.cju("oHByaXRlU3Ry"), this.spriteString);
		element.SetAttribute(StringDecoder.cju("t2F0ZQ=="), time);
		element.SetAttribute(StringDecoder.cju("vW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		document.AppendChild(element);
		document.Save(path);
		new InterfaceClass.Toast(StringDecoder.cju("G6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

	public void SaveFile(string data)
	{
		SaveSectionFile(data);
	}

	private void OnSizeUnitChanged(int unit)
	{
		// Each unit handler casts the dropdown index straight to the enum, so the popup option
		// order must match the enum order. The new unit is stored first so that RefreshValues
		// reads it.
		AppSettings.sizeUnit = (Algorithm.LengthUnit)unit;
		this.RefreshValues();
		new InterfaceClass.Toast(StringDecoder.cjq("/o+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
	}

	private void OnAreaUnitChanged(int unit)
	{
		AppSettings.areaUnit = (Algorithm.LengthUnit)unit;
		RefreshValues();
		new InterfaceClass.Toast(StringDecoder.cjr(""), false);
	}

	private void OnShowUnitChanged(bool show)
	{
		AppSettings.isShowUnit = show;
		// Unit labels are turned on or off on every input row, not only on the result rows.
		foreach (InterfaceClass.InputItem item in this.items) {
			item.SetUnitVisible(show);
		}
		new InterfaceClass.Toast(StringDecoder.cjo(""), false);
	}

	/// <summary>
	/// Returns 10 when registered and -10 otherwise. It builds six characters from the device
	/// identifier and stored preferences, compares them with characters 2 to 7 of the stored code,
	/// and also requires the validator to pass. Any exception, such as a Substring on a code or
	/// value that is too short, falls through to -10.
	/// </summary>
	private int CheckRegistration()
	{
		try {
			if (ObscuredPrefs.HasKey(StringDecoder.cjm(""))) {
				string code = AppSettings.registrationCode;
				string expected = code.Substring(2, 6);
				string[] parts = new string[6];
				parts[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
				parts[1] = ObscuredPrefs.GetString(StringDecoder.cjm(""), "")[3].ToString();
				parts[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
				parts[3] = ObscuredPrefs.GetInt(StringDecoder.cjm(""), 0).ToString().Substring(0, 1);
				string stamp = ObscuredPrefs.GetInt(StringDecoder.cjm(""), 0).ToString();
				// Takes the last digit of the stored number, while parts[3] takes its first digit.
				parts[4] = stamp.Substring(ObscuredPrefs.GetInt(StringDecoder.cjm(""), 0).ToString().Length - 1, 1);
				parts[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
				if (expected == string.Concat(parts) && ImageAdapt.RegistrationValidator.cce(StringDecoder.cjm(""), code, ObscuredPrefs.GetString(StringDecoder.cjm(""), ""))) {
					return 10;
				}
			}
		} catch (Exception) {
		}
		return -10;
	}

	private void OnPropertyUnitChanged(int unit)
	{
		AppSettings.propertyUnit = (Algorithm.LengthUnit)unit;
		this.RefreshValues();
		new InterfaceClass.Toast(StringDecoder.cjs(""), false);
	}

	private void OnMassUnitChanged(int unit)
	{
		AppSettings.massUnit = (Algorithm.MassUnit)unit;
		this.RefreshValues();
		new InterfaceClass.Toast(StringDecoder.cjt(""), false);
	}

	/// <summary>
	/// Re-reads the raw size and mass attributes each time and converts every value from its base
	/// unit (mm, kg or cm) into the units currently set in AppSettings. Rows 8 and 9 show inertia,
	/// 10 and 11 radius of gyration, and 12 and 13 section modulus, each row with its own unit
	/// label.
	/// </summary>
	private void RefreshValues()
	{
		this.items[1].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(this.nodeAttributes[StringDecoder.cjx("FA==")].Value), Algorithm.LengthUnit.mm), true);
		this.items[1].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
		this.items[3].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(this.A, Algorithm.LengthUnit.cm), true);
		this.items[3].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr + StringDecoder.cjx("t7I="));
		this.items[5].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(double.Parse(this.nodeAttributes[StringDecoder.cjx("GA==")].Value), Algorithm.MassUnit.kg), true);
		this.items[5].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.cjx("Wm0="));
		this.items[8].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(this.Ix, Algorithm.LengthUnit.cm), true);
		this.items[9].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(this.Iy, Algorithm.LengthUnit.cm), true);
		this.items[8].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cjx("KzQ="));
		this.items[9].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cjx("KzQ="));
		this.items[10].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(this.ix, Algorithm.LengthUnit.cm), true);
		this.items[11].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(this.iy, Algorithm.LengthUnit.cm), true);
		this.items[10].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
		this.items[11].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
		this.items[12].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(this.Wx, Algorithm.LengthUnit.cm), true);
		this.items[13].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(this.Wy, Algorithm.LengthUnit.cm), true);
		this.items[12].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cjx("t7M="));
		this.items[13].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr + StringDecoder.cjx("t7M="));
	}

	/// <summary>
	/// Text that is not an integer is ignored without any message. An integer outside 0 to 10 shows
	/// an error toast and puts the popup back to the current setting, so the field and
	/// AppSettings.Decimal stay in step.
	/// </summary>
	private void OnDecimalChanged(string text)
	{
		int digits = 0;
		if (int.TryParse(text, out digits)) {
			if (digits >= 0 && digits <= 10) {
				AppSettings.Decimal = digits;
				this.RefreshValues();
				new InterfaceClass.Toast(StringDecoder.cjp("") + AppSettings.Decimal + StringDecoder.cjp(""), false);
			} else {
				new InterfaceClass.Toast(StringDecoder.cjp(""), true);
				this.popItems[1].setElement(AppSettings.Decimal + "");
			}
		}
	}

	public void ReturnHome()
	{
		MainManager.nodeID = sectionType;
		SceneManager.LoadScene(StringDecoder.cjk(""));
	}

	public void NoOp()
	{
		// empty function
	}

	/// <summary>
	/// If registration fails, senior accounts get a dialog that opens the contact page, and other
	/// users get the purchase container. In both cases nothing is calculated.
	/// </summary>
	public void CalculateSection()
	{
		if (CheckRegistration() != 10) {
			if (AppSettings.isSeniorAccount) {
				InterfaceClass.ConfirmDialog dialog = new InterfaceClass.ConfirmDialog(true);
				dialog.SetTitleAndContent(StringDecoder.cjn(""), StringDecoder.cjn(""));
				dialog.Show();
				dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
			} else {
				GameObject.Find(StringDecoder.cjn("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
			}
			return;
		}
		string result = "";
		double input = 0;
		// If the text does not parse, input stays 0 and the calculation still runs.
		double.TryParse(this.items[17].value, out input);
		int mode = this.items[15].selectedIndex;
		if (mode == 0) {
			result = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(input, double.Parse(this.nodeAttributes[StringDecoder.cjn("tg==")].Value));
		} else if (mode == 1) {
			// Axis index 0 becomes axis 1 and uses the x-axis values. Any other index uses the
			// y-axis values.
			int axis = this.items[16].selectedIndex + 1;
			if (axis == 1) {
				result = Algorithm.SectionCalculator.Slenderness(axis, input, ix);
			} else {
				result = Algorithm.SectionCalculator.Slenderness(axis, input, iy);
			}
		} else if (mode == 2) {
			int axis = this.items[16].selectedIndex + 1;
			if (axis == 1) {
				result = Algorithm.SectionCalculator.EulerCriticalStress(axis, Ix, A, input);
			} else {
				result = Algorithm.SectionCalculator.EulerCriticalStress(axis, Iy, A, input);
			}
		}
		// Clearing the text first makes DOText type the new result from empty over one second. A
		// mode outside 0 to 2 leaves the result empty.
		resultText.text = "";

		resultText.DOText(result + "", 1f, true, ScrambleMode.None, null);
	}

	public void UpdateResult()
	{
		CalculateSection();
	}

	/// <summary>
	/// Order matters here. resultText is found before ShowPendingNotice, items is built before
	/// LoadSection uses it, and the axis row starts hidden to match mode 0. OnResultTypeChanged is
	/// not called at start.
	/// </summary>
	private void Start()
	{
		Umeng.Analytics.Event(StringDecoder.cjj(""));
		this.sectionType = StringDecoder.cjj("AjI=");

		Transform root = GameObject.Find(StringDecoder.cjj("")).transform;
		this.resultText = root.Find(StringDecoder.cjj("")).GetComponent<Text>();
		ShowPendingNotice(AppSettings.extraInfo);
		this.items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cjj("aG1scy8=") + this.sectionType, this);
		LoadSection(GameManagerHelper.node);
		items[15].AddDropdownListener(new UnityEngine.Events.UnityAction<int>(OnResultTypeChanged));
		items[16].SetVisible(false);

		// Popup indices are fixed: 0 shows units, 1 sets decimals, then 2 to 5 set the size, area,
		// property and mass units. Each popup is set to its stored value before its listener is
		// added.
		this.popItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.cjj("aG1scy8=") + this.sectionType);
		this.popItems[0].setElement(AppSettings.isShowUnit);
		this.popItems[0].addEventListener(new UnityEngine.Events.UnityAction<bool>(OnShowUnitChanged));
		this.popItems[1].setElement(AppSettings.Decimal.ToString());
		this.popItems[1].addEventListener(new UnityEngine.Events.UnityAction<string>(OnDecimalChanged));
		this.popItems[2].setElement((int)AppSettings.sizeUnit);
		this.popItems[2].addEventListener(new UnityEngine.Events.UnityAction<int>(OnSizeUnitChanged));
		this.popItems[3].setElement((int)AppSettings.areaUnit);
		this.popItems[3].addEventListener(new UnityEngine.Events.UnityAction<int>(OnAreaUnitChanged));
		this.popItems[4].setElement((int)AppSettings.propertyUnit);
		this.popItems[4].addEventListener(new UnityEngine.Events.UnityAction<int>(OnPropertyUnitChanged));
		this.popItems[5].setElement((int)AppSettings.massUnit);
		this.popItems[5].addEventListener(new UnityEngine.Events.UnityAction<int>(OnMassUnitChanged));
	}
}
