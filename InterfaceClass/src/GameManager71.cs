/*
 * Shows the computed section properties of a solid round bar and runs three checks on them inside
 * a Unity scene. Start builds the input rows and option pop-ups, then calls LoadSection on the
 * shared XML node held by GameManagerHelper; LoadSection fills the geometry fields and
 * RefreshValues formats them for display. UpdateResult and OnCalculateClicked read the check type,
 * axis and input rows and tween the result into the label, but only when GetRegistrationState
 * returns 10. The unit, decimal and show-unit handlers write AppSettings and redraw through
 * RefreshValues.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using InterfaceClass;
using DG.Tweening;
using System.Xml;
using Algorithm;
using CodeStage.AntiCheat.Storage;
using UnityEngine.SceneManagement;
using Umeng;

/// <summary>
/// Rows in items are addressed by fixed index: 1, 3, 5 and 8 to 13 show properties, 15 is the
/// check-type dropdown, 16 the axis dropdown and 17 the input row. Changing the layout's row order
/// would break every index here.
/// </summary>
public class GameManager71 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
	/// <summary>
	/// Built by HelpLayoutBuilder in Start, so any method that touches items must run after Start.
	/// </summary>
	private InputItem[] items;
	private PopContainerItem[] popContainerItems;
	private Text label;
	/// <summary>
	/// Assigned in Start and reused as the layout and pop asset path suffix, in saved file names
	/// and attributes, and as MainManager.nodeID before leaving the scene.
	/// </summary>
	private string id;
	private string typeValue;
	private string spriteValue;
	/// <summary>
	/// Section area, written only by LoadSection and read by RefreshValues and the Euler check.
	/// </summary>
	private double A;
	/// <summary>
	/// Second moments, radii of gyration and section moduli for the x and y axes; for a round bar
	/// each x value equals its y value.
	/// </summary>
	private double Ix1;
	private double Iy1;
	private double ix1;
	private double iy1;
	private double Wx1;
	private double Wy1;
	public string spriteStr
	{
		set
		{
			spriteValue = value;
		}
		get
		{
			return spriteValue;
		}
	}
	public string typeStr
	{
		set
		{
			typeValue = value;
		}
		get
		{
			return typeValue;
		}
	}
	/// <summary>
	/// Proxies the static GameManagerHelper.node, so this scene and other code share the same
	/// current section node.
	/// </summary>
	private XmlNode node
	{
		get
		{
			return GameManagerHelper.node;
		}
		set
		{
			GameManagerHelper.node = value;
		}
	}
	private XmlAttributeCollection nodeAttributes
	{
		get
		{
			return node.Attributes;
		}
	}
	public string GetTypeName()
	{
		return typeValue;
	}
	public void SetTypeName(string value)
	{
		typeValue = value;
	}
	public string GetSpriteValue()
	{
		return spriteValue;
	}
	public void SetSpriteValue(string value)
	{
		spriteValue = value;
	}
	/// <summary>
	/// Runs the same steps as OnCalculateClicked. On a failed registration check, senior accounts
	/// get a dialog whose first button opens the contact page, and other users get the purchase
	/// container reopened.
	/// </summary>
	public void UpdateResult()
	{
		if (GetRegistrationState() == 10)
		{
			string result = "";
			double inputValue = 0.0;
			// TryParse leaves inputValue at 0 when the input text is not a number, so the check
			// still runs with zero.
			double.TryParse(items[17].value, out inputValue);
			int checkType = items[15].selectedIndex;
			switch (checkType)
			{
			case 0:
				// Check type 0 passes the input and a numeric attribute of the current node;
				// double.Parse throws if that attribute is not a number.
				result = SteelWeightCalculator.DescribeSteelPlateMass(inputValue, double.Parse(nodeAttributes[StringDecoder.daq("zw==")].Value));
				break;
			case 1:
			{
				// selectedIndex 0 becomes axis 1, which picks the x-axis values; any other index
				// uses the y-axis values, which are equal for this section.
				int axis = items[16].selectedIndex + 1;
				if (axis == 1)
				{
					result = SectionCalculator.Slenderness(axis, inputValue, ix1);
				}
				else
				{
					result = SectionCalculator.Slenderness(axis, inputValue, iy1);
				}
				break;
			}
			case 2:
			{
				int axis = items[16].selectedIndex + 1;
				if (axis == 1)
				{
					result = SectionCalculator.EulerCriticalStress(axis, Ix1, A, inputValue);
				}
				else
				{
					result = SectionCalculator.EulerCriticalStress(axis, Iy1, A, inputValue);
				}
				break;
			}
			}
			// The label is emptied first so DOText animates the new result over one second from
			// empty text.
			label.text = "";
			label.DOText(result + "", 1f);
		}
		else if (AppSettings.isSeniorAccount)
		{
			ConfirmDialog dialog = new ConfirmDialog(true);
			dialog.SetTitleAndContent(StringDecoder.daq(""), StringDecoder.daq(""));
			dialog.Show();
			dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
		}
		else
		{
			GameObject.Find(StringDecoder.daq("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
		}
	}
	public void OnCalculateClicked()
	{
		if (GetRegistrationState() == 10)
		{
			string result = "";
			double inputValue = 0.0;
			double.TryParse(items[17].value, out inputValue);
			int checkType = items[15].selectedIndex;
			switch (checkType)
			{
			case 0:
				result = SteelWeightCalculator.DescribeSteelPlateMass(inputValue, double.Parse(nodeAttributes[StringDecoder.daq("zw==")].Value));
				break;
			case 1:
			{
				int axis = items[16].selectedIndex + 1;
				if (axis == 1)
				{
					result = SectionCalculator.Slenderness(axis, inputValue, ix1);
				}
				else
				{
					result = SectionCalculator.Slenderness(axis, inputValue, iy1);
				}
				break;
			}
			case 2:
			{
				int axis = items[16].selectedIndex + 1;
				if (axis == 1)
				{
					result = SectionCalculator.EulerCriticalStress(axis, Ix1, A, inputValue);
				}
				else
				{
					result = SectionCalculator.EulerCriticalStress(axis, Iy1, A, inputValue);
				}
				break;
			}
			}
			label.text = "";
			label.DOText(result + "", 1f);
		}
		else if (AppSettings.isSeniorAccount)
		{
			ConfirmDialog dialog = new ConfirmDialog(true);
			dialog.SetTitleAndContent(StringDecoder.daq(""), StringDecoder.daq(""));
			dialog.Show();
			dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
		}
		else
		{
			GameObject.Find(StringDecoder.daq("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
		}
	}
	public GameManager71()
	{
	}
	/// <summary>
	/// Only non-empty messages trigger a toast, and the toast shows a fixed decoded text rather
	/// than the argument; AppSettings.extraInfo is then cleared so the message shows once.
	/// </summary>
	public void ShowAndClearMessage(string message)
	{
		if (message != "")
		{
			new Toast(StringDecoder.day(""), false);
			AppSettings.extraInfo = "";
		}
	}
	public void ShowAndClearStatus(string message)
	{
		if (message != "")
		{
			new Toast(StringDecoder.day(""), false);
			AppSettings.extraInfo = "";
		}
	}
	/// <summary>
	/// The diameter attribute is divided by 10 so the geometry matches the LengthUnit.cm tag used
	/// in RefreshValues. For example 20 gives d = 2.0, A = π·2.0²/4 ≈ 3.1416, and W = I·2/d =
	/// I/1.0.
	/// </summary>
	private void LoadSection(XmlNode sectionNode)
	{
		XmlAttributeCollection sectionAttributes = sectionNode.Attributes;
		items[5].FitUnitText();
		double diameter = double.Parse(sectionAttributes[StringDecoder.daz("9w==")].Value) / 10.0;
		A = Math.PI * diameter * diameter / 4.0;
		Ix1 = Iy1 = SectionCalculator.RoundBarInertia(diameter);
		ix1 = iy1 = SectionCalculator.RadiusOfGyration(Ix1, A);
		// Section modulus is inertia divided by the extreme-fibre distance d/2.
		Wx1 = Wy1 = Ix1 * 2.0 / diameter;
		items[8].FitUnitText();
		items[9].FitUnitText();
		RefreshValues();
	}
	/// <summary>
	/// Rewrites each display row from the stored geometry and two node attributes, converting into
	/// the unit chosen in AppSettings. Each unit string gets a fixed suffix, so rows 8 and 9, 10
	/// and 11, and 12 and 13 share labels.
	/// </summary>
	private void RefreshValues()
	{
		items[1].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dba("sg==")].Value), LengthUnit.mm), true);
		items[1].SetUnitText(UnitConversion.SectionSizeUnitStr);
		items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(A, LengthUnit.cm), true);
		items[3].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.dba("NLI="));
		items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.dba("mw==")].Value), MassUnit.kg), true);
		items[5].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.dba("2W0="));
		items[8].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Ix1, LengthUnit.cm), true);
		items[9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Iy1, LengthUnit.cm), true);
		items[8].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dba("qDQ="));
		items[9].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dba("qDQ="));
		items[10].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ix1, LengthUnit.cm), true);
		items[11].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(iy1, LengthUnit.cm), true);
		items[10].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[12].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wx1, LengthUnit.cm), true);
		items[13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wy1, LengthUnit.cm), true);
		items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dba("NLM="));
		items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dba("NLM="));
	}
	/// <summary>
	/// Returns 10 only when the stored key exists, characters 2 to 7 of the registration code equal
	/// a string built from device-identifier characters and stored preference values, and the
	/// external validator accepts the code. Every other case, including an exception from a short
	/// string or missing value, returns -10.
	/// </summary>
	private int GetRegistrationState()
	{
		try
		{
			if (ObscuredPrefs.HasKey(StringDecoder.dap("")))
			{
				string code = AppSettings.registrationCode;
				string codePart = code.Substring(2, 6);
				// The expected six characters come from the device identifier, a stored string,
				// the first digit of one stored integer and the last digit of another, in that
				// order.
				string expected = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecoder.dap(""), "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.dap(""), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecoder.dap("WW9udGg="), 0).ToString().ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.dap("WW9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
				if (codePart == expected && ImageAdapt.RegistrationValidator.cce(StringDecoder.dap(""), code, ObscuredPrefs.GetString(StringDecoder.dap(""), "")))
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
	/// <summary>
	/// Order matters: items must exist before LoadSection writes to them, and the axis row is
	/// hidden because the default check type does not use it.
	/// </summary>
	private void Start()
	{
		Analytics.Event(StringDecoder.dam("B5Ki562L"));
		id = StringDecoder.dam("2TE=");
		Transform root = GameObject.Find(StringDecoder.dam("\uc5d7")).transform;
		label = root.Find(StringDecoder.dam("\uc647")).GetComponent<Text>();
		ShowAndClearMessage(AppSettings.extraInfo);
		items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dam("tm1scy8=") + id, this);
		LoadSection(GameManagerHelper.node);
		items[15].AddDropdownListener(new UnityAction<int>(OnCheckTypeChanged));
		items[16].SetVisible(false);
		// Each pop item is first set to the current AppSettings value and then given its change
		// listener.
		popContainerItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.dam("tm1scy8=") + id);
		popContainerItems[0].setElement(AppSettings.isShowUnit);
		popContainerItems[0].addEventListener(new UnityAction<bool>(OnShowUnitChanged));
		popContainerItems[1].setElement(AppSettings.Decimal + "");
		popContainerItems[1].addEventListener(new UnityAction<string>(OnDecimalChanged));
		popContainerItems[2].setElement((int)AppSettings.sizeUnit);
		popContainerItems[2].addEventListener(new UnityAction<int>(OnSizeUnitChanged));
		popContainerItems[3].setElement((int)AppSettings.areaUnit);
		popContainerItems[3].addEventListener(new UnityAction<int>(OnAreaUnitChanged));
		popContainerItems[4].setElement((int)AppSettings.propertyUnit);
		popContainerItems[4].addEventListener(new UnityAction<int>(OnPropertyUnitChanged));
		popContainerItems[5].setElement((int)AppSettings.massUnit);
		popContainerItems[5].addEventListener(new UnityAction<int>(OnMassUnitChanged));
	}
	/// <summary>
	/// Type 0 hides the axis dropdown; types 1 and 2 show it. All three relabel the input row
	/// through its LabelPanel, which makes the cast's result non-null a precondition.
	/// </summary>
	private void OnCheckTypeChanged(int checkType)
	{
		LabelPanel panel = items[17] as LabelPanel;
		if (checkType == 0)
		{
			items[16].SetVisible(false);
			panel.label1.text = StringDecoder.dao("\u00f1");
			panel.titleLb.text = StringDecoder.dao("LA==");
			panel.label2.text = StringDecoder.dao("DQ==");
		}
		else if (checkType == 1)
		{
			items[16].SetVisible(true);
			panel.label1.text = StringDecoder.dao("\u00d5");
			panel.titleLb.text = StringDecoder.dao("LG8=");
			panel.label2.text = StringDecoder.dao("DQ==");
		}
		else
		{
			items[16].SetVisible(true);
			panel.label1.text = StringDecoder.dao("\u00d4");
			panel.titleLb.text = StringDecoder.dao("Aw==");
			panel.label2.text = StringDecoder.dao("A20=");
		}
	}
	/// <summary>
	/// Fades and clears both the input row and the result label; ReloadLabelControls does the same.
	/// </summary>
	public void ClearInputs()
	{
		items[17].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		label.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}
	public void ReloadLabelControls()
	{
		items[17].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		label.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}
	/// <summary>
	/// nodeID is set before the scene loads so the loaded scene can read which node to return to;
	/// GoBack does the same.
	/// </summary>
	public void LoadNodeScene()
	{
		MainManager.nodeID = id;
		SceneManager.LoadScene(StringDecoder.dan("\u00b8"));
	}
	public void GoBack()
	{
		MainManager.nodeID = id;
		SceneManager.LoadScene(StringDecoder.dan("\u00b8"));
	}
	/// <summary>
	/// Writes one XML file holding a single root element with the node's title attribute, id, type,
	/// sprite, file time and node index. The file time from DateTime.Now.ToFileTime is used both in
	/// the path and as an attribute, so the saved name and its recorded time match.
	/// </summary>
	public void SaveFile(string name)
	{
		XmlDocument document = new XmlDocument();
		string fileTime = System.DateTime.Now.ToFileTime().ToString();
		string filePath = Application.persistentDataPath + StringDecoder.dax("\u00a8") + id + StringDecoder.dax("1Q==") + fileTime + StringDecoder.dax("\u00a9");
		XmlElement element = document.CreateElement(StringDecoder.dax("qGF2ZUZpbGU="));
		element.SetAttribute(StringDecoder.dax("\u00d6"), StringDecoder.dax("EpKi562LZD0=") + nodeAttributes[StringDecoder.dax("vw==")].Value);
		element.SetAttribute(StringDecoder.dax("r3lwZQ=="), id);
		element.SetAttribute(StringDecoder.dax("r3lwZVN0cg=="), typeValue);
		element.SetAttribute(StringDecoder.dax("qHByaXRlU3Ry"), spriteValue);
		element.SetAttribute(StringDecoder.dax("v2F0ZQ=="), fileTime);
		element.SetAttribute(StringDecoder.dax("tW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		document.AppendChild(element);
		document.Save(filePath);
		new Toast(StringDecoder.dax("E6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}
	public void SaveXmlFile(string name)
	{
		XmlDocument document = new XmlDocument();
		string fileTime = System.DateTime.Now.ToFileTime().ToString();
		string filePath = Application.persistentDataPath + StringDecoder.dax("\u00a8") + id + StringDecoder.dax("1Q==") + fileTime + StringDecoder.dax("\u00a9");
		XmlElement element = document.CreateElement(StringDecoder.dax("qGF2ZUZpbGU="));
		element.SetAttribute(StringDecoder.dax("\u00d6"), StringDecoder.dax("EpKi562LZD0=") + nodeAttributes[StringDecoder.dax("vw==")].Value);
		element.SetAttribute(StringDecoder.dax("r3lwZQ=="), id);
		element.SetAttribute(StringDecoder.dax("r3lwZVN0cg=="), typeValue);
		element.SetAttribute(StringDecoder.dax("qHByaXRlU3Ry"), spriteValue);
		element.SetAttribute(StringDecoder.dax("v2F0ZQ=="), fileTime);
		element.SetAttribute(StringDecoder.dax("tW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		document.AppendChild(element);
		document.Save(filePath);
		new Toast(StringDecoder.dax("E6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}
	public void InitOutput()
	{
	}
	public void EmptyHandler()
	{
	}
	/// <summary>
	/// The dropdown index is cast straight to the enum, so the pop list order must match
	/// LengthUnit's values.
	/// </summary>
	private void OnSizeUnitChanged(int unit)
	{
		AppSettings.sizeUnit = (LengthUnit)unit;
		RefreshValues();
		new Toast(StringDecoder.dat("YI+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
	}
	private void OnAreaUnitChanged(int unit)
	{
		AppSettings.areaUnit = (LengthUnit)unit;
		RefreshValues();
		new Toast(StringDecoder.dau(""), false);
	}
	private void OnPropertyUnitChanged(int unit)
	{
		AppSettings.propertyUnit = (LengthUnit)unit;
		RefreshValues();
		new Toast(StringDecoder.dav(""), false);
	}
	/// <summary>
	/// The dropdown index maps to MassUnit by value, the same way length units are cast in the
	/// handlers above.
	/// </summary>
	private void OnMassUnitChanged(int unit)
	{
		AppSettings.massUnit = (MassUnit)unit;
		RefreshValues();
		new Toast(StringDecoder.daw(""), false);
	}
	/// <summary>
	/// Only whole numbers from 0 to 10 are stored. Out-of-range input such as "12" shows an error
	/// toast and puts the previous value back in the field, and non-numeric text is ignored without
	/// a toast.
	/// </summary>
	private void OnDecimalChanged(string text)
	{
		int decimals = 0;
		if (int.TryParse(text, out decimals))
		{
			if (decimals >= 0 && decimals <= 10)
			{
				AppSettings.Decimal = decimals;
				RefreshValues();
				new Toast(StringDecoder.das("") + AppSettings.Decimal + StringDecoder.das(""), false);
				return;
			}
			new Toast(StringDecoder.das(""), true);
			popContainerItems[1].setElement(AppSettings.Decimal + "");
		}
	}
	/// <summary>
	/// The setting is applied to each built row, so it must run after Start has filled items.
	/// </summary>
	private void OnShowUnitChanged(bool showUnit)
	{
		AppSettings.isShowUnit = showUnit;
		foreach (InputItem item in items)
		{
			item.SetUnitVisible(showUnit);
		}
		new Toast(StringDecoder.dar("\u0095\u00a4\u0090\u00da\u008e\u00ff\u00a7\u00d2\u00e8\u00b7\u00b0\u00cc\u00fa\u00c0\u00cc\u00f4\u00bd\u00da\u00c1"), false);
	}
}
