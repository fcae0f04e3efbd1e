using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager13 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
	private InterfaceClass.InputItem[] items;
	private PopContainerItem[] popItems;
	private Text resultText;
	private string nodeId;
	private string typeName;
	private string spriteName;
	private void OnSectionTypeChanged(int index)
	{
		LabelPanel panel = (items[27] as LabelPanel);
		switch (index)
		{
		case 0:
			items[26].SetVisible(false);
			panel.label1.text = StringDecoder.ces("");
			panel.titleLb.text = StringDecoder.ces("1w==");
			panel.label2.text = StringDecoder.ces("9g==");
			break;
		case 1:
			items[26].SetVisible(true);
			panel.label1.text = StringDecoder.ces("");
			panel.titleLb.text = StringDecoder.ces("128=");
			panel.label2.text = StringDecoder.ces("9g==");
			break;
		default:
			items[26].SetVisible(true);
			panel.label1.text = StringDecoder.ces("");
			panel.titleLb.text = StringDecoder.ces("+A==");
			panel.label2.text = StringDecoder.ces("+G0=");
			break;
		}
	}
	private void OnSizeUnitChanged(int unit)
	{
		AppSettings.sizeUnit = (LengthUnit)unit;
		RefreshUnits();
		new Toast(StringDecoder.cew(""), false);
	}
	public void GoBack()
	{
		MainManager.nodeID = nodeId;
		SceneManager.LoadScene(StringDecoder.cer(""));
	}
	private void RefreshUnits()
	{
		items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cfe("SA==")].Value), LengthUnit.mm), true);
		items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cfe("Tg==")].Value), LengthUnit.mm), true);
		items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cfe("WA==")].Value), LengthUnit.mm), true);
		items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(double.Parse(nodeAttributes[StringDecoder.cfe("aw==")].Value), LengthUnit.cm), true);
		items[13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cfe("Y3g=")].Value), LengthUnit.cm), true);
		items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cfe("Y3gx")].Value), LengthUnit.cm), true);
		items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cfe("Y3gw")].Value), LengthUnit.cm), true);
		items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cfe("Y3kw")].Value), LengthUnit.cm), true);
		items[17].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.cfe("Q3g=")].Value), LengthUnit.cm), true);
		items[18].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.cfe("Q3gw")].Value), LengthUnit.cm), true);
		items[19].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.cfe("Q3kw")].Value), LengthUnit.cm), true);
		items[20].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.cfe("fXg=")].Value), LengthUnit.cm), true);
		items[21].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.cfe("fXgw")].Value), LengthUnit.cm), true);
		items[22].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[StringDecoder.cfe("fXkw")].Value), LengthUnit.cm), true);
		items[23].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.cfe("cDA=")].Value), LengthUnit.cm), true);
		items[10].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.cfe("Rw==")].Value), MassUnit.t), true);
		for (int i = 3; i <= 7; i++)
		{
			items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
		}
		items[7].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cfe("6LI="));
		items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfe("dDQ="));
		items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfe("dDQ="));
		items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfe("dDQ="));
		items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfe("dDQ="));
		items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[20].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfe("6LM="));
		items[21].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfe("6LM="));
		items[22].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cfe("6LM="));
		items[23].SetUnitText(UnitConversion.SectionPropertyUnitStr);
		items[10].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cfe("BW0="));
	}
	private int CheckRegistration()
	{
		try
		{
			if (ObscuredPrefs.HasKey(StringDecoder.cff("")))
			{
				string registrationCode = AppSettings.registrationCode;
				string text = registrationCode.Substring(2, 6);
				string text2 = string.Concat(SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1), ObscuredPrefs.GetString(StringDecoder.cff(""), "")[3].ToString(), SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1), ObscuredPrefs.GetInt(StringDecoder.cff(""), 0).ToString()
					.Substring(0, 1), ObscuredPrefs.GetInt(StringDecoder.cff("HW9udGg="), 0).ToString()
					.Substring(ObscuredPrefs.GetInt(StringDecoder.cff("HW9udGg="), 0).ToString()
						.Length - 1, 1), SystemInfo.deviceUniqueIdentifier.ToLower()
					.Substring(0, 1));
				if (text == text2 && RegistrationValidator.cce(StringDecoder.cff(""), registrationCode, ObscuredPrefs.GetString(StringDecoder.cff(""), "")))
				{
					return 66;
				}
			}
		}
		catch (Exception)
		{
		}
		return -10;
	}
	private void LoadScriptScene()
	{
		AppSettings.extraInfo = "";
		GameManagerHelper.ScriptName = StringDecoder.cfa("");
		SceneManager.LoadScene(StringDecoder.cfa(""));
	}
	public void ClearInputs()
	{
		(items[27].objTransform.GetComponentInChildren(typeof(LabelCtrl)) as LabelCtrl).FadeAndClearInput();
		(resultText.GetComponent(typeof(LabelCtrl)) as LabelCtrl).FadeAndClearLabel();
	}
	private XmlAttributeCollection nodeAttributes
	{
		get
		{
			return node.Attributes;
		}
	}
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
	public string spriteStr
	{
		get
		{
			return spriteName;
		}
		set
		{
			spriteName = value;
		}
	}
	private void ShowNode(XmlNode sectionNode)
	{
		XmlAttributeCollection attributes = sectionNode.Attributes;
		items[0].value = StringDecoder.cfd("R4ig") + attributes[StringDecoder.cfd("8XlwZQ==")].Value;
		items[8].value = attributes[StringDecoder.cfd("9g==")].Value;
		items[8].FitUnitText();
		items[10].FitUnitText();
		items[13].FitUnitText();
		items[14].FitUnitText();
		items[15].FitUnitText();
		items[16].FitUnitText();
		RefreshUnits();
	}
	private void OnDecimalChanged(string input)
	{
		int num = 0;
		if (int.TryParse(input, out num))
		{
			if (num >= 0 && num <= 10)
			{
				AppSettings.Decimal = num;
				RefreshUnits();
				new Toast(StringDecoder.cev("") + AppSettings.Decimal + StringDecoder.cev(""), false);
			}
			else
			{
				new Toast(StringDecoder.cev(""), true);
				popItems[1].setElement(AppSettings.Decimal.ToString());
			}
		}
	}
	public void UpdateResult()
	{
		if (CheckRegistration() != 66)
		{
			if (AppSettings.isSeniorAccount)
			{
				ConfirmDialog dialog = new ConfirmDialog(true);
				dialog.SetTitleAndContent(StringDecoder.cet(""), StringDecoder.cet(""));
				dialog.Show();
				dialog.SetButton1Action(delegate
				{
					MainManager.mainManager.OpenContactPage();
				});
			}
			else
			{
				GameObject.Find(StringDecoder.cet("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
			}
		}
		else
		{
			string empty = string.Empty;
			double result = 0.0;
			double.TryParse(items[27].value, out result);
			switch (items[25].selectedIndex)
			{
			case 0:
				empty = SteelWeightCalculator.DescribeSteelPlateMass(result, double.Parse(nodeAttributes[StringDecoder.cet("pw==")].Value));
				break;
			case 1:
			{
				int num = items[26].selectedIndex + 1;
				if (num == 1)
				{
					empty = SectionCalculator.Slenderness(num, result, double.Parse(nodeAttributes[StringDecoder.cet("o3g=")].Value));
				}
				else
				{
					empty = SectionCalculator.Slenderness(num, result, double.Parse(nodeAttributes[StringDecoder.cet("o3kw")].Value));
				}
				break;
			}
			case 2:
			{
				int num = items[26].selectedIndex + 1;
				if (num == 1)
				{
					empty = SectionCalculator.EulerCriticalStress(num, double.Parse(nodeAttributes[StringDecoder.cet("g3g=")].Value), double.Parse(nodeAttributes[StringDecoder.cet("iw==")].Value), result);
				}
				else
				{
					empty = SectionCalculator.EulerCriticalStress(num, double.Parse(nodeAttributes[StringDecoder.cet("g3kw")].Value), double.Parse(nodeAttributes[StringDecoder.cet("iw==")].Value), result);
				}
				break;
			}
			}
			resultText.text = "";
			resultText.DOText(empty, 1f, true, ScrambleMode.None, null);
		}
	}
	private void OnMassUnitChanged(int unit)
	{
		AppSettings.massUnit = (MassUnit)unit;
		RefreshUnits();
		new Toast(StringDecoder.cez(""), false);
	}
	private void Start()
	{
		Umeng.Analytics.Event(StringDecoder.ceq(""));
		nodeId = StringDecoder.ceq("wzM=");
		Transform transform = GameObject.Find(StringDecoder.ceq("")).transform;
		resultText = (transform.Find(StringDecoder.ceq("")).GetComponent(typeof(Text)) as Text);
		HandleBtValue(AppSettings.extraInfo);
		items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.ceq("qm1scy8=") + nodeId, this);
		ShowNode(GameManagerHelper.node);
		items[25].AddDropdownListener(OnSectionTypeChanged);
		items[26].SetVisible(false);
		popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.ceq("qm1scy8=") + nodeId);
		popItems[0].setElement(AppSettings.isShowUnit);
		popItems[0].addEventListener(OnShowUnitChanged);
		popItems[1].setElement(AppSettings.Decimal.ToString());
		popItems[1].addEventListener(OnDecimalChanged);
		popItems[2].setElement((int)AppSettings.sizeUnit);
		popItems[2].addEventListener(OnSizeUnitChanged);
		popItems[3].setElement((int)AppSettings.areaUnit);
		popItems[3].addEventListener(OnAreaUnitChanged);
		popItems[4].setElement((int)AppSettings.propertyUnit);
		popItems[4].addEventListener(OnPropertyUnitChanged);
		popItems[5].setElement((int)AppSettings.massUnit);
		popItems[5].addEventListener(OnMassUnitChanged);
		popItems[6].addEventListener(LoadScriptScene);
	}
	public string typeStr
	{
		get
		{
			return typeName;
		}
		set
		{
			typeName = value;
		}
	}
	private void OnShowUnitChanged(bool show)
	{
		AppSettings.isShowUnit = show;
		InterfaceClass.InputItem[] array = items;
		for (int i = 0; i < array.Length; i++)
		{
			array[i].SetUnitVisible(show);
		}
		new Toast(StringDecoder.ceu(""), false);
	}
	public void HandleBtValue(string value)
	{
		if (!(value == ""))
		{
			new Toast(StringDecoder.cfc(""), false);
			AppSettings.extraInfo = "";
		}
	}
	private void OnAreaUnitChanged(int unit)
	{
		AppSettings.areaUnit = (LengthUnit)unit;
		RefreshUnits();
		new Toast(StringDecoder.cex(""), false);
	}
	private void OnPropertyUnitChanged(int unit)
	{
		AppSettings.propertyUnit = (LengthUnit)unit;
		RefreshUnits();
		new Toast(StringDecoder.cey(""), false);
	}
	public void InitOutput()
	{
	}
	public void SaveFile(string name)
	{
		XmlDocument xmlDocument = new XmlDocument();
		string text = DateTime.Now.ToFileTime().ToString();
		string text2 = Application.persistentDataPath + StringDecoder.cfb("") + nodeId + StringDecoder.cfb("Ow==") + text + StringDecoder.cfb("");
		XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.cfb(""));
		xmlElement.SetAttribute(StringDecoder.cfb("U2lsZU5hbWU="), items[0].value);
		xmlElement.SetAttribute(StringDecoder.cfb(""), nodeId);
		xmlElement.SetAttribute(StringDecoder.cfb(""), typeName);
		xmlElement.SetAttribute(StringDecoder.cfb("RnByaXRlU3Ry"), spriteName);
		xmlElement.SetAttribute(StringDecoder.cfb("UWF0ZQ=="), text);
		xmlElement.SetAttribute(StringDecoder.cfb("W29kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		xmlDocument.AppendChild(xmlElement);
		xmlDocument.Save(text2);
		new Toast(StringDecoder.cfb(""), false);
	}
}
