/*
 * Runs one calculation screen: Start builds the input rows and settings popups, then LoadNode
 * fills them from the XML node held in the static GameManagerHelper.node and derives A and
 * reducedValue. The unit and decimal handlers write the new choice to AppSettings and call
 * RefreshSectionValues, which re-reads the raw node attributes and redisplays them in the current
 * units. UpdateResult continues only when CheckRegistration returns 10; it then picks a calculator
 * from the force-type dropdown and animates the text into resultText. SaveFile writes an XML file
 * that holds only metadata. LoadNode must run before RefreshSectionValues or UpdateResult, because
 * both use A.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
/// <summary>
/// 矩形钢管混凝土构件
/// </summary>
public class GameManager74 : MonoBehaviour, 
    InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IResultView, InterfaceClass.INodeSaver, InterfaceClass.IDataView
{
    /// <summary>
    /// Rows built in Start from the layout asset and reached by fixed index: 0 is the id, 3–6
    /// sizes, 8 the area, 10 the mass, 13–19 section properties, 21 the force-type dropdown, 22 the
    /// axis dropdown and 23 the numeric input.
    /// </summary>
    InterfaceClass.InputItem[] items;
    /// <summary>
    /// Settings controls: 0 shows or hides units, 1 sets decimal places, and 2–5 set the size,
    /// area, property and mass units.
    /// </summary>
    InterfaceClass.PopContainerItem[] popItems;
    Text resultText;

    string typeName;
    string typeString;
    string spriteName;
    /// <summary>
    /// Set in LoadNode, shown in items[8], and used in UpdateResult as the divisor inside
    /// Math.Sqrt, so a zero A gives an infinite or NaN argument.
    /// </summary>
    double A;
    double reducedValue;

    public void UpdateResult()
    {
        // Any result other than 10 stops here: senior accounts get a dialog whose first button
        // opens the contact page, and other accounts reopen the purchase container on the object
        // found by its scene path.
        if (CheckRegistration() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.ConfirmDialog dialog = new InterfaceClass.ConfirmDialog(true);
                dialog.SetTitleAndContent( "文件过多", "测试版只允许保存十个文件。" );
                dialog.Show();
                dialog.SetButton1Action(new UnityEngine.Events.UnityAction(()=>{MainManager.mainManager.OpenContactPage();}));
            }
            else
            {
                GameObject.Find( "SceneFinalUI/BackButton/TestLabel" ).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
            return;
        }

        string supporting = "";
        double GGW = 0;
        // TryParse leaves GGW at 0 for empty or non-numeric input, so the calculation runs with
        // zero instead of throwing.
        double.TryParse(items[23].value, out GGW);

        // Option 0 describes mass, 1 slenderness and 2 critical stress; any other index leaves
        // supporting empty, so the result is cleared.
        int selectedIndex = items[21].selectedIndex;
        switch (selectedIndex)
        {
            case 0:
                {
                    supporting = SteelWeightCalculator.DescribeSteelPlateMass(GGW, double.Parse(nodeAttributes[ StringDecoder.dcd("aw==") ].Value));
                    break;
                }
            case 1:
                {
                    // The dropdown is zero-based but the calculators expect 1 or 2, so the first
                    // option maps to 1 and reads one attribute, while any other option reads the
                    // second.
                    int selectedIndex_2 = items[22].selectedIndex + 1;
                    if (selectedIndex_2 == 1)
                    {
                        double D = double.Parse(nodeAttributes[ StringDecoder.dcd("T3g=") ].Value);
                        // This passes the square root of the node value over A; for example, 400 /
                        // 16 gives 5.
                        supporting = SectionCalculator.Slenderness(selectedIndex_2, GGW, Math.Sqrt(D / A));
                    }
                    else
                    {
                        double ID = double.Parse(nodeAttributes[ StringDecoder.dcd("T3k=") ].Value);
                        supporting = SectionCalculator.Slenderness(selectedIndex_2, GGW, Math.Sqrt(ID / A));
                    }
                    break;
                }
            case 2:
                {
                    int selectedIndex_2 = items[22].selectedIndex + 1;
                    
                    if ( selectedIndex_2 == 1 )
                    {
                        supporting = SectionCalculator.EulerCriticalStress(selectedIndex_2, double.Parse(nodeAttributes[StringDecoder.dcd("T3g=")].Value), A, GGW);
                    }
                    else
                    {
                        supporting = SectionCalculator.EulerCriticalStress(selectedIndex_2, double.Parse(nodeAttributes[StringDecoder.dcd("T3k=")].Value), A, GGW);
                    }
                }
                break;
        }

        // DOText tweens from the current text, so clearing it first makes the new string type in
        // from empty over one second.
        resultText.text = "";
        resultText.DOText(supporting.ToString(), 1);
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

    void RefreshSectionValues()
    {
        // Values come from the node attributes rather than the displayed rows, so repeated unit
        // changes never compound conversions; each double.Parse throws if its attribute is missing
        // or not numeric.
        items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dcn("wQ==")].Value), LengthUnit.mm), true);
        items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dcn("6w==")].Value), LengthUnit.mm), true);
        items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dcn("yw==")].Value), LengthUnit.mm), true);
        items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.dcn("3Xc=")].Value), LengthUnit.mm), true);
        for (int i = 3; i <= 6; i++)
        {
            items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
        }

        // The area row uses the derived field A rather than an attribute, so it reflects
        // LoadNode's calculation.
        items[8].value = (AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(A, LengthUnit.cm), true));
        items[8].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.dcn("a7I="));
        items[13].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(double.Parse(nodeAttributes[ StringDecoder.dcn("0DE=") ].Value), LengthUnit.cm), true);
        items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        // This row shows the field reducedValue computed in LoadNode.
        items[14].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(reducedValue, LengthUnit.cm), true);
        items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr);
        items[15].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[ StringDecoder.dcn("4Hg=") ].Value), LengthUnit.cm), true);
        items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dcn("9zQ="));
        items[16].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[ StringDecoder.dcn("/jE=") ].Value), LengthUnit.cm), true);
        items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dcn("a7M="));
        items[17].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[ StringDecoder.dcn("/jI=") ].Value), LengthUnit.cm), true);
        items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dcn("a7M="));
        items[18].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(double.Parse(nodeAttributes[ StringDecoder.dcn("4Hk=") ].Value), LengthUnit.cm), true);
        items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dcn("9zQ="));
        items[19].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(double.Parse(nodeAttributes[ StringDecoder.dcn("/nk=") ].Value), LengthUnit.cm), true);
        items[19].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.dcn("a7M="));

        items[10].value = (AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.dcn("xA==")].Value), MassUnit.kg), true));
        items[10].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.dcn("hm0="));
    }

    private void OnForceTypeChanged(int a)
    {
        InterfaceClass.LabelPanel s = items[23] as InterfaceClass.LabelPanel;
        // Option 0 hides the axis dropdown, because the mass calculation takes no axis; option 1
        // and every higher option show it and relabel input row 23.
        if (a == 0)
        {
            items[22].SetVisible(false);
            s.label1.text = "";
            s.titleLb.text = StringDecoder.dcb("PA==");
            s.label2.text = StringDecoder.dcb("HQ==");
        }
        else if (a == 1)
        {
            items[22].SetVisible(true);
            s.label1.text = "";
            s.titleLb.text = StringDecoder.dcb("PG8=");
            s.label2.text = StringDecoder.dcb("HQ==");
        }
        else
        {
            items[22].SetVisible(true);
            s.label1.text = "";
            s.titleLb.text = StringDecoder.dcb("Ew==");
            s.label2.text = StringDecoder.dcb("E20=");
        }
    }

    XmlNode node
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

    XmlAttributeCollection nodeAttributes
    {
        get
        {
            // Reads through the shared static node on each access, so it follows whichever node is
            // current; a null node throws.
            return node.Attributes;
        }
    }

    //响应 UnitToggle
    void OnShowUnitChanged(bool a)
    {
        AppSettings.isShowUnit = a;
        foreach (var i in items)
        {
            i.SetUnitVisible(a);
        }
        new InterfaceClass.Toast("显示单位已经改变，立即生效。", false);
    }

    //响应 Decimal
    void OnDecimalChanged(string a)
    {
        int value = 0;
        // Non-numeric text is ignored and the popup keeps what was typed; a number outside 0–10
        // inclusive, such as 11, is rejected and the popup is reset to the stored value.
        if (int.TryParse(a, out value))
        {
            if (value >= 0 && value <= 10)
            {
                AppSettings.Decimal = value;
                RefreshSectionValues();
                new InterfaceClass.Toast("保留小数位当前有效，改为：" + AppSettings.Decimal, false);
            }
            else
            {
                new InterfaceClass.Toast("请输入0~10", true);
                popItems[1].setElement("" + AppSettings.Decimal);
            }
        }
    }

    public void ShowPendingMessage(string a)
    {
        // An empty string means nothing is pending; otherwise a toast is shown and extraInfo is
        // cleared, so the message appears only once.
        if (a == "")
        {
            return;
        }
        new InterfaceClass.Toast("您有一份新的参考文件", false);
        AppSettings.extraInfo = "";
    }

    //响应 SizeUnit
    void OnSizeUnitChanged(int a)
    {
        // The dropdown index is cast straight to the enum, so the option order must match the
        // LengthUnit order.
        AppSettings.sizeUnit = (LengthUnit)a;
        RefreshSectionValues();
        new InterfaceClass.Toast(StringDecoder.dcg("oY+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    //响应 AreaUnit
    void OnAreaUnitChanged(int a)
    {
        AppSettings.areaUnit = (LengthUnit)a;
        RefreshSectionValues();
        new InterfaceClass.Toast("截面面积单位已经改变", false);
    }

    //响应 PropertyUnit
    void OnPropertyUnitChanged(int a)
    {
        AppSettings.propertyUnit = (LengthUnit)a;
        RefreshSectionValues();
        new InterfaceClass.Toast("截面性质单位已经改变", false);
    }

    //响应 MassUnit
    void OnMassUnitChanged(int a)
    {
        AppSettings.massUnit = (MassUnit)a;
        RefreshSectionValues();
        new InterfaceClass.Toast("截面质量单位已经改变", false);
    }

    public void ClearInputs()
    {
        // Fades and clears input row 23 and the result label.
        items[23].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    void Start()
    {
        // Records an analytics event and sets the type name used for the layout paths, the save
        // file name and GoBack.
        Umeng.Analytics.Event( "RectangleConcreteFilledInSteelColumn");
        typeName = "RectangleConcreteFilledInSteelColumn";
        Transform tf = GameObject.Find("Canvas/Details").transform;
        resultText = tf.Find("Result").GetComponent<Text>();

        ShowPendingMessage(AppSettings.extraInfo);

        // The rows must exist before LoadNode writes into them; the dropdown listener is added
        // afterwards, and row 22 starts hidden to match the option 0 state.
        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout( "Tittle/Result/SectionForceInput/" + typeName, this );

        LoadNode(GameManagerHelper.node);

        items[ 21 ].AddDropdownListener( OnForceTypeChanged );
        items[ 22 ].SetVisible( false );

        // Each popup control is seeded from AppSettings and then wired to its handler.
        popItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset( "Tittle/Result/PopManager/" + typeName );
        popItems[ 0 ].setElement( AppSettings.isShowUnit );
        popItems[ 0 ].addEventListener( OnShowUnitChanged );

        popItems[ 1 ].setElement( AppSettings.Decimal + "" );
        popItems[ 1 ].addEventListener( OnDecimalChanged );

        popItems[ 2 ].setElement( (int) AppSettings.sizeUnit );
        popItems[ 2 ].addEventListener( OnSizeUnitChanged );

        popItems[ 3 ].setElement( (int)AppSettings.areaUnit );
        popItems[ 3 ].addEventListener( OnAreaUnitChanged );

        popItems[ 4 ].setElement( (int)AppSettings.propertyUnit );
        popItems[ 4 ].addEventListener( OnPropertyUnitChanged );

        popItems[ 5 ].setElement( (int)AppSettings.massUnit );
        popItems[ 5 ].addEventListener( OnMassUnitChanged );
    }

    void LoadNode( System.Xml.XmlNode dataNode )
    {
        var attributes = dataNode.Attributes;
        // Rows 3–6 first take the raw attribute strings; RefreshSectionValues at the end
        // overwrites them with converted values.
        items[0].value = attributes[ "cHJpb3JObw==" ].Value;
        items[3].value = attributes[ StringDecoder.dcm("rg==") ].Value;
        items[4].value = attributes[ StringDecoder.dcm("hA==") ].Value;
        items[5].value = attributes[ StringDecoder.dcm("pA==") ].Value;
        items[6].value = attributes[ StringDecoder.dcm("snc=") ].Value;

        //面积A
        var areaValue = double.Parse( attributes[ StringDecoder.dcm("qw==") ].Value );
        // For example, a stored value of 7.83333 divided by 0.783333 gives 10, rounded to three
        // decimals.
        A = AngleFormatter.Round( areaValue / 0.783333, 3 );

        var sizeValue = double.Parse( attributes[ StringDecoder.dcm("rg==") ].Value );

        var coreValue = double.Parse( attributes[ StringDecoder.dcm("vzE=") ].Value );

        // For example, a size of 200 and a second value of 5 give 200 / 10 − 5 = 15.
        reducedValue = sizeValue / 10 - coreValue;

        // Fits the unit labels of these rows before RefreshSectionValues sets their texts.
        items[10].FitUnitText();
        items[15].FitUnitText();
        items[18].FitUnitText();

        RefreshSectionValues();
    }

    public void SaveFile( string fileName )
    {
        XmlDocument document = new XmlDocument();
        // ToFileTime gives a tick count that changes with each save, so successive saves get
        // separate file names under persistentDataPath.
        string time = System.DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + "/" + typeName + StringDecoder.dck("DQ==") + time + ".xml";
        // The root element holds the id from items[0], the type name, typeString, spriteName, the
        // save time and NodeIndex; no input values are written.
        XmlElement element = document.CreateElement( StringDecoder.dck("cGF2ZUZpbGU=") );
        element.SetAttribute( "id", "" + items[ 0 ].value );
        element.SetAttribute( StringDecoder.dck("d3lwZQ=="), typeName );
        element.SetAttribute( StringDecoder.dck("d3lwZVN0cg=="), typeString );
        element.SetAttribute( StringDecoder.dck("cHByaXRlU3Ry"), spriteName );
        element.SetAttribute( StringDecoder.dck("Z2F0ZQ=="), time );
        element.SetAttribute( StringDecoder.dck("bW9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString() );
        document.AppendChild( element );
        document.Save( path );
        new InterfaceClass.Toast( StringDecoder.dck("y6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false );
    }

    public void GoBack()
    {
        // Stores the type name in MainManager.nodeID before the scene "Activity1" loads.
        MainManager.nodeID = typeName;
        SceneManager.LoadScene( "Activity1" );
    }

    public void InitOutput()
    {

    }

    int CheckRegistration()
    {
        // Returns 10 only when a "uid" key exists, a six-character slice of the registration code
        // matches a string built from device-id, uid and timestamp characters, and the validator
        // accepts; any exception, such as a string too short to slice, is swallowed and gives -10.
        try
        {
            if ( ObscuredPrefs.HasKey( "uid" ) )
            {
                string registrationCode = AppSettings.registrationCode;

                string number = registrationCode.Substring(2, 6);
                string number2 = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("uid")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("timeStampUid").ToString().Substring(0, 1) + ObscuredPrefs.GetInt("timeStampUid").ToString()[ObscuredPrefs.GetInt("timeStampUid").ToString().Length - 1] + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (number == number2)
                {
                    if (ImageAdapt.RegistrationValidator.cce(ObscuredPrefs.GetString("uid"), registrationCode, ObscuredPrefs.GetString("rsa_p"))) return 10;
                }
            }
        }
        catch (Exception)
        {

        }
        return -10; 
    }
}
