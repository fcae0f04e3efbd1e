/*
 * Shows a section's stored geometry and properties on a calculation screen and recalculates them
 * whenever a display unit changes. Start builds the input items and pop-up settings controls, then
 * loads the shared XmlNode held by GameManagerHelper. UpdateNodeUI derives five cached values from
 * that node before UpDateAttributeData formats everything. UpdateResult first requires
 * CheckRegistration to return 10, then computes plate mass, slenderness or Euler critical stress
 * for the chosen mode. SaveFile writes a small XML record so the section can be reopened later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Xml;
using DG.Tweening;
using InterfaceClass;
using ImageAdapt;
using CodeStage.AntiCheat.Storage;

public class GameManager76 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    /// <summary>
    /// Built in Start by HelpLayoutBuilder and addressed by fixed index throughout, so every method
    /// here assumes the layout has at least 24 entries.
    /// </summary>
    InputItem[] items;
	/// <summary>
	/// Settings pop-ups; indices 0 to 5 are wired in Start to show-unit, decimals, size, area,
	/// property and mass unit handlers.
	/// </summary>
	PopContainerItem[] pops;
	
	Text text;
	string nodeID;
	string typeString;
	string spriteString;
	/// <summary>
	/// Derived in UpdateNodeUI and used both for the area field and as the divisor inside the
	/// slenderness and Euler calculations.
	/// </summary>
	double v0;
	double zcIx2;
	double zcIw;
	double zcIx1;
	double zcIy;
	
	void ChangeAreaUnit(int index)
	{
		// The setting is changed before the refresh because UpDateAttributeData reads the current
		// unit from AppSettings when converting.
		AppSettings.areaUnit = (Algorithm.LengthUnit)index;
		UpDateAttributeData();
		new Toast("重新计算数据成功", false);
		return;
	}
	
	void ChangeMassUnit(int index)
	{
		AppSettings.massUnit = (Algorithm.MassUnit)index;
		UpDateAttributeData();
		new Toast("重新计算数据成功", false);
		return;
	}
	
	void UpdateNodeUI(XmlNode node)
	{
		XmlAttributeCollection attrs = node.Attributes;
		items[0].value = attrs[StringDecoder.ddq("anlwZQ==")].Value;
		items[3].value = attrs[StringDecoder.ddq("Vg==")].Value;
		items[4].value = attrs[StringDecoder.ddq("fA==")].Value;
		items[5].value = attrs[StringDecoder.ddq("XA==")].Value;
		items[6].value = attrs[StringDecoder.ddq("Snc=")].Value;
		
		// 计算
		double D = Double.Parse(attrs[StringDecoder.ddq("Uw==")].Value);
		// For example, an attribute value of 7.85 gives v0 = 7.85 / 0.785 = 10.0, rounded to three
		// decimals.
		v0 = Algorithm.AngleFormatter.Round(D/0.785,3);

		// D1 and t1 are the raw attributes divided by 10, while m1, S and Iy are used unscaled.
		double D1 = Double.Parse(attrs[StringDecoder.ddq("Vg==")].Value)/10;
		double t1 = Double.Parse(attrs[StringDecoder.ddq("fA==")].Value)/10;
		double m1 = Double.Parse(attrs[StringDecoder.ddq("RzE=")].Value);
		// Worked example: D1 = 20 and m1 = 5 give zcIy = 15; with S = 300, zcIw = 60 and zcIx2 =
		// 20. With doubles, an m1 or zcIy of 0 yields Infinity rather than an exception.
		zcIy = D1 - m1;
		double S = Double.Parse(attrs[StringDecoder.ddq("d3g=")].Value);
		zcIw = S/m1;
		zcIx2 = S/zcIy;
		double Iy = Double.Parse(attrs[StringDecoder.ddq("d3k=")].Value);
		zcIx1 = 2 * Iy / t1;
		items[10].FitUnitText();
    	items[15].FitUnitText();
    	items[18].FitUnitText();
		// Runs last because items 8, 14, 16, 17 and 19 display the fields computed above.
		UpDateAttributeData();
	}
    
	/// <summary>
	/// Set from outside and written unchanged into the saved XML by SaveFile, as is typeStr.
	/// </summary>
	public string spriteStr{
		get{return spriteString;}
		set{spriteString = value;}
	}
	
	
	public void ClearInputs()
	{
		items[23].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
		text.GetComponent<LabelCtrl>().FadeAndClearLabel();
	}
	
	// Use this for initialization
	void Start () {
		Umeng.Analytics.Event("查看计算过程");
		// nodeID prefixes both the layout and pop-up asset names, and is later used for the save
		// file name and by GoBack.
		nodeID = StringDecoder.ddd("xTY=");
		Transform panel_cal = GameObject.Find("CalCanvas").transform;
        text = panel_cal.Find("panel_weilun/value").GetComponent<Text>();
        ShowPendingMessage(AppSettings.extraInfo);

        // Must come before UpdateNodeUI and the listeners below, which all index into items.
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.ddd("qm1scy8=")+nodeID, this);
	UpdateNodeUI(GameManagerHelper.node);
    items[21].AddDropdownListener (ChangeWelding);
	// Hidden initially to match dropdown index 0, where ChangeWelding also hides it.
	items[22].SetVisible(false);

	pops = PopFactory.LoadPopItemsFromAsset(StringDecoder.ddd("qm1scy8=")+nodeID);
	// Each pop-up is first set to the current AppSettings value, so opening the screen reflects
	// saved choices before any handler runs.
	pops[0].setElement(AppSettings.isShowUnit);
	pops[0].addEventListener(ChangeShowUnit);
	pops[1].setElement(AppSettings.Decimal.ToString());
	pops[1].addEventListener(ChangeDecimal);
	pops[2].setElement((int)AppSettings.sizeUnit);
	pops[2].addEventListener(ChangeSizeUnit);
	pops[3].setElement((int)AppSettings.areaUnit);
	pops[3].addEventListener(ChangeAreaUnit);
	pops[4].setElement((int)AppSettings.propertyUnit);
	pops[4].addEventListener(ChangeF7);
	pops[5].setElement((int)AppSettings.massUnit);
	pops[5].addEventListener(ChangeMassUnit);
	}

	public void ShowPendingMessage(string id)
	{
		// An empty extraInfo means no message is pending; otherwise the toast is shown once and
		// extraInfo is cleared so it does not repeat.
		if (id == "")
		{
			return;
		}
		Toast pop = new Toast("请点击查看完整截面属性表", false);
		AppSettings.extraInfo = "";
	}
	//修改小数点位数
    void ChangeDecimal(string s)
    {
        int i = 0;
        
        // Text that is not an integer is ignored and leaves the setting unchanged.
        if(!Int32.TryParse(s, out i))//变换失败
        {
        }   
        else
        {   //变换成功
            if(i >= 0 && i <=10)
            {
                AppSettings.Decimal = i;
                UpDateAttributeData();
                new Toast("小数点位数切换成功,当前位数"+AppSettings.Decimal, false);
            }
            else
            {   //越界情况
                Toast pop = new Toast("请输入有效数字范围0-10", true);
                // Resets the pop-up to the last valid value so the control does not keep showing
                // the rejected input.
                pops[1].setElement(AppSettings.Decimal.ToString());
            }
        }
    }

	/// <summary>
	/// The dropdown index picks the labels for the item-23 panel; indices 0 and 1 share the same
	/// first and second labels and differ only in title, and every index other than 0 shows the
	/// secondary dropdown at items[22].
	/// </summary>
	void ChangeWelding(int i)
	{
		LabelPanel item = items[23] as LabelPanel;
		if (i == 0)
		{
			items[22].SetVisible(false);
			item.label1.text = "厚度";
			item.titleLb.text = StringDecoder.ddf("7w==");
			item.label2.text = StringDecoder.ddf("zg==");
		}
		else if(i == 1)
		{
			items[22].SetVisible(true);
			item.label1.text = "厚度";
			item.titleLb.text = StringDecoder.ddf("728=");
			item.label2.text = StringDecoder.ddf("zg==");
		}
		else
		{
			items[22].SetVisible(true);
			item.label1.text = "焊缝高度";
			item.titleLb.text = StringDecoder.ddf("wA==");
			item.label2.text = StringDecoder.ddf("wG0=");
		}
	}
	 // 调整尺寸单位
    void ChangeSizeUnit(int index)
    {
        AppSettings.sizeUnit = (Algorithm.LengthUnit)index;
        UpDateAttributeData();
        Toast item = new Toast(StringDecoder.ddk("So+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

	
    public void UpdateResult()
    {
        // Any result other than 10 blocks the calculation: accounts without the senior flag are
        // sent to the purchase panel, and senior accounts get a dialog whose button opens the
        // contact page.
        if(CheckRegistration() != 10)
		{
			if (AppSettings.isSeniorAccount == false)
			{
				GameObject.Find("Panel/light").GetComponent<MusicManager>().ReopenPurchaseContainer(); 
				return;
			}
			ConfirmDialog item = new ConfirmDialog(true);
			item.SetTitleAndContent("次数已用完","VIP已到期");
			item.Show();
			item.SetButton1Action(()=>{MainManager.mainManager.OpenContactPage();});
			return;
		}
		string stext = "";
		double value = 0;
		// If the input does not parse, value stays 0 and the calculation proceeds with it.
		Double.TryParse(items[23].value,out value);
		int index = items[21].selectedIndex;
		switch(index)
		{
			case 0:
				stext = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(value,Double.Parse(nodeAttributes[StringDecoder.ddh("XQ==")].Value));
				break;
			case 1:
				// The secondary dropdown is zero-based, so type is 1 or higher; type 1 reads one
				// node attribute and any other type reads a different one.
				int type = items[22].selectedIndex+1;
				if (type == 1)
				{
					double fc = Double.Parse(nodeAttributes[StringDecoder.ddh("eXg=")].Value);
					stext = Algorithm.SectionCalculator.Slenderness(type,value,Math.Sqrt(fc/v0));
				}
				else
				{
					double fboltv = Double.Parse(nodeAttributes[StringDecoder.ddh("eXk=")].Value);
					stext = Algorithm.SectionCalculator.Slenderness(type,value,Math.Sqrt(fboltv/v0));
				}
				break;
			case 2:
				int type2 = items[22].selectedIndex+1;
				if (type2 == 1)
				{
					stext = Algorithm.SectionCalculator.EulerCriticalStress(type2,Double.Parse(nodeAttributes[StringDecoder.ddh("eXg=")].Value),v0,value);
				}
				else
				{
					stext = Algorithm.SectionCalculator.EulerCriticalStress(type2,Double.Parse(nodeAttributes[StringDecoder.ddh("eXk=")].Value),v0,value);
				}
				break;  
		}
		
		// Clearing first lets DOText animate the new string in over one second; a mode outside 0
		// to 2 leaves stext empty, so the label simply ends blank.
		text.text="";
		text.DOText(stext.ToString(), 1);
		return;
	}
	public void GoBack()
	{
		// Stored on MainManager before the scene switch so the Section scene can tell which node
		// was open.
		MainManager.nodeID = nodeID;
		SceneManager.LoadScene("Section");
	}
	
	public string typeStr{
		get{return typeString;}
		set{typeString = value;}
	}

	public void SaveFile(string name)
	{
		XmlDocument xmldoc = new XmlDocument();            
		// The file-time tick count makes each save's file name distinct and is also stored as an
		// attribute inside the record.
		String datePStr = System.DateTime.Now.ToFileTime().ToString();
		var PFile=Application.persistentDataPath + "/" + nodeID + StringDecoder.ddo("dw==") + datePStr + ".xml";
		
		XmlElement ele = xmldoc.CreateElement("info");
		ele.SetAttribute(StringDecoder.ddo("H2lsZU5hbWU="), "" + items[0].value);
		ele.SetAttribute("type", nodeID);
		ele.SetAttribute("otherInfo", typeString);
		ele.SetAttribute(StringDecoder.ddo("CnByaXRlU3Ry"), spriteString);
		ele.SetAttribute(StringDecoder.ddo("HWF0ZQ=="), datePStr);
        // The node index is saved alongside the identifiers, presumably so the same entry can be
        // found again when the record is opened.
        ele.SetAttribute(StringDecoder.ddo("F29kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
		xmldoc.AppendChild(ele);
		xmldoc.Save(PFile);
	    new Toast(StringDecoder.ddo("sa+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
	}

    void ChangeShowUnit(bool value)
    {
        AppSettings.isShowUnit = value;
        // Applies to every item, not only those that have units.
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetUnitVisible(value);
        }
        Toast pop = new Toast("保存成功", false);
    }

    void ChangeF7(int index)
	{
		AppSettings.propertyUnit = (Algorithm.LengthUnit)index;
		UpDateAttributeData();
		new Toast("重新计算属性成功", false);
	}

	public void InitOutput()
	{
	}

	/// <summary>
	/// Returns 10 only when a stored key exists and both checks pass, otherwise -10. A
	/// six-character slice of the registration code, starting at position 2, must equal six single
	/// characters taken from the device identifier and stored preferences.
	/// RegistrationValidator.cce must also accept the code.
	/// </summary>
	private int CheckRegistration()
	{
		try
		{
			if (ObscuredPrefs.HasKey(StringDecoder.ddg("")))
			{
				string code = AppSettings.registrationCode;
				string codePart = code.Substring(2, 6);
				string[] parts = new string[6];
				parts[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
				parts[1] = ObscuredPrefs.GetString(StringDecoder.ddg(""), "")[3].ToString();
				parts[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
				parts[3] = ObscuredPrefs.GetInt(StringDecoder.ddg(""), 0).ToString().Substring(0, 1);
				string storedNumber = ObscuredPrefs.GetInt(StringDecoder.ddg("3W9udGg="), 0).ToString();
				parts[4] = storedNumber.Substring(storedNumber.Length - 1, 1);
				parts[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
				if (codePart == string.Concat(parts) && RegistrationValidator.cce(StringDecoder.ddg(""), code, ObscuredPrefs.GetString(StringDecoder.ddg(""), "")))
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
	/// Reads and writes the static GameManagerHelper.node, so the node is shared with whatever
	/// screen set it before this scene loaded.
	/// </summary>
	XmlNode node{
		get{return GameManagerHelper.node;}
		set{GameManagerHelper.node = value;}
	}

	XmlAttributeCollection nodeAttributes{
		// Dereferences node directly, so a null shared node makes every attribute read here throw.
		get{return node.Attributes;}
	}
	
	void UpDateAttributeData()
	{
		// Items 3 to 6 hold raw attributes stored in millimetres and are converted to the current
		// size unit each time this runs.
		items[3].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(Double.Parse(nodeAttributes[StringDecoder.ddr("Cg==")].Value),Algorithm.LengthUnit.mm),true);
		items[4].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(Double.Parse(nodeAttributes[StringDecoder.ddr("IA==")].Value),Algorithm.LengthUnit.mm),true);
		items[5].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(Double.Parse(nodeAttributes[StringDecoder.ddr("AA==")].Value),Algorithm.LengthUnit.mm),true);
		items[6].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(Double.Parse(nodeAttributes[StringDecoder.ddr("Fnc=")].Value),Algorithm.LengthUnit.mm),true);
		for (int i =3; i <= 6; i++)
		{
			items[i].SetUnitText(Algorithm.UnitConversion.SectionSizeUnitStr);
			items[8].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(v0, Algorithm.LengthUnit.cm),true);
    		items[8].SetUnitText(Algorithm.UnitConversion.SectionAreaUnitStr+StringDecoder.ddr("oLI="));
		}
	    
		// Items 13 and 15 to 19 combine raw node attributes with the fields derived in
		// UpdateNodeUI, each converted from centimetres to the property unit with its own unit
		// suffix.
		items[13].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(Double.Parse(nodeAttributes[StringDecoder.ddr("GzE=")].Value), Algorithm.LengthUnit.cm),true);
    	items[13].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
    	items[14].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ToPropertyUnitFromCm(zcIy, Algorithm.LengthUnit.cm),true);
    	items[14].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr);
		items[15].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(Double.Parse(nodeAttributes[StringDecoder.ddr("K3g=")].Value), Algorithm.LengthUnit.cm),true);
    	items[15].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr+StringDecoder.ddr("PDQ="));
		
		items[16].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(zcIw, Algorithm.LengthUnit.cm),true);
    	items[16].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr+StringDecoder.ddr("oLM="));
    	items[17].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(zcIx2, Algorithm.LengthUnit.cm),true);
    	items[17].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr+StringDecoder.ddr("oLM="));
		items[18].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyUnitQuad(Double.Parse(nodeAttributes[StringDecoder.ddr("K3k=")].Value), Algorithm.LengthUnit.cm),true);
    	items[18].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr+StringDecoder.ddr("PDQ="));
		items[19].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToPropertyScale(zcIx1, Algorithm.LengthUnit.cm),true);
    	items[19].SetUnitText(Algorithm.UnitConversion.SectionPropertyUnitStr+StringDecoder.ddr("oLM="));
		
		// Mass is stored in kilograms and converted to the selected mass unit; this is why
		// ChangeMassUnit triggers a full refresh.
		items[10].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(Double.Parse(nodeAttributes[StringDecoder.ddr("Dw==")].Value), Algorithm.MassUnit.kg),true);
    	items[10].SetUnitText(Algorithm.UnitConversion.MassUnitStr+StringDecoder.ddr("TW0="));
	}
}
