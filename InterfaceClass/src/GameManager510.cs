/*
 * Shows the stored data of one tube-like section, read from an XML node, and re-displays it in the
 * units and decimal places the user picks. Start builds the rows, fills them through ShowNode,
 * then wires six settings popups whose handlers update AppSettings and call RefreshValues.
 * ShowNode parses three numbers out of the size attribute by fixed character positions and derives
 * A, I, BA and W once into fields. RefreshValues reconverts those fields on every change, so the
 * stored numbers never change. SaveFile writes a one-element XML record of the node to persistent
 * storage.
 */
using Algorithm;
using DG.Tweening;
using InterfaceClass;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameManager510 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IDataView, IResultView, INodeSaver
{
    /// <summary>
    /// Rows are addressed by fixed index (0, 1, 4–6, 8–10 and 13–18), so the layout built in Start
    /// must supply at least 19 items in that order.
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Indices 0–5 are the unit-visibility, decimal, size, area, property and mass popups, matching
    /// the listeners attached in Start.
    /// </summary>
    private PopContainerItem[] popItems;
    private Text tipLabel;
    private string nodeId;
    private string typeName;
    private string spriteName;
    /// <summary>
    /// D, E and L come from the size attribute's substrings; the remaining doubles are derived from
    /// D and E in ShowNode.
    /// </summary>
    private double D;
    private double E;
    private double L;
    private double weight;
    private double A;
    private double BA;
    private double I;
    private double W;
    /// <summary>
    /// These properties share their backing fields with GetTypeName/SetTypeName and
    /// GetSpriteName/SetSpriteName.
    /// </summary>
    public string spriteStr { get => spriteName; set => spriteName = value; }
    public string typeStr { get => typeName; set => typeName = value; }

    /// <summary>
    /// nodeId is handed to MainManager before the scene switch.
    /// </summary>
    public void GoBack() { MainManager.nodeID = nodeId; SceneManager.LoadScene("MainMenu"); }
    public void ClearInputs() { tipLabel.GetComponent<LabelCtrl>().FadeAndClearLabel(); }
    /// <summary>
    /// The label is emptied first so that DOText animates the message in from nothing over one
    /// second.
    /// </summary>
    public void UpdateResult()
    {
        string message = StringDecoder.ctg("");
        tipLabel.text = "";
        tipLabel.DOText(message, 1f);
    }
    public void InitOutput() { }

    // Start is called before the first frame update
    private void Start()
    {
        // nodeId must be set before the layout and popup keys below, which are built from it.
        nodeId = StringDecoder.cte("cjEw");
        Umeng.Analytics.Event(StringDecoder.cte("cjEw"));
        Transform canvas = GameObject.Find(StringDecoder.cte("")).transform;
        tipLabel = canvas.Find(StringDecoder.cte("")).GetComponent<Text>();

        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cte("H21scy8=") + nodeId, this);

        // ShowNode writes into items, so it has to run after the layout is built, and it needs
        // GameManagerHelper.node to carry the attributes it reads.
        ShowNode(GameManagerHelper.node);

        ClearBottomText(AppSettings.extraInfo);

        items[9].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cte("hbI="));
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cte("GTQ="));
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cte("GTQ="));
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cte("hbM="));
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cte("hbM="));
        items[10].SetUnitText(UnitConversion.MassUnitStr);

        // Each popup is given its current AppSettings value before its listener is attached.
        popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.cte("H21scy8=") + nodeId);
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
    }

    /// <summary>
    /// Calculating or optimizing some properties.
    /// </summary>
    private void ShowNode(XmlNode n)
    {
        XmlAttributeCollection ats = n.Attributes;
        items[0].value = ats["Index"].Value;
        items[1].value = ats[StringDecoder.cth("HGFtZQ==")].Value;
        // The size attribute is read by position. For an 11-character value such as x12x345x678,
        // the three parts are "12", "345" and "678". Any other length takes four characters for
        // the third part. A value shorter than 11 characters, or exactly 10 or fewer, makes
        // Substring throw.
        items[4].value = ats[StringDecoder.cth("AWl6ZQ==")].Value.Substring(1, 2);
        items[5].value = ats[StringDecoder.cth("AWl6ZQ==")].Value.Substring(4, 3);

        if (ats[StringDecoder.cth("AWl6ZQ==")].Value.Length == 11)
        {
            items[6].value = ats[StringDecoder.cth("AWl6ZQ==")].Value.Substring(8, 3);
        }
        else
        {
            items[6].value = ats[StringDecoder.cth("AWl6ZQ==")].Value.Substring(8, 4);
        }
        items[8].value = ats[StringDecoder.cth("H2F0")].Value;
        items[10].value = ats[StringDecoder.cth("Hw==")].Value;

        // A failed TryParse leaves the field at 0. A zero value then feeds the derived properties,
        // and an A of zero makes I / A non-finite.
        double.TryParse(ats[StringDecoder.cth("AWl6ZQ==")].Value.Substring(1, 2), out D);
        double.TryParse(ats[StringDecoder.cth("AWl6ZQ==")].Value.Substring(4, 3), out E);
        if (ats[StringDecoder.cth("AWl6ZQ==")].Value.Length == 11)
        {
            double.TryParse(ats[StringDecoder.cth("AWl6ZQ==")].Value.Substring(8, 3), out L);
        }
        else
        {
            double.TryParse(ats[StringDecoder.cth("AWl6ZQ==")].Value.Substring(8, 4), out L);
        }
        double.TryParse(ats[StringDecoder.cth("Hw==")].Value, out weight);
        A = SectionCalculator.getSectionArea(D, E);
        I = SectionCalculator.TubeInertia(D, E);
        BA = System.Math.Sqrt(I / A);
        W = SectionCalculator.TubeSectionModulus(D, E);
        items[13].FitUnitText();
        items[14].FitUnitText();

        // This overwrites the raw substrings placed in rows 4–6 above with converted, formatted
        // values.
        RefreshValues();
    }

    /// <summary>
    /// Displaying unit.
    /// </summary>
    private void OnShowUnitChanged(bool a)
    {
        AppSettings.isShowUnit = a;
        // Visibility is applied to every row, including rows that have no unit.
        foreach (InputItem i in items) i.SetUnitVisible(a);
        new Toast("Mengban", false);
    }
    private void OnDecimalChanged(string yf)
    {
        // Text that is not an integer is ignored with no message.
        int i = 0;
        if (int.TryParse(yf, out i))
        {
            // Values outside 0–10 are rejected, and the popup is reset to the setting that is
            // still in force.
            if (i < 0 || i > 10)
            {
                new Toast("Decimal", true);
                string decimal_string = AppSettings.Decimal.ToString();

                popItems[1].setElement(decimal_string);

            }
            else
            {
                AppSettings.Decimal = i;
                RefreshValues();
                new Toast("Decimal", false);

            }
        }
    }
    private void OnSizeUnitChanged(int yj)
    {
        // The popup index is cast straight to the enum, so popup order must match LengthUnit's
        // order.
        AppSettings.sizeUnit = (LengthUnit)yj;
        RefreshValues();

        new Toast(StringDecoder.ctl("BI+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }
    /// <summary>
    /// Every stored value is passed with its source unit: mm for the three dimensions and cm for A,
    /// I, BA and W. UnitConversion then produces the currently selected display unit. Unit labels
    /// are rewritten afterwards, so the text and the numbers change together.
    /// </summary>
    private void RefreshValues()
    {
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(D, LengthUnit.mm), true);
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(E, LengthUnit.mm), true);
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(L, LengthUnit.mm), true);
        items[9].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(A, LengthUnit.cm), true);
        items[10].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(weight, MassUnit.kg), true);
        items[13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(I, LengthUnit.cm), true);
        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(I, LengthUnit.cm), true);
        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(BA, LengthUnit.cm), true);
        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(BA, LengthUnit.cm), true);
        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(W, LengthUnit.cm), true);
        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(W, LengthUnit.cm), true);

        items[4].SetUnitText(UnitConversion.SectionSizeUnitStr);
        items[5].SetUnitText(UnitConversion.SectionSizeUnitStr);
        items[6].SetUnitText(UnitConversion.SectionSizeUnitStr);
        items[9].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.cti("7rI="));
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cti("cjQ="));
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cti("cjQ="));
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cti("7rM="));
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.cti("7rM="));
        items[10].SetUnitText(UnitConversion.MassUnitStr);
    }
    /// <summary>
    /// Like the other unit handlers, this saves the choice globally first, so RefreshValues reads
    /// the new unit.
    /// </summary>
    private void OnAreaUnitChanged(int a)
    {
        AppSettings.areaUnit = (LengthUnit)a;
        RefreshValues();
        new Toast("RA", false);
    }
    private void OnPropertyUnitChanged(int a)
    {
        AppSettings.propertyUnit = (LengthUnit)a;
        RefreshValues();
        new Toast("I", false);
    }
    //显示输出提示
    public void ClearBottomText(string a)
    {
        // An empty string does nothing. Otherwise extraInfo is cleared, so the tip is shown only
        // once across scenes.
        if (a == "") return;
        new Toast("Tip", false);
        AppSettings.extraInfo = "";
        new Toast("Tip", false);
    }

    //---质量计量单位---//
    private void OnMassUnitChanged(int a)
    {
        // The cast relies on popup order matching MassUnit.
        AppSettings.massUnit = (MassUnit)a;
        RefreshValues();

        new Toast("质量计量单位已切换成功\n质量计量单位改变时将\n已选截面尺寸和质量带入记录本", false);
    }

    public void SaveFile(string a)
    {
        XmlDocument n = new XmlDocument();
        // The same file-time number is used in both the file name and the date attribute, which
        // ties the record to its file.
        string time = DateTime.Now.ToFileTime().ToString();
        // The file goes under persistentDataPath/n/. XmlDocument.Save throws if that folder does
        // not exist.
        string rl = Application.persistentDataPath + "/n/" + nodeId + StringDecoder.ctp("XA==") + time + StringDecoder.ctp("");
        XmlElement rm = n.CreateElement(StringDecoder.ctp("IWF2ZUZpbGU="));
        // The size attribute stores row 0, which ShowNode filled from the node's Index attribute.
        rm.SetAttribute("size", items[0].value);
        rm.SetAttribute("nodeID", nodeId);
        rm.SetAttribute("typeStr", typeName);
        rm.SetAttribute(StringDecoder.ctp("IXByaXRlU3Ry"), spriteName);
        rm.SetAttribute(StringDecoder.ctp("NmF0ZQ=="), time);
        rm.SetAttribute(StringDecoder.ctp("PG9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());

        n.AppendChild(rm);
        // A save with an identical time stamp would overwrite an existing file of the same name.
        n.Save(rl);
        new Toast("RMF", false);
    }

    /// <summary>
    /// This is the INodeSaver entry point and passes its argument to SaveFile.
    /// </summary>
    public void SaveToXmlFile(string yo)
    {
        SaveFile(yo);
    }

    /// <summary>
    /// This behaves the same as GoBack.
    /// </summary>
    public void OpenMainScene()
    {
        MainManager.nodeID = nodeId;
        SceneManager.LoadScene("MainMenu");
    }

    public void OnEnabledHandler()
    {
    }

    /// <summary>
    /// This repeats the UpdateResult animation.
    /// </summary>
    public void ReplayLabelAnimation()
    {
        string message = StringDecoder.ctg("");
        tipLabel.text = "";
        tipLabel.DOText(message, 1f);
    }

    /// <summary>
    /// This does the same as ClearInputs.
    /// </summary>
    public void RefreshLabel()
    {
        tipLabel.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    /// <summary>
    /// This does the same as ClearBottomText.
    /// </summary>
    public void ClearBottomTextOnSubmit(string yp)
    {
        if (yp == "") return;
        new Toast("Tip", false);
        AppSettings.extraInfo = "";
        new Toast("Tip", false);
    }

    /// <summary>
    /// These accessors read and write the same fields as typeStr and spriteStr.
    /// </summary>
    public string GetTypeName()
    {
        return typeName;
    }

    public void SetTypeName(string yf)
    {
        typeName = yf;
    }

    public string GetSpriteName()
    {
        return spriteName;
    }

    public void SetSpriteName(string yg)
    {
        spriteName = yg;
    }
}
