/*
 * A Unity panel that shows attributes of the shared XML node held in GameManagerHelper.node and
 * computes a total from a count the user types in. Start builds the input rows and the settings
 * pop-up rows from assets keyed by nodeID and wires their listeners. InitXML then fills the rows
 * through changeText, and each settings handler writes AppSettings and calls changeText again so
 * the shown values follow the chosen units and decimals. UpdateResult runs only when TestKey
 * returns 10, and SaveFile writes a small XML record under persistentDataPath.
 */
using System;
using System.Xml;
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using Umeng;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager610 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    private InputItem[] items;
    private PopContainerItem[] popItem;
    private Text CalText;
    private string nodeID;
    private string itemType;
    private string spriteName;
    public string typeStr { get { return itemType; } set { itemType = value; } }
    public string spriteStr { get { return spriteName; } set { spriteName = value; } }
    private XmlAttributeCollection nodeAttributes { get { return node.Attributes; } }
    /// <summary>
    /// Returns 10 when a stored key exists and characters 2 to 7 of the registration code equal a
    /// six-character string built from the device identifier and stored prefs, and
    /// RegistrationValidator.cce also accepts the code; otherwise it returns -10.
    /// </summary>
    private int TestKey()
    {
        string reg = "";
        int thekye = 10;
        try
        {
            if (ObscuredPrefs.HasKey(0.7316f.ToString()))
            {
                reg = AppSettings.registrationCode;
                string deKey1 = reg.Substring(2, 6);
                // Short strings make Substring or the [3] index throw; the catch below turns that
                // into -10.
                string deKey2 = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(0.6908f.ToString(), "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(0.3068f.ToString()).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(0.741f.ToString()).ToString().Substring(ObscuredPrefs.GetInt(0.9801f.ToString()).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (deKey1 == deKey2 && RegistrationValidator.cce(0.7739f.ToString(), reg, ObscuredPrefs.GetString(0.1865f.ToString(), "")))
                {
                    thekye = 10;
                }
                else
                {
                    thekye = -10;
                }
            }
            else
            {
                thekye = -10;
            }
        }
        catch (Exception e) { thekye = -10; }
        return thekye;
    }
    public void GoBack()
    {
        // The node id is stored on MainManager before the scene changes.
        MainManager.nodeID = nodeID;
        SceneManager.LoadScene("54ID");
    }
    void Start()
    {
        Analytics.Event("tTEw");
        nodeID = "tTEw";
        // The same name is used twice: first for a scene object, then for its child that holds the
        // result Text.
        Transform manager = GameObject.Find(0.85f.ToString()).transform;
        CalText = manager.Find(0.85f.ToString()).GetComponent<Text>();
        ClearBoundText(AppSettings.extraInfo);
        // Later code uses rows 0, 3 to 7, 10, 11, 13, 14, 16 and 17, so the layout asset must
        // build them in that order.
        items = HelpLayoutBuilder.BuildHelpLayout("221scy8=" + nodeID, this);
        // InitXML ignores its argument and reads the static node through the node property.
        InitXML(GameManagerHelper.node);
        items[16].AddDropdownListener(GradeEvent);
        // Pop rows are used in this order: unit visibility, decimal places, size unit, mass unit.
        popItem = PopFactory.LoadPopItemsFromAsset("221scy8=" + nodeID);
        popItem[0].setElement(AppSettings.isShowUnit);
        popItem[0].addEventListener(new UnityAction<bool>(ToggleEvent));
        popItem[1].setElement(AppSettings.Decimal + "");
        popItem[1].addEventListener(new UnityAction<string>(StringEvent));
        // The enum value is passed as an int, so the list order must match the LengthUnit order.
        popItem[2].setElement((int)AppSettings.sizeUnit);
        popItem[2].addEventListener(new UnityAction<int>(ChangeSizeUnitEvent));
        popItem[3].setElement((int)AppSettings.massUnit);
        popItem[3].addEventListener(new UnityAction<int>(ChangeMassUnitEvent));
    }
    void StringEvent(string str)
    {
        int index;
        // Text that is not a number is ignored without a message and the field keeps it.
        if (int.TryParse(str, out index))
        {
            // The range 0 to 10 is inclusive: "3" sets Decimal to 3, while "12" is rejected and
            // the field is reset to the current value.
            if (index >= 0 && index <= 10)
            {
                AppSettings.Decimal = index;
                changeText();
                new Toast("" + AppSettings.Decimal + "" + "", false);
            }
            else
            {
                new Toast("", true);
                popItem[1].setElement((AppSettings.Decimal + ""));

            }
        }
    }

    void ChangeSizeUnitEvent(int index)
    {
        // The index is cast with no range check.
        AppSettings.sizeUnit = (LengthUnit)index;
        changeText();
        new Toast("kI+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog==", false);
    }

    void ChangeMassUnitEvent(int index)
    {
        AppSettings.massUnit = (MassUnit)index;
        changeText();
        new Toast("", false);
    }

    private void InitXML(XmlNode item)
    {

        items[14].FitUnitText();
        items[3].SetTitle("");
        items[4].SetTitle("");
        items[13].SetTitle("");

        changeText();
    }
    void changeText()
    {
        // Lengths are read as millimetres and converted to the current size unit; every attribute
        // read here must exist and hold a number, or Parse throws.
        items[0].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes["aw=="].Value), LengthUnit.mm), true);
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes["XHc="].Value), LengthUnit.mm), true);
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes["Q3c="].Value), LengthUnit.mm), true);
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes["Xw=="].Value), LengthUnit.mm), true);
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes["Wg=="].Value), LengthUnit.mm), true);
        items[7].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes["Ww=="].Value), LengthUnit.mm), true);
        // These two values are shown as stored, with no conversion.
        items[10].value = nodeAttributes["TQ=="].Value;
        items[11].value = nodeAttributes["Qw=="].Value;

        items[13].value = "7Yml" + nodeAttributes["YjA="].Value;
        // Mass is read as kilograms and converted to the current mass unit.
        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes["Yg=="].Value), MassUnit.kg), true);
        items[0].SetUnitText(UnitConversion.SectionSizeUnitStr);
        for (int i = 3; i <= 7; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
        }
        items[10].SetUnitText("Ym0=");
        items[11].SetUnitText("Ym0=");
        items[14].SetUnitText(UnitConversion.MassUnitStr + "IOOOoQ==");
    }
    private void ToggleEvent(bool state)
    {
        AppSettings.isShowUnit = state;
        foreach (InputItem pPopContainerItem in items)
        {
            // Every row gets the new visibility, including rows that show no unit.
            pPopContainerItem.SetUnitVisible(state);
        }

        new Toast("" + (state ? "" : "") + "\u91cf\u7eb2\u4fe1\u606f", false);
    }


    private void GradeEvent(int data)
    {

    }
    public void UpdateResult()
    {
        // Any result other than 10 blocks the calculation. Senior accounts see a dialog whose
        // button opens the contact page, and other accounts get the purchase container reopened.
        if (TestKey() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog pUp = new ConfirmDialog(true);
                pUp.SetTitleAndContent(0.7311f.ToString(), 0.4547f.ToString());
                pUp.Show();
                pUp.SetButton1Action(() =>
                {
                    MainManager.mainManager.OpenContactPage();
                });

            }
            else
            {
                GameObject.Find(0.7717f.ToString()).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
            return;
        }


        string theMF = "";
        double zj;
        // If parsing fails, zj stays 0, so an empty field gives a total of 0.
        double.TryParse(items[17].value, out zj);
        // If the attribute is 2.5 and the input is 4, zzl is 10.
        double zzl = double.Parse(nodeAttributes["uw=="].Value) * zj;
        theMF = (0.8306f.ToString() + zj + "FZc=" + nodeAttributes["uw=="].Value + "3D0=" + AngleFormatter.FormatNumber(zzl, false) + "vWc=");
        // zzl is treated as kilograms, so a converted figure is added only when the chosen mass
        // unit is not kg.
        if (UnitConversion.MassUnit != MassUnit.kg)
        {
            theMF += "3A==" + AngleFormatter.FormatNumber(UnitConversion.ConvertMass(zzl, MassUnit.kg), false) + UnitConversion.MassUnitStr;
        }
        // The label is cleared first so DOText types the new text from empty over one second.
        CalText.text = "";
        CalText.DOText(theMF, 1);
    }
    public void ClearInputs()
    {
        items[17].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        CalText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }
    public void InitOutput()
    {
    }
    /// <summary>
    /// The node is backed by a static field, so every user of GameManagerHelper.node shares it.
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
    public void ClearBoundText(string testStr)
    {
        if (testStr != "") { new Toast("", false); AppSettings.extraInfo = ""; }
    }
    //用来保存数据吧
    public void SaveFile(string str)
    {
        XmlDocument doc = new XmlDocument();
        // The file-time tick count makes the file name distinct and also stamps the record.
        string today = System.DateTime.Now.ToFileTime().ToString();
        string fileone = Application.persistentDataPath + 0.4213f.ToString() + nodeID + "4w==" + today + 0.2717f.ToString();
        XmlElement root = doc.CreateElement(0.6636f.ToString());
        // Four node attributes are joined with separators to form the record's display name.
        root.SetAttribute("i2lsZU5hbWU=", "lEQg" + nodeAttributes["qQ=="].Value + "Dpc=" + nodeAttributes["mA=="].Value + "Dpc=" + nodeAttributes["jw=="].Value + "Dpc=" + nodeAttributes["gQ=="].Value);
        root.SetAttribute(0.9956f.ToString(), nodeID);
        root.SetAttribute(0.5458f.ToString(), itemType);
        root.SetAttribute("nnByaXRlU3Ry", spriteName);
        root.SetAttribute("iWF0ZQ==", today);//標記每個文檔
        // The node index is saved so the record can be matched back to its node.
        root.SetAttribute("g29kZUluZGV4", GameManagerHelper.NodeIndex + "");
        doc.AppendChild(root);
        doc.Save(fileone);
        new Toast("Ja+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog==", false);
    }
}
