/*
 * Drives a Unity screen that shows section properties of one XML node and runs one of three
 * calculations on a single user input. Start finds the result label, builds the input items and
 * the settings popups from assets keyed by nodeId, loads the node's attributes, and wires the
 * listeners. LoadNode derives A, ix and Wx from the node once, and UpdateValues redraws the
 * displayed values in the units held in AppSettings. Each unit or decimal handler writes
 * AppSettings and then calls UpdateValues. UpdateResult runs the chosen calculation only after
 * CheckRegistration returns 10.
 */
using System;
using System.Xml;
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using InterfaceClass;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager31 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
	private InputItem[] items;

	private PopContainerItem[] popItems;

	private Text resultText;

	private string nodeId;

	private string typeText;

	private string spriteText;

	private double A;

	private double ix;

	private double Wx;

	private void Start()
	{
		Umeng.Analytics.Event(StringDecoder.clu("calc-simple-i"));
		// nodeId must be set before the item and popup layouts are loaded, because both asset
		// paths end with it.
		this.nodeId = StringDecoder.clu("XzE=");
		Transform panel = GameObject.Find(StringDecoder.clu("NWM6ZUQ6bm5jX2ltYWdl")).transform;
		this.resultText = panel.Find(StringDecoder.clu("NG1zOEE6ZXN1bHQ=")).GetComponent<Text>();
		this.ClearPendingTag(AppSettings.extraInfo);
		// The items must exist before LoadNode, which writes into them; the code indexes them up
		// to 14.
		this.items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.clu("NG1scy8=") + this.nodeId, this);
		this.LoadNode(GameManagerHelper.node);
		// The dropdown listener is attached only after LoadNode has filled the items.
		this.items[12].AddDropdownListener(new UnityAction<int>(this.OnCalcModeChanged));
		this.items[13].SetVisible(false);
		this.popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.clu("NG1scy8=") + this.nodeId);
		// Each popup is set to the current AppSettings value before its change listener is
		// attached.
		this.popItems[0].setElement(AppSettings.isShowUnit);
		this.popItems[0].addEventListener(new UnityAction<bool>(this.OnShowUnitChanged));
		this.popItems[1].setElement(AppSettings.Decimal.ToString());
		this.popItems[1].addEventListener(new UnityAction<string>(this.OnDecimalChanged));
		this.popItems[2].setElement((int)AppSettings.sizeUnit);
		this.popItems[2].addEventListener(new UnityAction<int>(this.OnSizeUnitChanged));
		this.popItems[3].setElement((int)AppSettings.areaUnit);
		this.popItems[3].addEventListener(new UnityAction<int>(this.OnAreaUnitChanged));
		this.popItems[4].setElement((int)AppSettings.propertyUnit);
		this.popItems[4].addEventListener(new UnityAction<int>(this.OnPropertyUnitChanged));
		this.popItems[5].setElement((int)AppSettings.massUnit);
		this.popItems[5].addEventListener(new UnityAction<int>(this.OnMassUnitChanged));
	}

	public void SaveFile(string nodeName)
	{
		XmlDocument xmlDocument = new XmlDocument();
		string text = DateTime.Now.ToFileTime().ToString();
		// The same file-time string goes into the file name and into the date attribute below, so
		// each save writes a new file.
		string filename = Application.persistentDataPath + StringDecoder.cmf("bw==") + this.nodeId + StringDecoder.cmf("Tg==") + text + StringDecoder.cmf("Lnht6Zupf2Vua+absg==");
		XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.cmf("M2F2ZUZpbGU="));
		// Combines two attributes of the current node into one label attribute; this reads
		// GameManagerHelper.node as it is at save time.
		xmlElement.SetAttribute(StringDecoder.cmf("Lmz6c3M="), StringDecoder.cmf("UHT4ZXM=") + this.nodeAttributes[StringDecoder.cmf("CA==")].Value + StringDecoder.cmf("o5c=") + this.nodeAttributes[StringDecoder.cmf("FA==")].Value);
		xmlElement.SetAttribute(StringDecoder.cmf("NHk="), this.nodeId);
		xmlElement.SetAttribute(StringDecoder.cmf("IHR5XA=="), this.typeText);
		xmlElement.SetAttribute(StringDecoder.cmf("M3ByaXRlU3Ry"), this.spriteText);
		xmlElement.SetAttribute(StringDecoder.cmf("JGF0ZQ=="), text);
		xmlElement.SetAttribute(StringDecoder.cmf("Lm9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		xmlDocument.AppendChild(xmlElement);
		xmlDocument.Save(filename);
		new Toast(StringDecoder.cmf("sqqcVPamnUPnh7fmnZ8="), false);
	}

	public void SaveNodeCopy(string nodeName)
	{
		this.SaveFile(nodeName);
	}

	public void InitOutput()
	{
	}

	public void NoOperation()
	{
	}

	private void OnPropertyUnitChanged(int a)
	{
		// The int index is cast straight to the enum, so popup order must match the LengthUnit
		// members.
		AppSettings.propertyUnit = (LengthUnit)a;
		this.UpdateValues();
		new Toast(StringDecoder.cmd("BY+C5pWw6K6+572u5oiQ5Yqf"), false);
	}

	/// <summary>
	/// Wraps static shared state, so any other code that replaces GameManagerHelper.node changes
	/// what UpdateValues and UpdateResult read, while A, ix and Wx keep the values LoadNode
	/// computed.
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
			return this.node.Attributes;
		}
	}

	public string typeStr
	{
		get
		{
			return this.typeText;
		}
		set
		{
			this.typeText = value;
		}
	}

	public string spriteStr
	{
		get
		{
			return this.spriteText;
		}
		set
		{
			this.spriteText = value;
		}
	}

	public string GetTypeStr()
	{
		return this.typeText;
	}

	public void SetTypeStr(string value)
	{
		this.typeText = value;
	}

	public string GetSpriteText()
	{
		return this.spriteText;
	}

	public void SetSpriteText(string value)
	{
		this.spriteText = value;
	}

	public void GoBack()
	{
		MainManager.nodeID = this.nodeId;
		// MainManager.nodeID is static, so it keeps its value across the scene load.
		SceneManager.LoadScene(StringDecoder.clv("X3Qz8gs4YWpoYWFuamFrYWk="));
	}

	public void LoadMainScene()
	{
		this.GoBack();
	}

	public void ClearPendingTag(string tag)
	{
		// Only the exact empty string skips the toast; null falls through, shows it and resets
		// extraInfo.
		if (tag == "")
		{
			return;
		}
		new Toast(StringDecoder.cmg(""), false);
		// Resetting extraInfo makes the toast show once; the next Start passes an empty string and
		// returns early.
		AppSettings.extraInfo = "";
	}

	public void ClearPendingTagNotify(string tag)
	{
		this.ClearPendingTag(tag);
	}

	/// <summary>
	/// Mode 0 hides item 13; mode 1 and every other value show it. Each mode rewrites the title and
	/// both labels of the LabelPanel at items[14].
	/// </summary>
	private void OnCalcModeChanged(int flag)
	{
		LabelPanel labelPanel = this.items[14] as LabelPanel;
		if (flag == 0)
		{
			this.items[13].SetVisible(false);
			labelPanel.label1.text = StringDecoder.clw("");
			labelPanel.titleLb.text = StringDecoder.clw("ng==");
			labelPanel.label2.text = StringDecoder.clw("vw==");
			return;
		}
		if (flag == 1)
		{
			this.items[13].SetVisible(true);
			labelPanel.label1.text = StringDecoder.clw("");
			labelPanel.titleLb.text = StringDecoder.clw("nm8=");
			labelPanel.label2.text = StringDecoder.clw("vw==");
			return;
		}
		this.items[13].SetVisible(true);
		labelPanel.label1.text = StringDecoder.clw("");
		labelPanel.titleLb.text = StringDecoder.clw("sQ==");
		labelPanel.label2.text = StringDecoder.clw("sW0=");
	}

	private void OnDecimalChanged(string d)
	{
		int decimals = 0;
		// Text that does not parse is ignored with no toast, and the popup keeps the text the user
		// typed.
		if (int.TryParse(d, out decimals))
		{
			// Only 0 to 10 decimals are accepted; for example "12" shows an error toast and the
			// popup is set back to the stored value.
			if (decimals >= 0 && decimals <= 10)
			{
				AppSettings.Decimal = decimals;
				this.UpdateValues();
				new Toast(StringDecoder.cma("AHK4nEIjeyTnh7fmnZ8gZzAuMQor") + AppSettings.Decimal + StringDecoder.cma("UGI50Ho="), false);
				return;
			}
			new Toast(StringDecoder.cma(""), true);
			this.popItems[1].setElement(AppSettings.Decimal.ToString());
		}
	}

	private void OnMassUnitChanged(int d)
	{
		AppSettings.massUnit = (MassUnit)d;
		this.UpdateValues();
		new Toast(StringDecoder.cme("FoVATHV3m0Piv79GVBAs"), false);
	}

	private void OnShowUnitChanged(bool a)
	{
		AppSettings.isShowUnit = a;
		// Applies the flag to every input item, including ones hidden by the calculation mode.
		foreach (InputItem item in this.items)
		{
			item.SetUnitVisible(a);
		}
		new Toast(StringDecoder.clz("hoagYJCJVFFFjl1L5biD5a6M"), false);
	}

	public void UpdateResult()
	{
		// Any result other than 10 blocks the calculation; senior accounts get a dialog linking to
		// the contact page, all others get the purchase container.
		if (this.CheckRegistration() != 10)
		{
			if (AppSettings.isSeniorAccount)
			{
				ConfirmDialog confirmDialog = new ConfirmDialog(true);
				confirmDialog.SetTitleAndContent(StringDecoder.cly("oLKRi+W+hOajgNa8j+a0uw=="), StringDecoder.cly("g6iWi8mw"));
				confirmDialog.Show();
				confirmDialog.SetButton1Action(delegate()
				{
					MainManager.mainManager.OpenContactPage();
				});
				return;
			}
			GameObject.Find(StringDecoder.cly("X3Qz8lQ4Ym4gWmNhbWVyYQ==")).GetComponent<MusicManager>().ReopenPurchaseContainer();
			return;
		}
		string text = "";
		double val = 0.0;
		// If the input does not parse, TryParse leaves val at 0 and the calculation still runs
		// with 0.
		double.TryParse(this.items[14].value, out val);
		// An index outside 0 to 2 leaves text empty, so the label is animated to an empty string.
		switch (this.items[12].selectedIndex)
		{
		case 0:
			// Mode 0 passes the input and a node attribute to the plate mass routine; modes 1 and
			// 2 use ix and A from LoadNode.
			text = SteelWeightCalculator.DescribeSteelPlateMass(val, double.Parse(this.nodeAttributes[StringDecoder.cly("fA==")].Value));
			break;
		case 1:
			text = SectionCalculator.Slenderness(1, val, this.ix);
			break;
		case 2:
			text = SectionCalculator.EulerCriticalStress(1, double.Parse(this.nodeAttributes[StringDecoder.cly("WHg=")].Value), this.A, val);
			break;
		}
		this.resultText.text = "";
		// The label is cleared first so DOText animates the new text in over one second, with rich
		// text enabled.
		this.resultText.DOText(text.ToString(), 1f, true, ScrambleMode.None, null);
	}

	public void CalculateResult()
	{
		this.UpdateResult();
	}

	private void OnAreaUnitChanged(int d)
	{
		AppSettings.areaUnit = (LengthUnit)d;
		this.UpdateValues();
		new Toast(StringDecoder.cmc("Bo/w56byDU+Qm+aMv6eI"), false);
	}

	/// <summary>
	/// Returns 10 only if the stored key exists, characters 2 to 7 of the registration code equal
	/// six characters taken from the device identifier and two stored values, and the validator
	/// accepts the code; every other path returns -10.
	/// </summary>
	private int CheckRegistration()
	{
		try
		{
			if (ObscuredPrefs.HasKey(StringDecoder.clx("WkdIUVZy")))
			{
				string code = AppSettings.registrationCode;
				// Substring(2, 6) throws for codes shorter than 8 characters, and the catch below
				// turns that into -10.
				string text = code.Substring(2, 6);
				string[] array = new string[6];
				array[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
				array[1] = ObscuredPrefs.GetString(StringDecoder.clx("WkdIUVZy"), "")[3].ToString();
				array[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
				array[3] = ObscuredPrefs.GetInt(StringDecoder.clx("WlVNTEpUXF5dU1o="), 0).ToString().Substring(0, 1);
				string text2 = ObscuredPrefs.GetInt(StringDecoder.clx("WlVNTEpUXF5dU1o="), 0).ToString();
				// Takes the last digit of the stored int, while array[3] takes its first; for 4721
				// these are "1" and "4".
				array[4] = text2.Substring(ObscuredPrefs.GetInt(StringDecoder.clx("WlVNTEpUXF5dU1o="), 0).ToString().Length - 1, 1);
				array[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
				if (text == string.Concat(array) && ImageAdapt.RegistrationValidator.cce(StringDecoder.clx("WkdIUVZy"), code, ObscuredPrefs.GetString(StringDecoder.clx("dlRDS1NR"), "")))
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

	private void OnSizeUnitChanged(int d)
	{
		AppSettings.sizeUnit = (LengthUnit)d;
		this.UpdateValues();
		new Toast(StringDecoder.cmb("oY+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
	}

	private void LoadNode(XmlNode sectionNode)
	{
		// Reads the node passed in, but UpdateValues reads GameManagerHelper.node; they agree when
		// Start passes that same node.
		XmlAttributeCollection attributes = sectionNode.Attributes;
		this.items[1].value = attributes[StringDecoder.cmh("wQ==")].Value;
		this.items[2].value = attributes[StringDecoder.cmh("3Q==")].Value;
		double mass = double.Parse(attributes[StringDecoder.cmh("xA==")].Value);
		// For example, a mass attribute of 7.85 gives A = 7.85 / 0.785 = 10, rounded to 3 places.
		this.A = AngleFormatter.Round(mass / 0.785, 3);
		double height = double.Parse(attributes[StringDecoder.cmh("wQ==")].Value);
		double inertia = double.Parse(attributes[StringDecoder.cmh("4Hg=")].Value);
		// ix depends on A, so A must be computed first; both, with Wx, must be set before
		// UpdateValues reads them.
		this.ix = SectionCalculator.RadiusOfGyration(inertia, this.A);
		// For example, inertia 100 and height 200 give Wx = 20 * 100 / 200 = 10.
		this.Wx = 20.0 * inertia / height;
		this.items[6].FitUnitText();
		this.items[9].FitUnitText();
		// UpdateValues overwrites the raw values just written to items 1 and 2 with converted,
		// formatted ones.
		this.UpdateValues();
	}

	public void ClearInputs()
	{
		// Clears only the calculation input at items[14] and the result label; the property items
		// stay.
		this.items[14].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		this.resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}

	public void RefreshLabels()
	{
		this.ClearInputs();
	}

	/// <summary>
	/// Each value is stored in a fixed unit (mm, cm or kg) and is converted to the unit now
	/// selected in AppSettings, then formatted with AngleFormatter.
	/// </summary>
	private void UpdateValues()
	{
		this.items[1].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(this.nodeAttributes[StringDecoder.cmi("+w==")].Value), LengthUnit.mm), true);
		this.items[2].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(this.nodeAttributes[StringDecoder.cmi("5w==")].Value), LengthUnit.mm), true);
		this.items[1].SetUnitText(UnitConversion.SectionSizeUnitStr);
		this.items[2].SetUnitText(UnitConversion.SectionSizeUnitStr);
		// Area and section modulus use the cached A and Wx; the other values are read again from
		// the node's attributes.
		this.items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.A, LengthUnit.cm), true);
		this.items[4].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cmi("UbI="));
		this.items[9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(this.nodeAttributes[StringDecoder.cmi("2ng=")].Value), LengthUnit.cm), true);
		this.items[9].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cmi("zTQ="));
		this.items[10].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(this.Wx, LengthUnit.cm), true);
		this.items[10].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cmi("UbM="));
		this.items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(this.nodeAttributes[StringDecoder.cmi("/g==")].Value), MassUnit.kg), true);
		this.items[6].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cmi("vG0="));
	}
}
