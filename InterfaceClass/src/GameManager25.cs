/*
 * Drives a Unity results screen for one steel section, whose data is an XML node held in the
 * static GameManagerHelper.node that must be set before Start runs. Start finds the UI, builds the
 * input items from a layout asset and then calls LoadSection, which derives area, second moments,
 * radii of gyration and section moduli and shows them through RefreshValues. The settings pop
 * items write their choice into AppSettings and call RefreshValues, so the displayed values are
 * re-converted to the new units. UpdateResult checks IsRegistered first and, if that passes,
 * computes one of three results chosen by the dropdown in items[15].
 */
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager25 : MonoBehaviour , IResultView, IUnitPanel, ISectionView, INodeSaver, IResettable, IDataView
{
    private InputItem[] items;
    private PopContainerItem[] popItems;
    private Text resultText;
    private string sectionType;
    private string _typeStr;
    private string _spriteStr;
	/// <summary>
	/// Section properties filled by LoadSection and read by RefreshValues and UpdateResult; A, Ix,
	/// Iy, ix and iy are in the base units that the later conversions take as LengthUnit.cm.
	/// </summary>
	private double A;
	private double Ix;
	private double Iy;
	private double ix;
	private double iy;
	private double Wx;
	private double Wy;

    private bool IsRegistered
    {
        get
        {
            bool result;
            try
            {
                // Returns true only when the stored key exists and both checks pass; any
                // exception, such as a code shorter than eight characters, a missing prefs value
                // or an empty device id, is swallowed and gives false.
                if (ObscuredPrefs.HasKey("xixi"))
                {
                    string code = AppSettings.registrationCode;
                    string c = code.Substring(2, 6);
                    // Builds a six-character string from single characters: two from the device id
                    // in lower case, one from the stored string, one from the device id in upper
                    // case, the first digit of one stored int and the last digit of another; it is
                    // compared against characters 2 to 7 of the registration code.
                    string d = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("xixi", "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.ckr("emVjb25k"), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecoder.ckr("ZG9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.ckr("ZG9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                    if (c == d && RegistrationValidator.cce("xixidd", code, ObscuredPrefs.GetString("xixidd", "")))
                    {
                        result = true;
                        return result;
                    }
                }
            }
            catch (Exception)
            {
            }
            result = false;
            return result;
        }
    }

    private System.Xml.XmlAttributeCollection nodeAttributes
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
            return this._typeStr;
        }
        set
        {
            this._typeStr = value;
        }
    }

    public string spriteStr
    {
        get
        {
            return this._spriteStr;
        }
        set
        {
            this._spriteStr = value;
        }
    }

	/// <summary>
	/// Backed by a static field, so every reader sees the same node, and it stays set after this
	/// scene unloads.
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

	/// <summary>
	/// Indexes items, so it must run after the layout has been built; a missing attribute makes
	/// .Value throw a NullReferenceException, and unparsable text makes double.Parse throw.
	/// </summary>
	private void LoadSection(XmlNode a)
	{
		XmlAttributeCollection xmlAttributeCollection = a.Attributes;
		double w = double.Parse(xmlAttributeCollection[StringDecoder.clc("uQ==")].Value);
		A = double.Parse(xmlAttributeCollection[StringDecoder.clc("lQ==")].Value);
		items[5].FitUnitText();
		// The attribute is scaled down by 10 before use; for example, an attribute of 30 gives num
		// = 3.
		double num = double.Parse(xmlAttributeCollection[StringDecoder.clc("pw==")].Value) / 10;
		// Ix and Iy come from the same call with the same num, so the two are always equal.
		Ix = SectionCalculator.HexagonBarInertia(num);
		Iy = SectionCalculator.HexagonBarInertia(num);
		ix = SectionCalculator.RadiusOfGyration(Ix, A);
		iy = SectionCalculator.RadiusOfGyration(Iy, A);
		// Example: with num = 3, Wx = Ix * 2 / 3.4641, while Wy = Ix * 2 / 3; the x-modulus uses
		// the larger divisor.
		Wx = Ix * 2 / (1.1547 * num);
		Wy = Iy * 2 / num;
		items[8].FitUnitText();
		items[9].FitUnitText();
		this.RefreshValues();
	}

	/// <summary>
	/// Converts each stored base value into the unit currently chosen in AppSettings and formats it
	/// with the configured decimals; size and mass are parsed again from the node on every call.
	/// </summary>
	private void RefreshValues()
	{
		items[1].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(this.nodeAttributes[StringDecoder.cld("2g==")].Value), LengthUnit.mm), true);
		items[1].SetUnitText(UnitConversion.SectionSizeUnitStr);
		items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(this.A, LengthUnit.cm), true);
		items[3].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cld("a7I="));
		items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(this.nodeAttributes[StringDecoder.cld("xA==")].Value), MassUnit.kg), true);
		items[5].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cld("hm0="));
		items[8].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Ix, LengthUnit.cm), true);
		items[9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Iy, LengthUnit.cm), true);
		items[8].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cld("9zQ="));
		items[9].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cld("9zQ="));
		items[10].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ix, LengthUnit.cm), true);
		items[11].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(iy, LengthUnit.cm), true);
		items[10].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[12].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wx, LengthUnit.cm), true);
		items[13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wy, LengthUnit.cm), true);
		items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cld("a7M="));
		items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cld("a7M="));
	}

	private void OnDecimalChanged(string a)
	{
		// Only whole numbers from 0 to 10 inclusive are accepted. For "12", an error toast is
		// shown and the field is reset to the current value, for example "2"; text that is not a
		// number is ignored and the field is left as typed.
		int num = 0;
		if (int.TryParse(a, out num))
		{
			if (num >= 0 && num <= 10)
			{
				AppSettings.Decimal = num;
				this.RefreshValues();
				new Toast(StringDecoder.cku("9IyR6K6+572u5oiQ5YqfCuWwj+aVsOS9jeaVsOW3suiuvuaIkA==") + AppSettings.Decimal + StringDecoder.cku("PQ=="), false);
				return;
			}
			new Toast(StringDecoder.cku("7pOR55S15Y206ZSZ6K+v77yB77yB"), true);
			this.popItems[1].setElement(AppSettings.Decimal.ToString());
		}
	}

	private void OnShowUnitChanged(bool a)
	{
		AppSettings.isShowUnit = a;
		// Applies the setting to every input item, including the items without a visible unit.
		InputItem[] array = this.items;
		for (int i = 0; i < array.Length; i++)
		{
			InputItem item = array[i];
			item.SetUnitVisible(a);
		}
		new Toast(StringDecoder.ckt("9IyR5LiN6K6+572u5oiQ5YqfCuWMuuWIhuWPs+W6lemDqOaYvuekuuWNleS9jSE="), false);
	}

	private void OnSizeUnitChanged(int a)
	{
		// The dropdown index is cast directly to the enum, so the option order must match the
		// order of the enum members; the same holds for the other unit handlers.
		AppSettings.sizeUnit = (LengthUnit)a;
		this.RefreshValues();
		new Toast(StringDecoder.ckv("PI+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
	}

	private void OnMassUnitChanged(int a)
	{
		AppSettings.massUnit = (MassUnit)a;
		this.RefreshValues();
		new Toast(StringDecoder.cky("9IyR6K6+572u5oiQ5YqfCuWCqOaAgeWNleS9jeW3suWIh+aNog=="), false);
	}

	private void OnAreaUnitChanged(int a)
	{
		AppSettings.areaUnit = (LengthUnit)a;
		this.RefreshValues();
		new Toast(StringDecoder.ckw("9IyR6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
	}

	private void OnPropertyUnitChanged(int a)
	{
		AppSettings.propertyUnit = (LengthUnit)a;
		this.RefreshValues();
		new Toast(StringDecoder.ckx("9IyR6K6+572u5oiQ5YqfCuaDr+aAp+maiumDqOWNleS9jeW3suWIh+aNog=="), false);
	}

	private void OnCalcTypeChanged(int index)
	{
		// The cast gives null if items[17] is not a LabelPanel, and the label assignments below
		// would then throw.
		LabelPanel labelPanel = this.items[17] as LabelPanel;
		switch (index)
		{
		case 0:
			// Index 0 hides the axis selector, because the first case in UpdateResult does not
			// read items[16]; indices 1 and 2 use it to pick the axis.
			this.items[16].SetVisible(false);
			labelPanel.label1.text = StringDecoder.ckq(" (m)");
			labelPanel.titleLb.text = StringDecoder.ckq("xg==");
			labelPanel.label2.text = StringDecoder.ckq("5w==");
			break;
		case 1:
			this.items[16].SetVisible(true);
			labelPanel.label1.text = StringDecoder.ckq(" (m)");
			labelPanel.titleLb.text = StringDecoder.ckq("xm8=");
			labelPanel.label2.text = StringDecoder.ckq("5w==");
			break;
		default:
			this.items[16].SetVisible(true);
			labelPanel.label1.text = StringDecoder.ckq("");
			labelPanel.titleLb.text = StringDecoder.ckq("6Q==");
			labelPanel.label2.text = StringDecoder.ckq("6W0=");
			break;
		}
	}

	private void BackToInput()
	{
		// Clears extraInfo so that LoadFile will not act on it again when the input scene starts.
		AppSettings.extraInfo = "";
		GameManagerHelper.ScriptName = StringDecoder.ckz("6L6T5YWl6aG16Z2iTWFpblNjcmlwdA==");
		SceneManager.LoadScene(StringDecoder.ckz("c2NlbmU="));
	}

	private void Start()
	{
		Umeng.Analytics.Event(StringDecoder.cko("6K6+572u5oiQ5YqfCuaIkOWKnw=="));
		this.sectionType = StringDecoder.cko("5DU=");
		Transform transform = GameObject.Find(StringDecoder.cko("/g==")).transform;
		this.resultText = transform.Find(StringDecoder.cko("5uycg+eul+e7k+aenDw=")).GetComponent<Text>();
		// LoadFile runs before the layout is built and only reads extraInfo and shows a toast, so
		// it does not depend on items.
		this.LoadFile(AppSettings.extraInfo);
		this.items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cko("jm1scy8=") + this.sectionType, this);
		// Must follow BuildHelpLayout, because LoadSection and RefreshValues index into items.
		this.LoadSection(GameManagerHelper.node);
		this.items[15].AddDropdownListener(new UnityAction<int>(this.OnCalcTypeChanged));
		// Hidden at start so the screen matches calculation type 0, which is presumed to be the
		// dropdown's starting index.
		this.items[16].SetVisible(false);
		this.popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.cko("jm1scy8=") + this.sectionType);
		// Each pop item is set to the current AppSettings value before its listener is attached.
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
		this.popItems[6].addEventListener(new UnityAction(this.BackToInput));
	}

	public void InitOutput()
	{
	}

	public void SaveFile(string a)
	{
		XmlDocument xmlDocument = new XmlDocument();
		// The file-time tick count is used both in the file name and as an attribute, so the saved
		// file name and the stored time stay in step.
		string text = DateTime.Now.ToFileTime().ToString();
		string path = Application.persistentDataPath + StringDecoder.cla("HQ==") + this.sectionType + StringDecoder.cla("rA==") + text + StringDecoder.cla("");
		XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.cla("0WF2ZUZpbGU="));
		xmlElement.SetAttribute(StringDecoder.cla(""), string.Concat(new object[]
		{
			StringDecoder.cla(""),
			this.nodeAttributes[StringDecoder.cla("8Q==")].Value
		}));
		xmlElement.SetAttribute(StringDecoder.cla("1nlwZQ=="), this.sectionType);
		xmlElement.SetAttribute(StringDecoder.cla("1nlwZVN0cg=="), this.typeStr);
		xmlElement.SetAttribute(StringDecoder.cla("0XByaXRlU3Ry"), this.spriteStr);
		xmlElement.SetAttribute(StringDecoder.cla("xmF0ZQ=="), text);
		// Saves the node index, not the node itself.
		xmlElement.SetAttribute(StringDecoder.cla("zG9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		xmlDocument.AppendChild(xmlElement);
		xmlDocument.Save(path);
		new Toast(StringDecoder.cla("aq+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

	public void UpdateResult()
	{
		if (!this.IsRegistered)
		{
			// An unregistered user gets either a dialog linking to the contact page or the
			// purchase container, and no calculation runs.
			if (AppSettings.isSeniorAccount)
			{
				ConfirmDialog dialog = new ConfirmDialog(true);
				dialog.SetTitleAndContent(StringDecoder.cks("s8ls"), StringDecoder.cks("743vvKWM6K6+572u5oiQ5YqfIQ=="));
				dialog.Show();
				dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
				return;
			}
			GameObject.Find(StringDecoder.cks("/g==")).GetComponent<MusicManager>().ReopenPurchaseContainer();
			return;
		}
		else
		{
			string text = "";
			double num = 0;
			// If the input is not a number, TryParse leaves num at 0, and the calculation runs
			// with length 0.
			double.TryParse(this.items[17].value, out num);
			switch (this.items[15].selectedIndex)
			{
			case 0:
				text = SteelWeightCalculator.DescribeSteelPlateMass(num, double.Parse(this.nodeAttributes[StringDecoder.cks("0Q==")].Value));
				break;
			case 1:
			{
				// The dropdown index is shifted to start at 1: a value of 1 uses the x-axis
				// properties, and any other value uses the y-axis ones.
				int num2 = this.items[16].selectedIndex + 1;
				if (num2 == 1)
				{
					text = SectionCalculator.Slenderness(num2, num, this.ix);
				}
				else
				{
					text = SectionCalculator.Slenderness(num2, num, this.iy);
				}
				break;
			}
			case 2:
			{
				int num3 = this.items[16].selectedIndex + 1;
				if (num3 == 1)
				{
					text = SectionCalculator.EulerCriticalStress(num3, this.Ix, this.A, num);
				}
				else
				{
					text = SectionCalculator.EulerCriticalStress(num3, this.Iy, this.A, num);
				}
				break;
			}
			}
			// The text is cleared first so that DOText types the new result in from empty over one
			// second; an unknown calculation index leaves text as "".
			this.resultText.text = "";
			this.resultText.DOText(text, 1f, true, ScrambleMode.None, null);
			return;
		}
	}

	public void ClearInputs()
	{
		// Clears the length input held inside items[17] and also fades the result label.
		this.items[17].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		this.resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}

	public void LoadFile(string a)
	{
		// An empty string means there is nothing to load; otherwise a toast is shown and extraInfo
		// is reset to empty, so the value is used only once.
		if (a == "")
		{
			return;
		}
		new Toast(StringDecoder.clb("7Iyl5qGj57yW56CB77yB"), false);
		AppSettings.extraInfo = "";
	}

	public void GoBack()
	{
		// Stores this section's type before the scene switch so that the next scene can tell which
		// section it came from.
		MainManager.nodeID = this.sectionType;
		SceneManager.LoadScene(StringDecoder.ckp("5Li85p2/5Y6a5bqmMTA="));
	}
}
