/*
 * Drives a Unity screen that reads four dimensions and a material choice, runs them through an
 * Algorithm.TeeSection calculator and shows the result. Start builds the input items and the
 * pop-up setting items from assets keyed by nodeId, wires their listeners, and restores saved
 * inputs from AppSettings.extraInfo. UpdateResult calculates only after CheckRegistration returns
 * 10; otherwise it shows a dialog or a purchase container. The calculator field is replaced on
 * every UpdateResult and read by ToggleBigResult for the full output. SaveFile and LoadFile write
 * and read each input item as a child of one XML root, in item order.
 */
using System;
using System.Xml;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using InterfaceClass;
using Umeng;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The items array is used by position: item 1 holds the four dimension fields, the second-to-last
/// item is the material dropdown and the last item is the user density field.
/// </summary>
public class GameManager84 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost
	{
		
		/// <summary>
		/// Only InputData and BigResultOutput are used here; ToggleBigResult flips it and GoBack
		/// branches on it.
		/// </summary>
		private ViewMode viewMode;

		public ViewMode Mode
		{
			get
			{
				return this.viewMode;
			}
			set
			{
				this.viewMode = value;
			}
		}

		
		/// <summary>
		/// Only read here, by SaveFile, which stores it as an attribute of the root element, as it
		/// does spriteText.
		/// </summary>
		private string typeText;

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
		
		private string spriteText;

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
		/// <summary>
		/// Returns 10 only when a stored preference key exists, a six-character slice of
		/// AppSettings.registrationCode matches a value built from the device identifier and stored
		/// preferences, and RegistrationValidator.cce also accepts. Any exception, such as a code
		/// shorter than eight characters, falls through to -10.
		/// </summary>
		private int CheckRegistration()
		{
			try
			{
				if (ObscuredPrefs.HasKey(StringDecoder.djn("")))
				{
					string registrationCode;
					registrationCode = AppSettings.registrationCode;
					string codePart = registrationCode.Substring(2, 6);
					if (codePart == (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecoder.djn(""), "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.djn(""), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecoder.djn(""), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.djn(""), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)) && ImageAdapt.RegistrationValidator.cce(StringDecoder.djn(""), registrationCode, ObscuredPrefs.GetString(StringDecoder.djn(""), "")))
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
		/// Index 5 is the user-defined material case in UpdateResult, so the density field (the
		/// last item) is shown only then.
		/// </summary>
		private void OnShapeTypeChanged(int index)
		{
			if (index == 5)
			{
				this.items[this.items.Length - 1].SetVisible(true);
				return;
			}
			this.items[this.items.Length - 1].SetVisible(false);
		}

		/// <summary>
		/// Accepts 0 to 10 inclusive. An in-range value is stored and confirmed; an out-of-range
		/// number shows an error toast and resets the pop item to the current setting; non-numeric
		/// text is ignored without feedback.
		/// </summary>
		private void OnDecimalChanged(string text)
		{
			int decimal2 = 0;
			if (int.TryParse(text, out decimal2))
			{
				if (decimal2 >= 0 && decimal2 <= 10)
				{
					AppSettings.Decimal = decimal2;
					new Toast(StringDecoder.djq(""), false);
					return;
				}
				new Toast(StringDecoder.djq(""), true);
				this.popItems[0].setElement(AppSettings.Decimal.ToString());
			}
		}

		/// <summary>
		/// The index is cast straight to the enum, so the pop item's option order must match the
		/// LengthUnit values; the other unit handlers below work the same way.
		/// </summary>
		private void OnAreaUnitChanged(int index)
		{
			AppSettings.areaUnit = (Algorithm.LengthUnit)index;
			new Toast(StringDecoder.djr(""), false);
		}

		private void OnPropertyUnitChanged(int index)
		{
			AppSettings.propertyUnit = (Algorithm.LengthUnit)index;
			new Toast(StringDecoder.djs(""), false);
		}

		private void OnMassUnitChanged(int index)
		{
			AppSettings.massUnit = (Algorithm.MassUnit)index;
			new Toast(StringDecoder.djt(""), false);
		}

		private void OnSectionAreaUnitChanged(int index)
		{
			AppSettings.sAreaUnit = (Algorithm.LengthUnit)index;
			new Toast(StringDecoder.dju(""), false);
		}

		
		private InputItem[] items;
		
		/// <summary>
		/// Indices 0 to 4 are the decimal places, area unit, property unit, mass unit and section
		/// area unit, as wired in Start.
		/// </summary>
		private PopContainerItem[] popItems;
		
		private Text resultText;
		
		/// <summary>
		/// Set in Start and used as the analytics event name, the asset key for both layouts, part
		/// of the save path, and the value handed to MainManager on exit.
		/// </summary>
		private string nodeId;

		public void InitOutput()
		{
			Transform transform = GameObject.Find(StringDecoder.djm("")).transform;
			this.resultText.resizeTextMaxSize = 50;
			this.resultText.lineSpacing = 1f;
			GameObject.Find(StringDecoder.djm("")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.djm(""));
		}
		
		/// <summary>
		/// Looks up its panel children on every call. Entering BigResultOutput hides two objects,
		/// shows another and the large text, recalculates, then fills the large text with the full
		/// resultOutput; leaving reverses the visibility and recalculates for the short result.
		/// </summary>
		public void ToggleBigResult()
		{
			Transform transform = GameObject.Find(StringDecoder.djp("")).transform;
			Text component = transform.Find(StringDecoder.djp("")).GetComponent<Text>();
			GameObject gameObject = transform.Find(StringDecoder.djp("")).gameObject;
			GameObject gameObject2 = transform.Find(StringDecoder.djp("")).gameObject;
			GameObject gameObject3 = transform.Find(StringDecoder.djp("")).gameObject;
			Image component2 = transform.Find(StringDecoder.djp("")).GetComponent<Image>();
			if (this.Mode == ViewMode.InputData)
			{
				this.Mode = ViewMode.BigResultOutput;
				gameObject.SetActive(false);
				gameObject3.SetActive(false);
				gameObject2.SetActive(true);
				component.gameObject.SetActive(true);
				component2.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.djp(""));
				this.UpdateResult();
				// calculator stays null if UpdateResult returned early after a failed registration
				// check and no earlier run created one.
				if (this.calculator != null)
					component.text = CommonUtils.JoinWithDelimiter(this.calculator.resultOutput());
				return;
			}
			this.Mode = ViewMode.InputData;
			gameObject.SetActive(true);
			gameObject3.SetActive(true);
			gameObject2.SetActive(false);
			component.gameObject.SetActive(false);
			component2.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.djp(""));
			this.UpdateResult();
		}
		
		private Algorithm.BasicClass calculator;

		/// <summary>
		/// In input mode it leaves the scene and passes nodeId to MainManager; in big-result mode
		/// it only returns to input mode.
		/// </summary>
		public void GoBack()
		{
			if (this.Mode == ViewMode.InputData)
			{
				MainManager.nodeID = this.nodeId;
				SceneManager.LoadScene(StringDecoder.djl(""));
				return;
			}
			this.ToggleBigResult();
		}

		public void UpdateResult()
		{
			// A failed check shows a contact dialog for senior accounts and a purchase container
			// for everyone else, and no result is computed.
			if (this.CheckRegistration() != 10)
			{
				if (AppSettings.isSeniorAccount)
				{
					ConfirmDialog dialog = new ConfirmDialog(true);
					dialog.SetTitleAndContent(StringDecoder.djo(""), StringDecoder.djo(""));
					dialog.Show();
					dialog.SetButton1Action(delegate
					{
						MainManager.mainManager.OpenContactPage();
					});
					return;
				}
				GameObject.Find(StringDecoder.djo("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
				return;
			}
			else
			{
				string text = "";
				bool flag = true;
				// Fields 0 to 3 of item 1 become Width, WebThickness, Height and FlangeThickness.
				// An unparsable field becomes 0 and clears flag, but the calculation still runs;
				// for example, an empty Height gives Height 0 and a warning toast.
				InputFieldItem inputFieldItem = this.items[1] as InputFieldItem;
				double num;
				if (!double.TryParse(inputFieldItem.GetInputDisplayText(0), out num))
				{
					num = 0.0;
					flag = false;
				}
				double num2;
				if (!double.TryParse(inputFieldItem.GetInputDisplayText(1), out num2))
				{
					num2 = 0.0;
					flag = false;
				}
				double num3;
				if (!double.TryParse(inputFieldItem.GetInputDisplayText(2), out num3))
				{
					num3 = 0.0;
					flag = false;
				}
				double num4;
				if (!double.TryParse(inputFieldItem.GetInputDisplayText(3), out num4))
				{
					num4 = 0.0;
					flag = false;
				}
				// A new calculator on each run, so no values carry over from the previous one.
				this.calculator = new Algorithm.TeeSection();
				Algorithm.TeeSection areaCalculator = this.calculator as Algorithm.TeeSection;
				areaCalculator.Width = num;
				areaCalculator.WebThickness = num2;
				areaCalculator.Height = num3;
				areaCalculator.FlangeThickness = num4;
				// The dropdown index picks the material; an index outside 0 to 5 leaves Material
				// unset here.
				switch (this.items[this.items.Length - 2].selectedIndex)
				{
				case 0:
					areaCalculator.Material = Algorithm.MaterialType.Steel;
					break;
				case 1:
					areaCalculator.Material = Algorithm.MaterialType.StainlessSteel;
					break;
				case 2:
					areaCalculator.Material = Algorithm.MaterialType.Aluminium;
					break;
				case 3:
					areaCalculator.Material = Algorithm.MaterialType.Copper;
					break;
				case 4:
					areaCalculator.Material = Algorithm.MaterialType.Zinc;
					break;
				case 5:
					areaCalculator.Material = Algorithm.MaterialType.UserDefine;
					// The density is parsed straight into the calculator's field; a failure sets
					// it to 0 and marks the input as invalid.
					if (!double.TryParse(this.items[this.items.Length - 1].value, out areaCalculator.Density))
					{
						areaCalculator.Density = 0.0;
						flag = false;
					}
					break;
				}
				if (!flag)
				{
					new Toast(StringDecoder.djo(""), false);
				}
				this.calculator.calculation();
				text = CommonUtils.JoinWithDelimiter(this.calculator.simpleResultOutput());
				// Cleared first so the DOTween DOText call types the new text in over one second.
				this.resultText.text = "";
				this.resultText.DOText(text, 1f, false, ScrambleMode.None, null);
				return;
			}
		}

		public void SaveFile(string a)
		{
			XmlDocument xmlDocument = new XmlDocument();
			// The same file time goes into the path and into the date attribute, so each save gets
			// its own file name.
			string fileTime = DateTime.Now.ToFileTime().ToString();
			string persistentDataPath = Application.persistentDataPath;
			string text = string.Concat(new string[]
			{
				persistentDataPath,
				StringDecoder.djv(""),
				this.nodeId,
				StringDecoder.djv("pw=="),
				fileTime,
				StringDecoder.djv("")
			});
			XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.djv("2mF2ZUZpbGU="));
			InputFieldItem inputFieldItem = this.items[1] as InputFieldItem;
			// The file name attribute joins inputs 2 and 0 of item 1, which UpdateResult maps to
			// Height and Width, with decoded text.
			string value = StringDecoder.djv("3eWei+mSog==") + inputFieldItem.GetInputValue(2) + StringDecoder.djv("Spc=") + inputFieldItem.GetInputValue(0);
			xmlElement.SetAttribute(StringDecoder.djv("z2lsZU5hbWU="), value);
			xmlElement.SetAttribute(StringDecoder.djv("3XlwZQ=="), this.nodeId);
			xmlElement.SetAttribute(StringDecoder.djv("3XlwZVN0cg=="), this.typeText);
			xmlElement.SetAttribute(StringDecoder.djv("2nByaXRlU3Ry"), this.spriteText);
			xmlElement.SetAttribute(StringDecoder.djv("zWF0ZQ=="), fileTime);
			xmlDocument.AppendChild(xmlElement);
			InputItem[] array = this.items;
			// Each item writes itself into a fresh child element in array order, which LoadFile
			// relies on when it matches children back by index.
			for (int i = 0; i < array.Length; i++)
			{
				XmlElement xmlElement2 = xmlDocument.CreateElement(StringDecoder.djv(""));
				xmlElement.AppendChild(array[i].SaveXml(xmlElement2));
			}
			xmlDocument.Save(text);
			new Toast(StringDecoder.djv("Ya+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
		}

		public void LoadFile(string a)
		{
			// An empty name means there is nothing to restore, and the method does nothing.
			if (!(a == ""))
			{
				XmlDocument xmlDocument = new XmlDocument();
				// A null resolver stops the loader from resolving external DTDs or entities.
				xmlDocument.XmlResolver = null;
				string persistentDataPath = Application.persistentDataPath;
				string text = persistentDataPath + StringDecoder.djw("") + a;
				xmlDocument.Load(text);
				XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecoder.djw("K2F2ZUZpbGU=")).ChildNodes;
				// Children are paired with items by position, so the file must come from the same
				// item layout.
				for (int i = 0; i < this.items.Length; i++)
				{
					this.items[i].LoadXml(childNodes[i]);
				}
				// Sets the density field's visibility to match the restored material.
				this.OnShapeTypeChanged(this.items[this.items.Length - 2].selectedIndex);
				new Toast(StringDecoder.djw(""), false);
			}
		}
		private void Start()
		{
			this.nodeId = StringDecoder.djk("GzQ=");
			Analytics.Event(this.nodeId);
			Transform transform = GameObject.Find(StringDecoder.djk("")).transform;
			this.resultText = transform.Find(StringDecoder.djk("")).GetComponent<Text>();
			this.items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.djk("e21scy8=") + this.nodeId, this);
			// The density field starts hidden; after that, the dropdown listener and the LoadFile
			// call below decide when it appears.
			this.items[this.items.Length - 2].AddDropdownListener(new UnityAction<int>(this.OnShapeTypeChanged));
			this.items[this.items.Length - 1].FitUnitText();
			this.items[this.items.Length - 1].SetVisible(false);
			this.LoadFile(AppSettings.extraInfo);
			// Built from the same asset key as the input layout, then each item is set to the
			// current setting before its listener is attached.
			this.popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.djk("e21scy8=") + this.nodeId);
			this.popItems[0].setElement(AppSettings.Decimal.ToString());
			this.popItems[0].addEventListener(new UnityAction<string>(this.OnDecimalChanged));
			this.popItems[1].setElement((int)AppSettings.areaUnit);
			this.popItems[1].addEventListener(new UnityAction<int>(this.OnAreaUnitChanged));
			this.popItems[2].setElement((int)AppSettings.propertyUnit);
			this.popItems[2].addEventListener(new UnityAction<int>(this.OnPropertyUnitChanged));
			this.popItems[3].setElement((int)AppSettings.massUnit);
			this.popItems[3].addEventListener(new UnityAction<int>(this.OnMassUnitChanged));
			this.popItems[4].setElement((int)AppSettings.sAreaUnit);
			this.popItems[4].addEventListener(new UnityAction<int>(this.OnSectionAreaUnitChanged));
		}
	}
