/*
 * Drives one Unity scene that shows the section properties of a single structural member read from
 * the shared XML node in GameManagerHelper, and runs three small calculations on a value the user
 * enters. Start builds the input items and pop-up settings items from assets keyed by the element
 * id, then setIntroduceParam derives the area, the radii of gyration and the section moduli, and
 * setIntersectionVal writes them as formatted values. The settings callbacks store the new choice
 * in AppSettings and then re-run setIntersectionVal, so the shown values follow the new unit or
 * decimal count. UpdateResult calculates only when checkFondDate returns 10. SaveFile writes an
 * XML snapshot of the node's identity to persistent storage.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using Algorithm;
/// <summary>
/// The code reads items and popContainerItems by fixed positions, so the layout asset must supply
/// at least 20 input items and the pop asset at least 6, in the expected order.
/// </summary>
public class GameManager56 : MonoBehaviour, InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView
{
    /// <summary>
    /// Positions used: 1–3 sizes, 5 area, 7 mass, 10–15 inertia, gyration and modulus values, 17
    /// calculation-type dropdown, 18 direction selector, 19 value input panel.
    /// </summary>
    InterfaceClass.InputItem[] items;
    InterfaceClass.PopContainerItem[] popContainerItems;
    /// <summary>
    /// Result label under the Canvas; UpdateResult animates text into it and ClearInputs fades it
    /// out.
    /// </summary>
    Text outputText;
    /// <summary>
    /// 构件ID
    /// </summary>
    string btn_NodeId;
    /// <summary>
    /// 构件类型
    /// </summary>
    string typeName;

    /// <summary>
    /// 构件名称
    /// </summary>
    string spriteName;
    //形状信息
    double A, ix, iy, Wx, Wy;

    // Start is called before the first frame update
    void Start()
    {
        //Umeng统计
        Umeng.Analytics.Event("GameManager56");
        // The element id is built from a fixed string. It is used as the suffix of the layout and
        // pop asset keys and in the save file path, and it is handed back to the menu by GoBack.
        btn_NodeId = StringDecoder.DecodeStart("4jY=");
        Transform tools = GameObject.Find("Canvas").transform;
        outputText = tools.Find("Panel/Panel (3)/Scroll View").GetComponent<Text>();
        // Shows the import toast and empties AppSettings.extraInfo when that string is non-empty;
        // an empty string does nothing.
        ResetSavedNote(AppSettings.extraInfo);

        // items must exist before setIntroduceParam runs, because that method writes values and
        // unit texts into them.
        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.DecodeStart("j21scy8=") + btn_NodeId, this);
        // GameManagerHelper.node must already be set when the scene starts; the node property and
        // every attribute lookup read this same static.
        setIntroduceParam(GameManagerHelper.node);

        #region 执行回调函数
        items[17].AddDropdownListener(onTypeChanged);
        // onTypeChanged is not called at start, so the hidden direction selector must match case 0
        // of the dropdown by hand.
        items[18].SetVisible(false);
        #endregion

        // Uses the same asset key as the input layout, so both assets must share the element id
        // suffix.
        popContainerItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.DecodeStart("j21scy8=") + btn_NodeId);

        //设置是否显示单位
        popContainerItems[0].setElement(AppSettings.isShowUnit);
        // Each pop item is seeded with the current AppSettings value, and its callback then writes
        // changes back to AppSettings.
        popContainerItems[0].addEventListener(setIsShowUnit);

        //设置小数位数
        popContainerItems[1].setElement(AppSettings.Decimal + "");
        popContainerItems[1].addEventListener(setDecimal);

        //设置截面特性-长度默认单位
        popContainerItems[2].setElement((int)AppSettings.sizeUnit);
        popContainerItems[2].addEventListener(setLengthUnit);

        //设置截面特性-面积默认单位
        popContainerItems[3].setElement((int)AppSettings.areaUnit);
        popContainerItems[3].addEventListener(setAreaUnit);

        //设置截面特性-惯性矩默认单位
        popContainerItems[4].setElement((int)AppSettings.propertyUnit);
        popContainerItems[4].addEventListener(setInertiaUnit);

        //设置截面特性-质量默认单位
        popContainerItems[5].setElement((int)AppSettings.massUnit);
        popContainerItems[5].addEventListener(setMassUnit);

    }

    #region 属性
    public string spriteStr
    {
        get { return this.spriteName; }
        set { this.spriteName = value; }
    }
    public string typeStr
    {
        get { return this.typeName; }
        set { this.typeName = value; }
    }
    /// <summary>
    /// Writing through this property replaces the static node for every other reader of
    /// GameManagerHelper.node.
    /// </summary>
    private XmlNode node
    {
        get { return GameManagerHelper.node; }
        set { GameManagerHelper.node = value; }
    }
    /// <summary>
    /// Throws NullReferenceException when the shared node is null.
    /// </summary>
    private XmlAttributeCollection nodeAttributes
    {
        get { return node.Attributes; }
    }
    public string GetSectionTypeText()
    {
        return typeName;
    }
    public void SetSectionTypeText(string text)
    {
        typeName = text;
    }
    public string GetSpriteName()
    {
        return spriteName;
    }
    public void SetSpriteName(string name)
    {
        spriteName = name;
    }
    #endregion
    #region 计算函数的回调函数
    /// <summary>
    /// Fades and clears the value input of item 19 and the result label; RefreshAllLabels does the
    /// same.
    /// </summary>
    public void ClearInputs()
    {
        items[19].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        outputText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }
    public void RefreshAllLabels()
    {
        items[19].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        outputText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }
    /// <summary>
    /// 计算类型切换时更新输入栏
    /// </summary>
    /// <param name="index">计算类型下标</param>
    private void onTypeChanged(int index)
    {
        // If items[19] is not a LabelPanel, panel is null and the label assignments below throw.
        InterfaceClass.LabelPanel panel = items[19] as InterfaceClass.LabelPanel;
        // Case 0 is the mass calculation, which needs no direction, so the selector is hidden.
        // Case 1 shows it for slenderness. Every other index, including 2, gets the third label
        // set.
        if (index == 0)
        {
            items[18].SetVisible(false);
            panel.label1.text = "数值";
            panel.titleLb.text = StringDecoder.DecodeLabel("2A==");
            panel.label2.text = StringDecoder.DecodeLabel("+Q==");
        }
        else if (index == 1)
        {
            items[18].SetVisible(true);
            panel.label1.text = "数值";
            panel.titleLb.text = StringDecoder.DecodeLabel("2G8=");
            panel.label2.text = StringDecoder.DecodeLabel("+Q==");
        }
        else
        {
            items[18].SetVisible(true);
            panel.label1.text = "数值";
            panel.titleLb.text = StringDecoder.DecodeLabel("9w==");
            panel.label2.text = StringDecoder.DecodeLabel("920=");
        }
    }
    #endregion
    #region
    /// <summary>
    /// 配筋-保存参数到暂存
    /// </summary>
    public void SaveFile(string text)
    {
        XmlDocument doc = new XmlDocument();
        // ToFileTime gives the current time as a long count of 100-ns ticks. It serves both as
        // part of the file name and as a saved attribute.
        String timeName = DateTime.Now.ToFileTime().ToString();
        // The path is persistentDataPath, then "/", the element id, a fixed separator, the tick
        // count and ".xml".
        string path = UnityEngine.Application.persistentDataPath + "/" + btn_NodeId + StringDecoder.DecodeSave("dg==") + timeName + ".xml";

        //构建节点
        XmlElement nodeNode = doc.CreateElement(StringDecoder.DecodeSave("C2F2ZUZpbGU="));
        // The display name joins three attributes of the current node; a missing attribute makes
        // its indexer return null, and the .Value call then throws before anything is saved.
        nodeNode.SetAttribute("name", StringDecoder.DecodeSave("vqSt5ZyG566h")
            + nodeAttributes[StringDecoder.DecodeSave("OQ==")].Value + StringDecoder.DecodeSave("m5c=")
            + nodeAttributes[StringDecoder.DecodeSave("Og==")].Value + StringDecoder.DecodeSave("m5c=")
            + nodeAttributes[StringDecoder.DecodeSave("Kw==")].Value);
        nodeNode.SetAttribute("NodeID", btn_NodeId);
        nodeNode.SetAttribute("TypeStr", typeName);
        nodeNode.SetAttribute(StringDecoder.DecodeSave("C3ByaXRlU3Ry"), spriteName);
        nodeNode.SetAttribute(StringDecoder.DecodeSave("HGF0ZQ=="), timeName);
        // Stores the current GameManagerHelper.NodeIndex as text alongside the node id, type and
        // sprite names.
        nodeNode.SetAttribute(StringDecoder.DecodeSave("Fm9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(nodeNode);
        // IO exceptions from Save propagate, so the success toast appears only after the file is
        // written.
        doc.Save(path);
        //提示文件已保存
        new InterfaceClass.Toast(MainManager.saveSuccessText, false);
    }
    /// <summary>
    /// 配筋-保存参数到暂存
    /// </summary>
    public void ExportSectionFile(string text)
    {
        // Delegates directly to SaveFile with the same text.
        SaveFile(text);
    }
    public void InitOutput()
    {
    }
    public void OnEmptyAction()
    {
    }
    #endregion

    /// <summary>
    /// 配筋-设置基础属性值）
    /// </summary>
    /// <param name="node">节点</param>
    private void setIntroduceParam(XmlNode node)
    {
        // This local shadows the nodeAttributes property, so the method reads the node passed in,
        // not the static one.
        XmlAttributeCollection nodeAttributes = node.Attributes;

        //计算截面面积
        double dA = double.Parse(nodeAttributes[StringDecoder.DecodeAttribute("0g==")].Value);
        // Example: a raw value of 7.85 gives 7.85 / 0.785 = 10, stored as A = 10.000 after
        // rounding to 3 decimals.
        A = AngleFormatter.Round(dA / 0.785, 3);
        items[7].FitUnitText();
        //截面尺寸
        double dB = double.Parse(nodeAttributes[StringDecoder.DecodeAttribute("3g==")].Value);
        // Width and height serve only as the divisors of the section moduli below; a zero value
        // yields Infinity, not an exception, because the arithmetic is in double.
        double dH = double.Parse(nodeAttributes[StringDecoder.DecodeAttribute("3Q==")].Value);

        //计算惯性矩
        double dIx = double.Parse(nodeAttributes[StringDecoder.DecodeAttribute("9ng=")].Value);
        double dIy = double.Parse(nodeAttributes[StringDecoder.DecodeAttribute("9nk=")].Value);
        // Both radii come from the raw inertia values and the derived A, so A must be set first.
        ix = SectionCalculator.RadiusOfGyration(dIx, A);
        iy = SectionCalculator.RadiusOfGyration(dIy, A);

        //计算抗弯模量
        Wx = 20d * dIx / dH;
        // Example: dIy = 100 and dB = 50 give Wy = 20 × 100 / 50 = 40.
        Wy = 20d * dIy / dB;


        items[10].FitUnitText();
        items[11].FitUnitText();
        #region 截面特性
        // Runs last because it formats A, ix, iy, Wx and Wy, which are computed above.
        setIntersectionVal();
        #endregion
    }
    /// <summary>
    /// 截面特性-由最小单位变到相应单位
    /// </summary>
    private void setIntersectionVal()
    {
        // Sizes are stored in mm and converted to the current size unit. Each call parses the node
        // attribute again, so a missing or non-numeric attribute throws here on every unit or
        // decimal change.
        items[1].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnit("qA==")].Value), LengthUnit.mm), true);
        items[2].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnit("qw==")].Value), LengthUnit.mm), true);
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.DecodeUnit("ug==")].Value), LengthUnit.mm), true);
        items[1].SetUnitText(UnitConversion.SectionSizeUnitStr);
        items[2].SetUnitText(UnitConversion.SectionSizeUnitStr);
        items[3].SetUnitText(UnitConversion.SectionSizeUnitStr);
        // A is treated as cm-based and converted to the current area unit; a fixed suffix is
        // appended to the unit string.
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(A, LengthUnit.cm), true);
        items[5].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.DecodeUnit("C7I="));
        // Mass is read from the node in kg and converted to the current mass unit.
        items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.DecodeUnit("pA==")].Value), MassUnit.kg), true);
        items[7].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.DecodeUnit("5m0="));
        // Inertia values are read raw from the node, in cm, and converted with the quartic unit
        // conversion.
        items[10].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnit("gHg=")].Value), LengthUnit.cm), true);
        items[11].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[StringDecoder.DecodeUnit("gHk=")].Value), LengthUnit.cm), true);
        items[10].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnit("lzQ="));
        items[11].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnit("lzQ="));
        // ix and iy are the values derived in setIntroduceParam, not node attributes.
        items[12].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ix, LengthUnit.cm), true);
        items[13].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(iy, LengthUnit.cm), true);
        items[12].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        // Wx and Wy are converted with the property scale conversion from cm.
        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wx, LengthUnit.cm), true);
        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wy, LengthUnit.cm), true);
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnit("C7M="));
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.DecodeUnit("C7M="));
    }

    /// <summary>
    /// 计算
    /// </summary>
    public void UpdateResult()
    {
        // Only a return of 10 allows the calculation; every other result goes to the account
        // prompts below.
        if (checkFondDate() != 10)
        {
            // Senior accounts get a dialog whose first button opens the contact page; others
            // reopen the purchase container on the canvas's MusicManager.
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.ConfirmDialog dialog = new InterfaceClass.ConfirmDialog(true);
                //设置对话框按钮
                dialog.SetTitleAndContent(MainManager.langDict["btn_exittip"], MainManager.langDict["btn_exittip"]);
                dialog.Show();
                dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
            }
            else
            {
                GameObject.Find(MainManager.CanvasName).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
        else
        {
            //计算
            string calResultStr = "";
            double val = 0;
            // A failed parse leaves val at 0, so non-numeric input still runs the calculation with
            // 0.
            double.TryParse(items[19].value, out val);
            // A dropdown index outside 0–2 matches no case, so calcResultStr stays empty and the
            // label is cleared.
            int tag = items[17].selectedIndex;
            switch (tag)
            {
                case 0:
                    calResultStr = SteelWeightCalculator.DescribeSteelPlateMass(val, double.Parse(nodeAttributes[StringDecoder.DecodeCalc("pA==")].Value));
                    break;
                case 1:
                    // The direction is 1-based: selector index 0 gives 1 and uses ix; any other
                    // index uses iy.
                    int dirIndex = items[18].selectedIndex + 1;
                    if (dirIndex == 1)
                    {
                        calResultStr = SectionCalculator.Slenderness(dirIndex, val, ix);
                    }
                    else
                    {
                        calResultStr = SectionCalculator.Slenderness(dirIndex, val, iy);
                    }
                    break;
                case 2:
                    int dirIndex1 = items[18].selectedIndex + 1;
                    if (dirIndex1 == 1)
                    {
                        // The Euler stress takes the raw inertia attribute from the node, plus A
                        // and the entered value.
                        calResultStr = SectionCalculator.EulerCriticalStress(dirIndex1, double.Parse(nodeAttributes[StringDecoder.DecodeCalc("gHg=")].Value), A, val);
                    }
                    else
                    {
                        calResultStr = SectionCalculator.EulerCriticalStress(dirIndex1, double.Parse(nodeAttributes[StringDecoder.DecodeCalc("gHk=")].Value), A, val);
                    }
                    break;
            }
            // Clearing first makes DOText type the new result in from empty over 1 second.
            outputText.text = "";
            outputText.DOText(calResultStr.ToString(), 1f);
        }
    }
    /// <summary>
    /// 计算
    /// </summary>
    public void OnCalculate()
    {
        UpdateResult();
    }
    /// <summary>
    /// 视图-设置是否显示单位栏
    /// </summary>
    /// <param name="isShowUnit">布尔型</param>
    private void setIsShowUnit(bool isShowUnit)
    {
        // Persists the flag, then applies it to every input item.
        AppSettings.isShowUnit = isShowUnit;
        foreach (InterfaceClass.InputItem value in items)
        {
            value.SetUnitVisible(isShowUnit);
        }
        new InterfaceClass.Toast(MainManager.isShow, false);
    }
    /// <summary>
    /// 行为-设置长度默认单位
    /// </summary>
    /// <param name="index">单位下标</param>
    private void setLengthUnit(int index)
    {
        // The dropdown index is cast directly, so the order of the options must match the
        // LengthUnit enum.
        AppSettings.sizeUnit = (LengthUnit)index;
        setIntersectionVal();
        new InterfaceClass.Toast(StringDecoder.DecodeSizeUnit("eo+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    /// <summary>
    /// 行为-设置面积默认单位
    /// </summary>
    /// <param name="index">单位下标</param>
    private void setAreaUnit(int index)
    {
        // The area setting uses LengthUnit as well, not a separate area enum.
        AppSettings.areaUnit = (LengthUnit)index;
        setIntersectionVal();
        new InterfaceClass.Toast(MainManager.areaUnitSuc, false);
    }
    /// <summary>
    /// 行为-设置惯性矩默认单位
    /// </summary>
    /// <param name="index">单位下标</param>
    private void setInertiaUnit(int index)
    {
        AppSettings.propertyUnit = (LengthUnit)index;
        setIntersectionVal();
        new InterfaceClass.Toast(MainManager.inertiaUnitSuc, false);
    }
    /// <summary>
    /// 行为-设置质量默认单位
    /// </summary>
    /// <param name="index">单位下标</param>
    private void setMassUnit(int index)
    {
        // The cast relies on the dropdown order matching MassUnit.
        AppSettings.massUnit = (MassUnit)index;
        setIntersectionVal();
        new InterfaceClass.Toast(MainManager.massUnitSuc, false);
    }

    /// <summary>
    /// 行为-设置默认小数保留位数
    /// </summary>
    /// <param name="value">小数位数</param>
    private void setDecimal(string value)
    {
        int dec = 0;
        // Non-integer input is ignored silently, with no toast and no reset of the pop item.
        if (int.TryParse(value, out dec))
        {
            // Accepts 0 to 10 inclusive. Example: "12" shows the error toast and restores the
            // previous value; "3" is stored and all values are reformatted.
            if (dec < 0 || dec > 10)
            {
                new InterfaceClass.Toast(MainManager.decimal810, true);
                popContainerItems[1].setElement(AppSettings.Decimal + "");
            }
            else
            {
                AppSettings.Decimal = dec;
                setIntersectionVal();
                new InterfaceClass.Toast("小数位数已经设置为:" + AppSettings.Decimal + "位!", false);
            }
        }
    }

    /// <summary>
    /// 返回菜单
    /// </summary>
    public void GoBack()
    {
        // The element id is stored on MainManager before the Menu scene loads; ReturnToMainScene
        // does the same.
        MainManager.nodeID = btn_NodeId;
        SceneManager.LoadScene("Menu");
    }
    /// <summary>
    /// 返回菜单
    /// </summary>
    public void ReturnToMainScene()
    {
        MainManager.nodeID = btn_NodeId;
        SceneManager.LoadScene("Menu");
    }
    public void ClearSavedNote(string text)
    {
        // Only the empty string returns early. Any other value, including null, shows the import
        // toast and empties extraInfo, whatever the text holds.
        if (text == "")
        {
            return;
        }
        new InterfaceClass.Toast(MainManager.importSuc, false);
        AppSettings.extraInfo = "";
    }
    public void ResetSavedNote(string pushStr)
    {
        if (pushStr == "")
        {
            return;
        }
        new InterfaceClass.Toast(MainManager.importSuc, false);
        AppSettings.extraInfo = "";
    }
    /// <summary>
    /// 检查帐户
    /// </summary>
    /// <returns></returns>
    private int checkFondDate()
    {
        // Without the stored registration-time key, the method returns -10 at once.
        if (ObscuredPrefs.HasKey(MainManager.registrationTime))
        {
            try
            {
                var regCode = AppSettings.registrationCode;
                // Builds a six-character code from fixed positions of the device identifier and of
                // stored preference values. A source that is too short throws, and the catch below
                // turns that into -10.
                var deviceCode = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)
                    + ObscuredPrefs.GetString(MainManager.deviceSoftwareVersion, "")[3]
                    + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)
                    + (ObscuredPrefs.GetInt(MainManager.endDate, 0) + "").Substring(0, 1)
                    + (ObscuredPrefs.GetInt(StringDecoder.DecodeLicense("HW9udGg="), 0) + "")[(ObscuredPrefs.GetInt(StringDecoder.DecodeLicense("HW9udGg="), 0) + "").Length - 1]
                    + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);

                // Compares that code with the six characters at offset 2 of the stored
                // registration code.
                if (regCode.Substring(2, 6) == deviceCode)
                {
                    // A matching code must also pass the external validator; only both checks
                    // passing yields 10.
                    if (ImageAdapt.RegistrationValidator.cce(MainManager.registrationCode, regCode,
                        ObscuredPrefs.GetString(MainManager.deviceId, "")))
                    {
                        return 10;
                    }
                    return -10;
                }
                else
                {
                    return -10;
                }
            }
            catch (Exception)
            {
                return -10;
            }
        }
        return -10;
    }
}
