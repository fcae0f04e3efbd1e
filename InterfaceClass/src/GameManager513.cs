/*
 * Drives one weight-calculation screen in Unity. Start builds the input rows from a layout asset
 * and wires their change events to Recalculate. It then restores a saved record and loads the
 * settings pop-up. Recalculate reads numbers and dropdown choices from the items array, calls
 * Algorithm.SteelWeightCalculator and writes the weight back into items[10]. UpdateResult and
 * ConfirmCalculate first pass CheckRegistration, then turn those fields into text that DOTween
 * types into resultText. Records are saved as XML with one child per item in array order, and the
 * load methods restore them by that same position.
 */
using DG.Tweening;

public class GameManager513 : UnityEngine.MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IDataView, InterfaceClass.IResultView, InterfaceClass.INodeSaver
{
	/// <summary>
	/// Rows are addressed by fixed index throughout: 1 and 2 are the two dimensions, 3 the grade, 4
	/// the custom factor, 5 the calculation type, 6 the level dropdown, 7 the level input, 10 the
	/// computed weight, 12 the result type and 13 the extra input for the result.
	/// </summary>
	private InterfaceClass.InputItem[] items;

	private InterfaceClass.PopContainerItem[] popItems;

	private UnityEngine.UI.Text resultText;

	private string nodeId;

	private string typeString;

	private string spriteString;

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

	public void InitOutput()
	{
	}

