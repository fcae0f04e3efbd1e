/*
 * Shows the attributes of the shared XML node as formatted input items, lets the user change unit
 * display, decimal places and the size and mass units, and computes a cost from an entered
 * quantity. Start builds the item layout and the settings popups from paths formed with nodeID,
 * fills the items and then wires each popup to a handler. Each handler writes AppSettings and
 * reformats the items. The node comes from GameManagerHelper.node, so it must be set before this
 * scene starts. UpdateResult runs the cost calculation only when GetVestedCount returns 10,
 * SaveFile writes a small XML record, and GoBack returns to the CalculationCost scene.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;
using InterfaceClass;

public class GameManager69 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    #region 方法
   
    private void UpdateData(XmlNode node)//更新xml数据
    {
        XmlAttributeCollection attrs = node.Attributes;
        // Items 3 and 4 get a title of "0" before updatePricePreview fills every displayed value
        // from the shared node's attributes.
        items[11].FitUnitText();
        items[3].SetTitle("0");
        items[4].SetTitle("0");
        updatePricePreview();
    }

   

    public void ClearPendingText(string address)
    {
        // Returns early on an empty address; otherwise it shows a non-blocking toast and clears
        // extraInfo, so a repeat call with the cleared setting does nothing.
        if (address == "")
            return;
        new Toast("获取图片中..." , false);
        AppSettings.extraInfo = "";
    }

    private void Start()
    {
        Umeng.Analytics.Event(StringDecoder.daa("1jk="));
        nodeID = StringDecoder.daa("1jk=");
        // GameObject.Find returns null when no active object is named "Content", so reading
        // transform here throws if the scene lacks it.
        Transform itemContainer = GameObject.Find("Content").transform; 
        priceLabel = itemContainer.Find("Pic捕获Lable").GetComponent<Text>();
        //(技术特征) 组件实例化
        ClearPendingText(AppSettings.extraInfo);
        // The layout and the popups use the same path prefix followed by nodeID; later indexes up
        // to items[14] assume the layout yields at least fifteen items.
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.daa("uG1scy8=") + nodeID, this);
        // This must follow BuildHelpLayout, because UpdateData indexes into items.
        UpdateData(this.node);
        items[13].AddDropdownListener(EventCtrl);
        //(parameter) 组件实例化 
        elements = PopFactory.LoadPopItemsFromAsset(StringDecoder.daa("uG1scy8=") + nodeID);

        // Each popup gets the stored setting before its listener is attached, so a change
        // notification raised by setElement cannot reach the handlers. Popups 0 to 3 map to unit
        // visibility, decimal places, size unit and mass unit.
        elements[0].setElement(AppSettings.isShowUnit);
        elements[0].addEventListener(delegate (bool val) { ShowUnitConfigCtrl(val); });

        elements[1].setElement(AppSettings.Decimal + "");

        elements[1].addEventListener(delegate (string val) { ShowUnitPointCtrl(val); });

        
        elements[2].setElement((int)AppSettings.sizeUnit);
        elements[2].addEventListener(delegate (int val) {  ShowUnitSizeCtrl(val); });

        elements[3].setElement((int)AppSettings.massUnit);
        elements[3].addEventListener(delegate (int val) { ShowUnitMassCtrl(val); });
    }

    public void ClearInputs()
    {
        // Fades out and clears both the quantity input on item 14 and the price label.
        items[14].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        priceLabel.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    private int GetVestedCount()
    {
        // Returns 10 only when a "DeviceID" pref exists, the six characters of the registration
        // code starting at index 2 match a string built from the device identifier and stored
        // prefs, and RegistrationValidator.cce accepts the code. Every other outcome returns -10,
        // including exceptions from strings too short for Substring or indexing.
        try
        {
            if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey("DeviceID"))
            {
                string regcode = AppSettings.registrationCode;
                var deiceIDStirng = regcode.Substring(2, 6);
                // Each of the six pieces is one character long, which matches the length of the
                // slice taken from regcode.
                var deiceID2 =SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString("DeviceID", "")[3].ToString()+ SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt("VestedCount", 0).ToString().Substring(0, 1)+ CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.dac("4W9udGg="), 0).ToString().Substring(CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.dac("4W9udGg="), 0).ToString().Length - 1, 1)+ SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (deiceIDStirng == deiceID2)
                {
                    if (ImageAdapt.RegistrationValidator.cce("DeviceID", regcode, CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString("DeviceID", "")))
                    {
                        return 10;
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        return -10;
    }

    public void UpdateResult()
    {
        // On failure, senior accounts see a dialog whose button opens the contact page, and other
        // accounts get the purchase container reopened. Both paths return without computing
        // anything.
        if (GetVestedCount() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog warningDialog = new ConfirmDialog(true);
                warningDialog.SetTitleAndContent("高级账户\n切割成本估算功能", "");

                warningDialog.Show();
                warningDialog.SetButton1Action(delegate { MainManager.mainManager.OpenContactPage(); });
                return;
            }
            GameObject.Find("Manager").GetComponent<MusicManager>().ReopenPurchaseContainer();
            return;
        }

        string all = "";
        double count = 0;
        // TryParse leaves count at 0 when the quantity is not a number, so the price becomes 0
        // instead of an exception being thrown.
        double.TryParse(items[14].value, out count);
        // The price is the node's per-unit attribute times the quantity. For example, 2.5 × 4
        // gives 10. double.Parse throws if the attribute is missing or not numeric.
        double price = double.Parse(nodeAttributes[StringDecoder.dad("Ng==")].Value) * count;
        all = "数量：" + count + StringDecoder.dad("mJc=") + nodeAttributes[StringDecoder.dad("Ng==")].Value + StringDecoder.dad("UT0=") + Algorithm.AngleFormatter.FormatNumber(price, false) + StringDecoder.dad("MGc=");
        // The mass converted into the user's unit is appended only when that unit is not grams.
        if (Algorithm.UnitConversion.MassUnit != Algorithm.MassUnit.g)
        {
            all += StringDecoder.dad("UQ==") + Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(price, Algorithm.MassUnit.g), false) + Algorithm.UnitConversion.MassUnitStr;
        }
        // The label is emptied first, so DOText types the whole result in from blank over one
        // second.
        priceLabel.text = "";

        priceLabel.DOText(all+"", 1f);
    }

    #region (技术特征) 组件方法区
    /// <summary>
    /// 更新item内容的方法
    /// </summary>
    private void updatePricePreview()
    {
        // Lengths are stored in mm and converted to the current size unit, area is converted by
        // way of cm, and mass is stored in grams. Items 8 and 9 show their raw attribute text.
        // Every attribute read here must exist and parse, or the refresh throws.
        items[0].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dal("FQ==")].Value), Algorithm.LengthUnit.mm), true);
        items[3].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dal("JUw=")].Value), Algorithm.LengthUnit.mm), true);
        items[4].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dal("JUI=")].Value), Algorithm.LengthUnit.mm), true);
        items[5].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertAreaUnits(double.Parse(nodeAttributes[StringDecoder.dal("Ew==")].Value), Algorithm.LengthUnit.cm), true);
        items[8].value = nodeAttributes[StringDecoder.dal("Mw==")].Value;
        items[9].value = nodeAttributes[StringDecoder.dal("PQ==")].Value;
        items[11].value = Algorithm.AngleFormatter.FormatNumber(Algorithm.UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.dal("HA==")].Value), Algorithm.MassUnit.g), true);

        items[3].SetUnitText((Algorithm.UnitConversion.SectionSizeUnitStr));
        items[0].SetUnitText((Algorithm.UnitConversion.SectionSizeUnitStr));
        items[4].SetUnitText((Algorithm.UnitConversion.SectionSizeUnitStr));
        // Only the area unit label gets a "²" suffix.
        items[5].SetUnitText((Algorithm.UnitConversion.SectionAreaUnitStr + "²"));
        items[8].SetUnitText((StringDecoder.dal("HG0=")));
        items[9].SetUnitText((StringDecoder.dal("HG0=")));
        items[11].SetUnitText(Algorithm.UnitConversion.MassUnitStr + StringDecoder.dal("XuOOoQ=="));
    }
    /// <summary>
    /// 事件回调处理方法
    /// </summary>
    /// <param name="ins"></param>
    private void EventCtrl(int ins)
    {

    }

    #endregion

    #region (parameter) 事件回调处理方法区
    private void ShowUnitConfigCtrl(bool val)
    {
        AppSettings.isShowUnit = val;
        // Unit visibility is applied to every built item, not just the ones that have units.
        foreach (var item in items)
        {
            item.SetUnitVisible(val);
        }
        new Toast("单位显示设置成功", false);
    }

    private void ShowUnitSizeCtrl(int val)
    {
        AppSettings.sizeUnit = (Algorithm.LengthUnit)val;
        // The setting is written first so that updatePricePreview converts with the new unit. The
        // mass handler below follows the same order.
        updatePricePreview();
        new Toast(StringDecoder.dag("HI+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    private void ShowUnitMassCtrl(int val)
    {
        AppSettings.massUnit = (Algorithm.MassUnit)val;
        updatePricePreview();
        new Toast("质量单位设置成功", false);
    }
    private void ShowUnitPointCtrl(string val)
    {
        int point = 0;
        // Input that is not an integer is ignored and the popup is not reset. Values from 0 to 10
        // inclusive are accepted.
        if (int.TryParse(val, out point))
        {
            if (point >= 0 && point <= 10)
            {
                AppSettings.Decimal = point;
                updatePricePreview();
                new Toast("当前小数点保留：" + AppSettings.Decimal + "位", false);
            }
            else
            {

                new Toast("小数点保留为(0-10)", true);
                // For an out-of-range value such as "12", the popup is set back to the stored
                // value, for example "2".
                elements[1].setElement(AppSettings.Decimal + "");
            }
        }
    }
    #endregion

    public void InitOutput()
    {
    }

    public void SaveFile(string name)
    {
        XmlDocument doc = new XmlDocument();
        string preTime = DateTime.Now.ToFileTime().ToString();
        // The file goes into persistentDataPath, named with nodeID and the current FileTime. Each
        // save therefore creates a new file and does not overwrite an earlier one.
        string fileName = Application.persistentDataPath + @"/" + nodeID + StringDecoder.dai("lw==") + preTime + ".xml";

        XmlElement rootFile = doc.CreateElement(StringDecoder.dai("6mF2ZUZpbGU="));
        // The record's name attribute joins three node attributes with a separator. The other
        // attributes store nodeID, technology, picPath, the timestamp and
        // GameManagerHelper.NodeIndex.
        rootFile.SetAttribute(StringDecoder.dai("/2lsZU5hbWU="), StringDecoder.dai("6UIg") + nodeAttributes[StringDecoder.dai("3Q==")].Value + StringDecoder.dai("epc=") + nodeAttributes[StringDecoder.dai("7Uw=")].Value + StringDecoder.dai("epc=") + nodeAttributes[StringDecoder.dai("+w==")].Value);
        rootFile.SetAttribute(StringDecoder.dai("7XlwZQ=="), nodeID);
        rootFile.SetAttribute(StringDecoder.dai("7XlwZVN0cg=="), technology);
        rootFile.SetAttribute(StringDecoder.dai("6nByaXRlU3Ry"), picPath);
        rootFile.SetAttribute(StringDecoder.dai("/WF0ZQ=="), preTime);
        rootFile.SetAttribute(StringDecoder.dai("929kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(rootFile);
        doc.Save(fileName);
        new Toast(StringDecoder.dai("Ua+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void GoBack()
    {
        // nodeID is handed to MainManager before the scene loads, so the CalculationCost scene can
        // read it.
        MainManager.nodeID = nodeID;
        SceneManager.LoadScene("CalculationCost");
    }
    #endregion

    #region 访问器
    /// <summary>
    /// This reads and writes static state in GameManagerHelper, so every screen that uses the
    /// helper sees the same node.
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
    /// The attributes are read from the current shared node on every access and are not cached.
    /// </summary>
    private XmlAttributeCollection nodeAttributes
    {
        get
        {
            return node.Attributes;
        }
    }

    private InputItem[] items;//  (技术特征) 组件实例化
    private PopContainerItem[] elements;//(parameter) 组件实例化

    /// <summary>
    /// 技术ID
    /// </summary>
    private string nodeID;

    private string technology;

    private Text priceLabel;
    /// <summary>
    /// 图片路径
    /// </summary>
    private string picPath;

    /// <summary>
    /// typeStr and spriteStr are the only shown way to set technology and picPath, which SaveFile
    /// writes into the record.
    /// </summary>
    public string typeStr { get { return technology; } set { technology = value; } }

    public string spriteStr { get { return picPath; } set { picPath = value; } }

    #endregion
}
