/*
 * Drives one section-property screen: Start builds a layout of input items and a set of settings
 * pop items, fills the items from attributes of the shared XML node, and UpdateValue re-renders
 * them whenever a unit or decimal setting changes. A dropdown picks one of three calculations, and
 * OnCalculate or UpdateResult runs it on the number typed into items[20] and animates the result
 * into the ResultNum label, but only when CheckRegCode passes; otherwise a purchase prompt
 * appears. SaveNodeFile writes a small XML record of the current node to persistent storage. Start
 * must run before any other member, because items, lbs, lb and nodeID are only assigned there.
 */
using UnityEngine.SceneManagement;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using InterfaceClass;
using Algorithm;
using Umeng;

public class GameManager15 : MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView {
    /// <summary>
    /// Reads and writes the static GameManagerHelper.node, so every instance and any other code
    /// using that static share one node.
    /// </summary>
    XmlNode node { get { return GameManagerHelper.node; } set { GameManagerHelper.node = value; } }
    /// <summary>
    /// Addressed only by fixed indexes (0, 3–8, 10, 12, 15, 16, 18, 19, 20), so the built layout
    /// must hold at least 21 entries in that order.
    /// </summary>
    InterfaceClass.InputItem[] items;
    /// <summary>
    /// Start binds entries 0–5 to unit visibility, decimals, size, area, property and mass units,
    /// in that order.
    /// </summary>
    InterfaceClass.PopContainerItem[] lbs;
    Text lb;
    /// <summary>
    /// Chooses the layout and pop assets, names saved files, and is handed to MainManager when
    /// leaving the scene.
    /// </summary>
    string nodeID;
	/// <summary>
	/// xml
	/// </summary>
	/// <value>The nodeAttributes.</value>
	XmlAttributeCollection nodeAttributes {
		// Reads the shared node on every access, so it throws NullReferenceException while
		// GameManagerHelper.node is null.
		get { return node.Attributes; }

	}
	/// <summary>
	/// 初始化
	/// </summary>
	void Start() {
        Umeng.Analytics.Event(StringDecoder.cfw("KIOt6L2nTOWei+mSog=="));
        nodeID = StringDecoder.cfw("/jU=");
        Transform canvasParent = GameObject.Find("Canvas").transform;
        lb = canvasParent.Find("ResultNum").GetComponent<Text>();

        // OnMessageCleared shows its hint only for a non-empty extraInfo and then empties it, so
        // the hint appears once.
        ClearMessage(AppSettings.extraInfo);
        // The asset name is the prefix plus nodeID, so nodeID has to be assigned first.
        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cfw("l21scy8=") + nodeID, this);
        //选中的节点接受点的数据
        init(GameManagerHelper.node);
		items[18].AddDropdownListener(selectModelChanged);
        // Hidden to match the layout that selectModelChanged uses for selection 0.
        items[19].SetVisible(false);
        lbs = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.cfw("l21scy8=") + nodeID);
        //接收注册事件
        lbs[0].setElement(AppSettings.isShowUnit);
        lbs[0].addEventListener(showEng);
        lbs[1].setElement(AppSettings.Decimal + "");
        lbs[1].addEventListener(showDecimal);
        lbs[2].setElement((int)AppSettings.sizeUnit);
        lbs[2].addEventListener(setsizeUnit);
        lbs[3].setElement((int)AppSettings.areaUnit);
        lbs[3].addEventListener(setareaUnit);
        lbs[4].setElement((int)AppSettings.propertyUnit);
        lbs[4].addEventListener(setpropertyUnit);
        lbs[5].setElement((int)AppSettings.massUnit);
        lbs[5].addEventListener(setmassUnit);
    }
    /// <summary>
    /// 使用英文显示
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    void showEng(bool value) {
        // The flag is stored before the loop so items built later read the same setting.
        AppSettings.isShowUnit=value;
        //更改显示的名称
        foreach (InterfaceClass.InputItem item in items) {
            item.SetUnitVisible(value);
        }
        new InterfaceClass.Toast("修改成功！", false);
    }
    /// <summary>
    /// Non-numeric text is ignored with no toast and no reset. "3" sets Decimal to 3 and reformats
    /// via UpdateValue; "12" fails the 0–10 check, shows an error toast and restores the pop item
    /// to the stored value.
    /// </summary>
    void showDecimal(string value) {
        int decimalCount = 0;
        if (int.TryParse(value, out decimalCount)) {
            if (decimalCount >= 0 && decimalCount <= 10) {
                AppSettings.Decimal = decimalCount;
                //更新数值
                UpdateValue(); 
                //提示
                new InterfaceClass.Toast("小数位已成功设置为：" + AppSettings.Decimal + "位！", false);
            } else {
                new InterfaceClass.Toast("小数位只差在0～10位之间！", true);

                lbs[1].setElement("" + AppSettings.Decimal);
            }
        }
    }
    /// <summary>
    /// 设置面积单位
    /// </summary>
    /// <param name="value">Value.</param>
    void setareaUnit(int value) {
        // The index is cast straight to LengthUnit with no range check, so the pop item's entries
        // must follow the enum order.
        AppSettings.areaUnit = (LengthUnit)value;
        //更新数值
        UpdateValue();
        //提示
        new InterfaceClass.Toast("面积单位成功设置为", false);
    }
    /// <summary>
    /// 长度单位
    /// </summary>
    /// <param name="value">Value.</param>
    void setsizeUnit(int value) {
        // Same cast rule as setareaUnit; UpdateValue then converts every displayed size into the
        // new unit.
        AppSettings.sizeUnit = (LengthUnit)value;
        //更新数值
        UpdateValue();
        //提示
        new InterfaceClass.Toast(StringDecoder.cgd("To+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    /// <summary>
    /// 惯性矩地单位
    /// </summary>
    /// <param name="value">Value.</param>
    void setpropertyUnit(int value) {
        // Same cast rule; affects items[15] and items[16] through UpdateValue.
        AppSettings.propertyUnit = (LengthUnit)value;
        //更新数值
        UpdateValue();
        //提示
        new InterfaceClass.Toast("惯性矩单位成功设置为", false);
    }
    /// <summary>
    /// 质量单位
    /// </summary>
    /// <param name="value">Value.</param>
    void setmassUnit(int value) {
        // Index must follow the MassUnit enum order; only items[12] uses it.
        AppSettings.massUnit = (Algorithm.MassUnit)value;
        //更新数值
        UpdateValue();
        //提示
        new InterfaceClass.Toast("质量单位成功设置为", false);
    }
    /// <summary>
    /// 初始化Xml数据
    /// </summary>
    /// <param name="_node">Node.</param>
    void init(XmlNode _node) {
        // This local shadows the property and reads from the parameter; Start passes the shared
        // node, so both refer to the same attributes.
        XmlAttributeCollection nodeAttributes = _node.Attributes;
        // Joins four attributes with separators into one summary string; a missing attribute makes
        // the indexer return null and .Value throw.
        items[0].value = StringDecoder.cgj("QA==") + nodeAttributes[StringDecoder.cgj("Tg==")].Value + StringDecoder.cgj("z5c=") + nodeAttributes[StringDecoder.cgj("bg==")].Value + StringDecoder.cgj("z5c=") + nodeAttributes[StringDecoder.cgj("SA==")].Value + StringDecoder.cgj("z5c=") + nodeAttributes[StringDecoder.cgj("aA==")].Value;
		items[7].value=nodeAttributes[StringDecoder.cgj("fg==")].Value;
		items[8].value=nodeAttributes[StringDecoder.cgj("fjE=")].Value;


        // Fits the unit text of the two items whose unit strings get an extra suffix in
        // UpdateValue.
        items[12].FitUnitText();
        items[15].FitUnitText();
        UpdateValue();
    }
	/// <summary>
	/// 更新数值
	/// </summary>
    void UpdateValue() {
        // Each line parses an attribute with double.Parse, which uses the current culture and
        // throws on missing or non-numeric text, converts it with LengthUnit.mm as the unit
        // argument, then formats it with the current decimal setting.
        items[3].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cgk("aQ==")].Value), LengthUnit.mm), true);
        items[4].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cgk("SQ==")].Value), LengthUnit.mm), true);
        items[5].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cgk("bw==")].Value), LengthUnit.mm), true);
        items[6].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cgk("Tw==")].Value), LengthUnit.mm), true);
        items[7].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cgk("WQ==")].Value), LengthUnit.mm), true);
        items[8].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.cgk("WTE=")].Value), LengthUnit.mm), true);


        // Same pattern with area conversion and LengthUnit.cm as the unit argument.
        items[10].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(double.Parse(node.Attributes[StringDecoder.cgk("ag==")].Value), LengthUnit.cm), true);
        items[15].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.cgk("Yng=")].Value), LengthUnit.cm), true);
        items[16].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[StringDecoder.cgk("cjA=")].Value), LengthUnit.cm), true);
        // Mass uses MassUnit.kg as the unit argument and the current mass setting.
        items[12].value = Algorithm.AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.cgk("Rg==")].Value), MassUnit.kg), true);

        // Only items 3–8 depend on i; the four other calls repeat on every pass with the same
        // text, so their result equals one call.
        for (int i = 3; i <= 8; i++) {
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
            items[10].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cgk("6bI="));
            items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cgk("dTQ="));
            items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr);
            items[12].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.cgk("BG0="));
        }
    }
    public void InitOutput() {
    }
    public void OnIdle() {
    }
    /// <summary>
    /// Same logic as OnCalculate; a change to one should be mirrored in the other.
    /// </summary>
    public void UpdateResult() {
        if (CheckRegCode()) {
            string temp = "";
            double afterUnit = 0;
            // On parse failure TryParse sets afterUnit to 0, so an empty input still computes with
            // 0.
            double.TryParse(items[20].value, out afterUnit);
            int selectIndex = items[18].selectedIndex;
            // Case 0 uses one node attribute; case 1 uses the square root of the ratio of two
            // attributes (Infinity or NaN when the divisor is 0); case 2 passes those two
            // attributes directly. Any other index leaves temp empty.
            switch (selectIndex) {
            case 0:
                temp = SteelWeightCalculator.DescribeSteelPlateMass(afterUnit, double.Parse(nodeAttributes[StringDecoder.cga("kA==")].Value));
                break;
            case 1:
                double output1 = System.Math.Sqrt(double.Parse(node.Attributes[StringDecoder.cga("tHg=")].Value) / double.Parse(node.Attributes[StringDecoder.cga("vA==")].Value));
                // The +1 makes the first entry 1; only that entry sets temp, so any other choice
                // clears the label to an empty result.
                int index = items[19].selectedIndex + 1;
                if (index == 1) {
                    temp = Algorithm.SectionCalculator.Slenderness(index, afterUnit, output1);
                }
                break;
            case 2:
                int index1 = items[19].selectedIndex + 1;
                if (index1 == 1) {
                    temp = Algorithm.SectionCalculator.EulerCriticalStress(index1, double.Parse(nodeAttributes[StringDecoder.cga("tHg=")].Value), double.Parse(node.Attributes[StringDecoder.cga("vA==")].Value), afterUnit);
                }
                break;
            }
            lb.text = "";
            // The label is emptied first so the DOTween text tween types the new result in over
            // one second.
            lb.DOText(temp + "", 1.0f);
        } else {
            // Senior accounts get a dialog whose first button opens the contact page; others
            // reopen the purchase container on the Main Camera's MusicManager.
            if (AppSettings.isSeniorAccount) {
				InterfaceClass.ConfirmDialog tip = null;
				tip = new InterfaceClass.ConfirmDialog(true);
				tip.SetTitleAndContent("此功能正式版提供", "现在去购买正式版");
				tip.Show();
				tip.SetButton1Action(delegate {
					//点击弹出窗口进入购买界面
					MainManager.mainManager.OpenContactPage();
				});
            } else {
                GameObject.Find("Main Camera").GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
    }

    //input框提示事件
    public void ClearInputs() {
        ((items[20].objTransform.GetComponentInChildren<LabelCtrl>())).FadeAndClearInput();
        // Fades out and clears both the input of items[20] and the result label.
        lb.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void SaveNodeFile(string str) {
        //保存文件
        XmlDocument doc = new XmlDocument();
        // The file-time stamp goes into both the file name and the record, so each save gets its
        // own file unless two saves share a tick.
        string time = System.DateTime.Now.ToFileTime() + "";
        // XmlDocument.Save throws when the file folder under persistentDataPath does not exist.
        string path = Application.persistentDataPath + "/file/" + nodeID + StringDecoder.cgh("FQ==") + time + ".xml";
        XmlElement root = doc.CreateElement(StringDecoder.cgh("aGF2ZUZpbGU="));
        // The record stores the summary text, nodeID, shape type, sprite name, time stamp and
        // GameManagerHelper.NodeIndex.
        root.SetAttribute("content", items[0].value);		
        root.SetAttribute (StringDecoder.cgh("b3lwZQ=="), nodeID);		
        root.SetAttribute(StringDecoder.cgh("b3lwZVN0cg=="), typeStr);		
        root.SetAttribute(StringDecoder.cgh("aHByaXRlU3Ry"), spriteStr);		
        root.SetAttribute(StringDecoder.cgh("f2F0ZQ=="), time);		
        root.SetAttribute (StringDecoder.cgh("dW9kZUluZGV4"), GameManagerHelper.NodeIndex + "");		
        doc.AppendChild(root);
        doc.Save(path);
        new InterfaceClass.Toast(StringDecoder.cgh("06+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void SaveFile(string str) {
        SaveNodeFile(str);
    }

    public void OnMessageCleared(string str) {
        // Only the empty string returns early; null passes this check, shows the toast and resets
        // extraInfo.
        if (str == "") {
            return;
        }
        new InterfaceClass.Toast("提示：您可上滑快速选择！", false);
        AppSettings.extraInfo = "";
    }

    public void ClearMessage(string str) {
        OnMessageCleared(str);
    }

    public void OpenNodeScene() {
        // Stored on MainManager before the scene loads so the next scene can read which node was
        // open.
        MainManager.nodeID = nodeID;
        SceneManager.LoadScene(StringDecoder.cfx(""));
    }

    public void GoBack() {
        OpenNodeScene();
    }

    /// <summary>
    /// Does the same as ClearInputs.
    /// </summary>
    public void RefreshAllLabels() {
        ((items[20].objTransform.GetComponentInChildren<LabelCtrl>())).FadeAndClearInput();
        lb.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }
    /// <summary>
    /// Same logic as UpdateResult, including which selections produce an empty result.
    /// </summary>
    public void OnCalculate() {
        if (CheckRegCode()) {
            string temp = "";
            double afterUnit = 0;
            double.TryParse(items[20].value, out afterUnit);
            int selectIndex = items[18].selectedIndex;
            switch (selectIndex) {
            case 0:
                temp = SteelWeightCalculator.DescribeSteelPlateMass(afterUnit, double.Parse(nodeAttributes[StringDecoder.cga("kA==")].Value));
                break;
            case 1:
                double output1 = System.Math.Sqrt(double.Parse(node.Attributes[StringDecoder.cga("tHg=")].Value) / double.Parse(node.Attributes[StringDecoder.cga("vA==")].Value));
                int index = items[19].selectedIndex + 1;
                if (index == 1) {
                    temp = Algorithm.SectionCalculator.Slenderness(index, afterUnit, output1);
                }
                break;
            case 2:
                int index1 = items[19].selectedIndex + 1;
                if (index1 == 1) {
                    temp = Algorithm.SectionCalculator.EulerCriticalStress(index1, double.Parse(nodeAttributes[StringDecoder.cga("tHg=")].Value), double.Parse(node.Attributes[StringDecoder.cga("vA==")].Value), afterUnit);
                }
                break;
            }
            lb.text = "";
            lb.DOText(temp + "", 1.0f);
        } else {
            if (AppSettings.isSeniorAccount) {
                //点击弹出窗口进入购买界面
                InterfaceClass.ConfirmDialog tip = null;
                tip = new InterfaceClass.ConfirmDialog(true);
                tip.SetTitleAndContent("此功能正式版提供", "现在去购买正式版");
                tip.Show();
                tip.SetButton1Action(delegate {
                    MainManager.mainManager.OpenContactPage();
                });

            } else {
                GameObject.Find("Main Camera").GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
    }

	/// <summary>
	/// 方法选择改变后回调
	/// </summary>
	/// <param name="value">Value.</param>
	void selectModelChanged(int value) {
		// If items[20] is not a LabelPanel, cb is null and the label writes below throw.
		InterfaceClass.LabelPanel cb = items[20] as InterfaceClass.LabelPanel;
		// 0 hides items[19]; 1 shows it; any other value, not just 2, takes the third layout.
		if (value == 0) {
			items[19].SetVisible(false);
			cb.label1.text = "";
			cb.titleLb.text = StringDecoder.cfy("iw==");
			cb.label2.text = StringDecoder.cfy("qg==");
		} else if (value == 1) {
			items[19].SetVisible(true);
			cb.label1.text = "";
			cb.titleLb.text = StringDecoder.cfy("i28=");
			cb.label2.text = StringDecoder.cfy("qg==");
		} else {
			items[19].SetVisible(true);
			cb.label1.text = "";
			cb.titleLb.text = StringDecoder.cfy("pA==");
			cb.label2.text = StringDecoder.cfy("pG0=");
		}
	}


	/// <summary>
	/// Set through SetShapeType and SetSpriteName and written into saved records by SaveNodeFile.
	/// </summary>
	public string typeStr { get; set; }


	public string spriteStr { get; set; }

    public string GetShapeType() {
        return typeStr;
    }

    public void SetShapeType(string value) {
        typeStr = value;
    }

    public string GetSpriteName() {
        return spriteStr;
    }

    public void SetSpriteName(string value) {
        spriteStr = value;
    }

    /// <summary>
    /// Returns true only when the stored key exists, characters 2–7 of the registration code equal
    /// six characters built from the device identifier and stored values, and
    /// RegistrationValidator.cce also agrees.
    /// </summary>
    bool CheckRegCode() {
        try {
            if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey("1KJFZ9KC5uI8i+051FI=") == true) {
                string reg = AppSettings.registrationCode;
                if (reg.Substring(2, 6) == UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString("A0pMmCYbKdEau5a+EsMtmQ", "")[3] + UnityEngine.SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt("1KJFZ9KC5uI8i+051FI=", 0).ToString().Substring(0, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt("1KJFZ9KC5uI8i+051FI=", 0).ToString().Substring(CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt("1KJFZ9KC5uI8i+051FI=", 0).ToString().Length - 1, 1) + UnityEngine.SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1) && ImageAdapt.RegistrationValidator.cce("1KJFZ9KC5uI8i+051FI=", reg, CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString("A0pMmCYbKdEau5a+EsMtmQ", ""))) {
                    return true;
                }
            }
        } catch (System.Exception) {
        }
        return false;
    }
}