	public void UpdateResult()
	{
		// Any return other than 10 stops here. A senior account gets a dialog whose first button
		// opens the contact page, and any other account gets the purchase container reopened.
		if (CheckRegistration() != 10)
		{
			if (AppSettings.isSeniorAccount)
			{
				InterfaceClass.ConfirmDialog dialog = new InterfaceClass.ConfirmDialog(true);
				dialog.SetTitleAndContent(ej.ctu(""), ej.ctu(""));
				dialog.Show();
				dialog.SetButton1Action(MainMenuActions.SceneExitAction ?? (MainMenuActions.SceneExitAction = MainMenuActions.Instance.ReturnToMainMenu));
			}
			else
			{
				UnityEngine.GameObject.Find(ej.ctu("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
			}
			return;
		}
		// Inputs that fail to parse only raise a toast; the result text is still built below.
		bool valid = true;
		if (items[12].selectedIndex == 1)
		{
			double level = 0.0;
			double first;
			if (!double.TryParse(items[1].value, out first))
			{
				valid = false;
			}
			double second;
			if (!double.TryParse(items[2].value, out second))
			{
				valid = false;
			}
			if (!double.TryParse(items[7].value, out level))
			{
				valid = false;
			}
			if (!valid)
			{
				new InterfaceClass.Toast(ej.ctu(""), false);
			}
			// The level dropdown is zero-based and the calculator takes it one-based, so a
			// selection of 0 passes level 1.
			string text = Algorithm.SteelWeightCalculator.FormatSectionWeightB(items[6].selectedIndex + 1, second);
			resultText.text = "";
			// The label is emptied first so DOText types the new string from blank over one
			// second.
			resultText.DOText(text, 1f);
		}
		else
		{
			double inputValue;
			// This branch is the one where OnResultTypeChanged keeps items[13] visible. items[10]
			// holds the weight that Recalculate last wrote.
			if (!double.TryParse(items[13].value, out inputValue))
			{
				inputValue = 0.0;
				valid = false;
			}
			double computedValue;
			if (!double.TryParse(items[10].value, out computedValue))
			{
				computedValue = 0.0;
				valid = false;
			}
			if (!valid)
			{
				new InterfaceClass.Toast(ej.ctu(""), false);
			}
			string text = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(inputValue, computedValue);
			resultText.text = "";
			resultText.DOText(text, 1f);
		}
	}

	public void GoBack()
	{
		// The node id goes into the static MainManager.nodeID before the scene load, so it
		// outlives this scene's objects.
		MainManager.nodeID = nodeId;
		UnityEngine.SceneManagement.SceneManager.LoadScene(ej.cts(""));
	}

	public void ClearInputs()
	{
		// Clears only the extra result input and the result label; the dimension inputs keep their
		// values.
		items[13].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}

	private void Recalculate()
	{
		double firstValue = 0.0;
		double secondValue = 0.0;
		// The density comes from the grade dropdown. Grade index 4 is replaced below by the number
		// typed in items[4], the row OnModeChanged shows only for that index.
		double factor = Algorithm.SteelWeightCalculator.SteelDensityByGrade(items[3].selectedIndex);
		bool valid = true;
		double level = 0.0;
		if (!double.TryParse(items[1].value, out firstValue))
		{
			valid = false;
		}
		if (!double.TryParse(items[2].value, out secondValue))
		{
			valid = false;
		}
		if (!double.TryParse(items[7].value, out level))
		{
			valid = false;
		}
		if (items[3].selectedIndex == 4 && !double.TryParse(items[4].value, out factor))
		{
			valid = false;
		}
		// A second dimension larger than the first gives the flagged toast, and that check takes
		// precedence over the parse-failure toast. The calculation still runs in both cases.
		if (secondValue > firstValue)
		{
			new InterfaceClass.Toast(ej.ctv(""), true);
		}
		else if (!valid)
		{
			new InterfaceClass.Toast(ej.ctv(""), false);
		}
		double result = 0.0;
		if (items[5].selectedIndex == 0)
		{
			// In this mode level is an output: CalcSectionWeightB sets it and the formatted value
			// is written back into items[7]. That is why OnCalcTypeChanged hides items[7] when the
			// calculation type is 0.
			result = Algorithm.SteelWeightCalculator.CalcSectionWeightB(out level, items[6].selectedIndex + 1, firstValue, secondValue, factor);
			items[7].value = Algorithm.AngleFormatter.FormatNumber(level, true);
		}
		else
		{
			// Otherwise the typed level multiplies the per-metre weight; for example a level of 6
			// and a per-metre weight of 2.5 give 15.
			result = level * Algorithm.SteelWeightCalculator.PipeWeightPerMeter(firstValue, secondValue, factor);
		}
		items[10].value = Algorithm.AngleFormatter.FormatNumber(result, false);
	}

	private void OnResultTypeChanged(int index)
	{
		if (index == 0)
		{
			// items[13] is shown only for result type 0, which is the branch of UpdateResult that
			// reads it.
			items[13].gc.SetActive(true);
		}
		else
		{
			items[13].gc.SetActive(false);
		}
	}

	private void OnCalcTypeChanged(int index)
	{
		if (index == 0)
		{
			// Type 0 takes the level from the dropdown, and type 1 takes the typed level in
			// items[7].
			items[6].SetVisible(true);
			items[7].SetVisible(false);
		}
		else
		{
			items[6].SetVisible(false);
			items[7].SetVisible(true);
		}
		Recalculate();
	}

	private void OnInputChanged(string value)
	{
		Recalculate();
	}

	private int CheckRegistration()
	{
		try
		{
			// Returns 10 only when the stored key exists, six characters of the registration code
			// match the assembled parts and RegistrationValidator.cce accepts the code. Every
			// other path, including any exception from a short string in Substring or the [3]
			// index, ends in -10.
			if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(ej.ctt("")))
			{
				string code = AppSettings.registrationCode;
				// Takes the six characters from index 2, so for a code "ABCDEFGHIJ" the expected
				// string is "CDEFGH".
				string expected = code.Substring(2, 6);
				string[] parts = new string[6]
				{
					UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1),
					string.Empty,
					UnityEngine.SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1),
					string.Empty,
					string.Empty,
					string.Empty
				};
				parts[1] = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(ej.ctt(""), string.Empty)[3].ToString();
				// Uses the first character of the stored integer's text, so 2045 gives "2".
				parts[3] = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(ej.ctt(""), 0).ToString()
					.Substring(0, 1);
				// Uses the last character of the stored integer's text, so 2045 gives "5".
				parts[4] = CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(ej.ctt("3m9udGg="), 0).ToString()
					.Substring(CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(ej.ctt("3m9udGg="), 0).ToString().Length - 1, 1);
				parts[5] = UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
				if (expected == string.Concat(parts) && ImageAdapt.RegistrationValidator.cce(ej.ctt(""), code, CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(ej.ctt(""), string.Empty)))
				{
					return 10;
				}
			}
		}
		catch (System.Exception)
		{
		}
		return -10;
	}

	public string typeStr
	{
		get
		{
			return typeString;
		}
		set
		{
			typeString = value;
		}
	}

	private void OnModeChanged(int index)
	{
		if (index == 4)
		{
			items[4].SetVisible(true);
		}
		else
		{
			items[4].SetVisible(false);
		}
		Recalculate();
	}

	private void OnDecimalChanged(string value)
	{
		int decimals = 0;
		// Text that is not an integer is ignored without a toast. For example "5" is stored and
		// applied, while "12" gets the flagged toast and the pop field is put back to the current
		// AppSettings.Decimal.
		if (int.TryParse(value, out decimals))
		{
			if (decimals >= 0 && decimals <= 10)
			{
				AppSettings.Decimal = decimals;
				// Recalculate runs after the new setting is stored so the outputs take the new
				// precision.
				Recalculate();
				new InterfaceClass.Toast(ej.ctx(""), false);
			}
			else
			{
				new InterfaceClass.Toast(ej.ctx(""), true);
				popItems[1].setElement(AppSettings.Decimal.ToString());
			}
		}
	}

	public void ResetCache()
	{
	}

	private void Start()
	{
		// The node id also names the layout asset and the pop-up asset below, and it is written
		// into saved records.
		nodeId = ej.ctr("ozEz");
		Umeng.Analytics.Event(ej.ctr("ozEz"));
		UnityEngine.Transform panel = UnityEngine.GameObject.Find(ej.ctr("")).transform;
		resultText = panel.Find(ej.ctr("")).GetComponent<UnityEngine.UI.Text>();
		// The items array must exist before any listener is wired, because the handlers index into
		// it.
		items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(ej.ctr("zm1scy8=") + nodeId, this);
		// Both rows start hidden. LoadRecord reapplies visibility from the restored dropdowns when
		// a record is loaded.
		items[4].SetVisible(false);
		items[7].SetVisible(false);
		items[10].FitUnitText();
		items[1].AddInputListener(OnInputChanged);
		items[2].AddInputListener(OnInputChanged);
		items[3].AddDropdownListener(OnModeChanged);
		items[4].AddInputListener(OnInputChanged);
		items[5].AddDropdownListener(OnCalcTypeChanged);
		items[6].AddDropdownListener(OnLevelChanged);
		items[7].AddInputListener(OnInputChanged);
		items[12].AddDropdownListener(OnResultTypeChanged);
		// An empty extraInfo skips loading. Recalculate then fills the outputs from whatever the
		// inputs hold.
		LoadRecord(AppSettings.extraInfo);
		Recalculate();
		popItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(ej.ctr("zm1scy8=") + nodeId);
		// The first pop item toggles unit display and the second sets the decimal count, each
		// starting from the stored setting.
		popItems[0].setElement(AppSettings.isShowUnit);
		popItems[0].addEventListener(OnShowUnitChanged);
		popItems[1].setElement(AppSettings.Decimal.ToString());
		popItems[1].addEventListener(OnDecimalChanged);
	}

	public void ReturnToNodeScene()
	{
		MainManager.nodeID = nodeId;
		UnityEngine.SceneManagement.SceneManager.LoadScene(ej.cts(""));
	}

	public void ConfirmCalculate()
	{
		// Runs the same steps as UpdateResult.
		if (CheckRegistration() != 10)
		{
			if (AppSettings.isSeniorAccount)
			{
				InterfaceClass.ConfirmDialog dialog = new InterfaceClass.ConfirmDialog(true);
				dialog.SetTitleAndContent(ej.ctu(""), ej.ctu(""));
				dialog.Show();
				dialog.SetButton1Action(MainMenuActions.SceneExitAction ?? (MainMenuActions.SceneExitAction = MainMenuActions.Instance.ReturnToMainMenu));
			}
			else
			{
				UnityEngine.GameObject.Find(ej.ctu("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
			}
			return;
		}
		bool valid = true;
		if (items[12].selectedIndex == 1)
		{
			double level = 0.0;
			double first;
			if (!double.TryParse(items[1].value, out first))
			{
				valid = false;
			}
			double second;
			if (!double.TryParse(items[2].value, out second))
			{
				valid = false;
			}
			if (!double.TryParse(items[7].value, out level))
			{
				valid = false;
			}
			if (!valid)
			{
				new InterfaceClass.Toast(ej.ctu(""), false);
			}
			string text = Algorithm.SteelWeightCalculator.FormatSectionWeightB(items[6].selectedIndex + 1, second);
			resultText.text = "";
			resultText.DOText(text, 1f);
		}
		else
		{
			double inputValue;
			if (!double.TryParse(items[13].value, out inputValue))
			{
				inputValue = 0.0;
				valid = false;
			}
			double computedValue;
			if (!double.TryParse(items[10].value, out computedValue))
			{
				computedValue = 0.0;
				valid = false;
			}
			if (!valid)
			{
				new InterfaceClass.Toast(ej.ctu(""), false);
			}
			string text = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(inputValue, computedValue);
			resultText.text = "";
			resultText.DOText(text, 1f);
		}
	}

	public void ResetLabels()
	{
		items[13].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}

	public void SaveFile(string name)
	{
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		// The file time makes the file name distinct for each save and is also stored as an
		// attribute.
		string timestamp = System.DateTime.Now.ToFileTime().ToString();
		string path = UnityEngine.Application.persistentDataPath + ej.cty("") + nodeId + ej.cty("lw==") + timestamp + ej.cty("");
		System.Xml.XmlElement root = doc.CreateElement(ej.cty("6mF2ZUZpbGU="));
		// The record's display name joins the two dimension values.
		root.SetAttribute(ej.cty("/2lsZU5hbWU="), ej.cty("UJWA6ZSM5peg57ydzqY=") + items[1].value + ej.cty("epc=") + items[2].value);
		root.SetAttribute(ej.cty("7XlwZQ=="), nodeId);
		root.SetAttribute(ej.cty("7XlwZVN0cg=="), typeString);
		root.SetAttribute(ej.cty("6nByaXRlU3Ry"), spriteString);
		root.SetAttribute(ej.cty("/WF0ZQ=="), timestamp);
		doc.AppendChild(root);
		InterfaceClass.InputItem[] array = items;
		// Each item writes its own child element in array order. LoadRecord depends on that order
		// because it restores child i into items[i].
		foreach (InterfaceClass.InputItem item in array)
		{
			System.Xml.XmlElement element = doc.CreateElement(ej.cty(""));
			root.AppendChild(item.SaveXml(element));
		}
		doc.Save(path);
		new InterfaceClass.Toast(ej.cty("Ua+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

	public void SaveRecordAs(string name)
	{
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		string timestamp = System.DateTime.Now.ToFileTime().ToString();
		string path = UnityEngine.Application.persistentDataPath + ej.cty("") + nodeId + ej.cty("lw==") + timestamp + ej.cty("");
		System.Xml.XmlElement root = doc.CreateElement(ej.cty("6mF2ZUZpbGU="));
		root.SetAttribute(ej.cty("/2lsZU5hbWU="), ej.cty("UJWA6ZSM5peg57ydzqY=") + items[1].value + ej.cty("epc=") + items[2].value);
		root.SetAttribute(ej.cty("7XlwZQ=="), nodeId);
		root.SetAttribute(ej.cty("7XlwZVN0cg=="), typeString);
		root.SetAttribute(ej.cty("6nByaXRlU3Ry"), spriteString);
		root.SetAttribute(ej.cty("/WF0ZQ=="), timestamp);
		doc.AppendChild(root);
		InterfaceClass.InputItem[] array = items;
		foreach (InterfaceClass.InputItem item in array)
		{
			System.Xml.XmlElement element = doc.CreateElement(ej.cty(""));
			root.AppendChild(item.SaveXml(element));
		}
		doc.Save(path);
		new InterfaceClass.Toast(ej.cty("Ua+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

	public void LoadRecord(string fileName)
	{
		if (fileName != string.Empty)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// With no resolver, external references in the file are not fetched while loading.
			doc.XmlResolver = null;
			string path = UnityEngine.Application.persistentDataPath + ej.ctz("") + fileName;
			doc.Load(path);
			System.Xml.XmlNodeList nodes = doc.SelectSingleNode(ej.ctz("SGF2ZUZpbGU=")).ChildNodes;
			int count = nodes.Count;
			// The loop count comes from the file, so the file must not hold more children than
			// there are items.
			for (int i = 0; i < count; i++)
			{
				items[i].LoadXml(nodes[i]);
			}
			// Both handlers reapply row visibility from the restored dropdowns, and each calls
			// Recalculate, so the outputs are recomputed from the loaded values.
			OnModeChanged(items[3].selectedIndex);
			OnCalcTypeChanged(items[5].selectedIndex);
			new InterfaceClass.Toast(ej.ctz(""), false);
		}
	}

	private void OnShowUnitChanged(bool show)
	{
		// The setting is stored before it is applied, so later screens read the same choice.
		AppSettings.isShowUnit = show;
		InterfaceClass.InputItem[] array = items;
		foreach (InterfaceClass.InputItem item in array)
		{
			item.SetUnitVisible(show);
		}
		new InterfaceClass.Toast(ej.ctw(""), false);
	}

	private void OnLevelChanged(int index)
	{
		Recalculate();
	}

	public void LoadRecordAt(string fileName)
	{
		if (fileName != string.Empty)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
			string path = UnityEngine.Application.persistentDataPath + ej.ctz("") + fileName;
			doc.Load(path);
			System.Xml.XmlNodeList nodes = doc.SelectSingleNode(ej.ctz("SGF2ZUZpbGU=")).ChildNodes;
			int count = nodes.Count;
			for (int i = 0; i < count; i++)
			{
				items[i].LoadXml(nodes[i]);
			}
			OnModeChanged(items[3].selectedIndex);
			OnCalcTypeChanged(items[5].selectedIndex);
			new InterfaceClass.Toast(ej.ctz(""), false);
		}
	}

	[System.Serializable]
	private sealed class MainMenuActions
	{
		/// <summary>
		/// A single shared instance supplies the method that becomes the cached dialog action.
		/// </summary>
		public static readonly MainMenuActions Instance = new MainMenuActions();

		/// <summary>
		/// Filled on first use by the ?? assignment in UpdateResult and ConfirmCalculate, so later
		/// dialogs reuse the same delegate.
		/// </summary>
		public static UnityEngine.Events.UnityAction SceneExitAction;

		internal void ReturnToMainMenu()
		{
			MainManager.mainManager.OpenContactPage();
		}
	}
}
