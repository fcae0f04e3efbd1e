using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using InterfaceClass;
using System;
using System.Text;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using Umeng;

public class GameManager34 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
{
    [SerializeField]
    InputItem[] items;

    [SerializeField]
    PopContainerItem[] popItems;

    [SerializeField]
    Text resultText; //显示结果的文本

    string nodeId; //节点

    string nodeType; //节点类型

    string spriteString;

    double A; //截面积

    double radiusX;

    double Wx;

    double radiusY;

    double Wy1;

    double Wy2;

    double Iy1;


    // 查询编译注册码
    int getCompilerInfo()
    {

        try
        {
            if (ObscuredPrefs.HasKey("SerialNumber"))
            {
                string myCompilerCode = AppSettings.registrationCode;
                if (myCompilerCode.Substring(2, 6) == (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString("SerialNumber", "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt("NumberOfBits", 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt("NumberOfBits", 0).ToString().Substring(ObscuredPrefs.GetInt("NumberOfBits", 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)))
                {
                    if (ImageAdapt.RegistrationValidator.cce("SerialNumber", myCompilerCode, ObscuredPrefs.GetString("DeviceCode", "")))
                        return 10;
                }
            }
          
        }
        catch (Exception e)
        {
        }
        return -10;


    }


    private XmlAttributeCollection attributrs
    {
        get
        {
            return node.Attributes;
        }
    }

    void Start()
    {


        Analytics.bpv("GameObject");


        nodeId = StringDecoder.cnn("FjQ=");
        Transform collectibles = GameObject.Find("应力应变强度计算").transform;
        resultText = collectibles.Find("txtResult").GetComponent<Text>();

        ClearPendingTarget(AppSettings.extraInfo);

        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cnn("fW1scy8=") + nodeId, this);
        LoadNode(GameManagerHelper.node);

        items[20].bvc("");

        items[27].bvh(selecte);

        items[28].bve(false);


        popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.cnn("fW1scy8=") + nodeId);

        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addListiner(showUnit);

        popItems[1].setElement(AppSettings.Decimal + "");

        popItems[1].addListiner(Decimal);

        popItems[2].setElement((int)AppSettings.sizeUnit);
        popItems[2].addListiner(sizeUnit);

        popItems[3].setElement((int)AppSettings.areaUnit);
        popItems[3].addListiner(areaUnit);

        popItems[4].setElement((int)AppSettings.propertyUnit);
        popItems[4].addListiner(PropertyUnit);

        popItems[5].setElement((int)AppSettings.massUnit);
        popItems[5].addListiner(massUnit);

    }

    //单位切换
    private void showUnit(bool flag)
    {
        AppSettings.isShowUnit = flag;
        foreach (InputItem obj in items)
        {
            obj.bvj(flag);
        }
        new Toast(GameManagerHelper.showUnitMsg, false);
    }

    //保存截面库属性
    public void SaveNode(string nodeName)
    {
        XmlDocument doc = new XmlDocument();
        string dataTime = System.DateTime.Now.ToFileTime().ToString();
       

        string nodeDir = Application.persistentDataPath + "/Saves/" + nodeId + StringDecoder.cny("ww==") + dataTime + ".xml";


        XmlElement ele = doc.CreateElement("NodeTemplate");
        ele.SetAttribute(StringDecoder.cny("q2lsZU5hbWU="), "(" + attributrs[StringDecoder.cny("hQ==")].Value + StringDecoder.cny("Lpc=") + attributrs[StringDecoder.cny("jw==")].Value);
        ele.SetAttribute("clsID", nodeId);
        ele.SetAttribute("clsName", nodeType);
        ele.SetAttribute(StringDecoder.cny("vnByaXRlU3Ry"), spriteString);
        ele.SetAttribute(StringDecoder.cny("qWF0ZQ=="), dataTime);
        ele.SetAttribute(StringDecoder.cny("o29kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        doc.AppendChild(ele);
        doc.Save(nodeDir);
        new Toast(StringDecoder.cny("Ba+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void SaveNodeToFile(string nodeName)
    {
        SaveNode(nodeName);
    }

    //数据加载完显示
    public void ClearPendingTarget(string message)
    {
        if (message == "")
            return;
        new Toast("提示信息\n当前输出截面参数来自", false);
        AppSettings.extraInfo = "";
    }

    public void ClearTarget(string message)
    {
        ClearPendingTarget(message);
    }

    private void sizeUnit(int index)
    {
        AppSettings.sizeUnit = (LengthUnit)index;
        updateUI();
        new Toast(StringDecoder.cnu("u4+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
    }

    private void areaUnit(int index)
    {
        AppSettings.areaUnit = (LengthUnit)index;
        updateUI();
        new Toast(GameManagerHelper.areaUnitMsg, false);
    }

    void LoadNode(XmlNode node)
    {
        XmlAttributeCollection n = node.Attributes;

        items[1].value = n[StringDecoder.coa("qQ==")].Value;
        items[2].value = n[StringDecoder.coa("ow==")].Value;
        items[3].value = n[StringDecoder.coa("oA==")].Value;
        items[4].value = n[StringDecoder.coa("tQ==")].Value;

        double a = double.Parse(n[StringDecoder.coa("rA==")].Value) / 0.785;
        A = UnitFormatter.bye(a, 3); //截面积

        double sdhb = double.Parse(n[StringDecoder.coa("qQ==")].Value);
        double d = double.Parse(n[StringDecoder.coa("iHg=")].Value);
        radiusX = SectionCalculator.bze(d, A);

        Wx = (20 * d) / sdhb;

        double b = double.Parse(n[StringDecoder.coa("iHk=")].Value);
        radiusY = SectionCalculator.bze(b, A);

        double hh = double.Parse(n[StringDecoder.coa("uTA=")].Value);
        double y1 = double.Parse(n[StringDecoder.coa("ow==")].Value);
        Wy1 = b / hh;
        Wy2 = b / ((y1 / 10) - hh);

        Iy1 = b + A * hh * hh;

        items[8].bvd();
        items[12].bvd();
        items[15].bvd();
        items[16].bvd();
        items[19].bvd();
        items[21].bvd();
        items[22].bvd();

        items[23].value = n[StringDecoder.coa("qg==")].Value;

        items[23].bvd();
        items[24].bvd();
        items[25].bvd();
        updateUI();
    }

    private void PropertyUnit(int selected)
    {
        AppSettings.propertyUnit = (LengthUnit)selected;
        updateUI();
        new Toast(GameManagerHelper.propertyUnitMsg, false);
    }

    //小数位切换
    private void Decimal(string input)
    {
        int Decimal = 0;
        if (int.TryParse(input, out Decimal))
        {
            if (Decimal >= 0 && Decimal <= 10)
            {
                AppSettings.Decimal = Decimal;
                updateUI();
                new Toast("小数点后保留" + AppSettings.Decimal + "位数字", false);
            }
            else
            {
                new Toast("只允许拥有0~10位小数", true);
                popItems[1].setElement(AppSettings.Decimal + "");
            }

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

    //质量单位切换
    private void massUnit(int selected)
    {
        AppSettings.massUnit = (MassUnit)selected;
        updateUI();
        new Toast(GameManagerHelper.massUnitMsg, false);

    }

    public string typeStr
    {
        get
        {
            return nodeType;
        }

        set
        {
            nodeType = value;
        }
    }

    private void updateUI()
    {

        items[1].value = UnitFormatter.byf(UnitConverter.cai(double.Parse(this.attributrs[StringDecoder.cob("6g==")].Value), LengthUnit.mm), true);
        items[2].value = UnitFormatter.byf(UnitConverter.cai(double.Parse(this.attributrs[StringDecoder.cob("4A==")].Value), LengthUnit.mm), true);
        items[3].value = UnitFormatter.byf(UnitConverter.cai(double.Parse(this.attributrs[StringDecoder.cob("4w==")].Value), LengthUnit.mm), true);
        items[4].value = UnitFormatter.byf(UnitConverter.cai(double.Parse(this.attributrs[StringDecoder.cob("9g==")].Value), LengthUnit.mm), true);

        for (int i = 1; i <= 4; i++)
        {
            items[i].bvk(UnitConverter.SectionSizeUnitStr);
        }

        items[6].value = UnitFormatter.byf(UnitConverter.cak(A, LengthUnit.cm), true);
        items[6].bvk(UnitConverter.SectionAreaUnitStr + StringDecoder.cob("QLI="));

        items[11].value = UnitFormatter.byf(UnitConverter.caj(double.Parse(this.attributrs[StringDecoder.cob("+jA=")].Value), LengthUnit.cm), true);
        items[11].bvk(UnitConverter.SectionPropertyUnitStr);


        items[12].value = UnitFormatter.byf(UnitConverter.can(double.Parse(this.attributrs[StringDecoder.cob("y3g=")].Value), LengthUnit.cm), true);
        items[12].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[13].value = UnitFormatter.byf(UnitConverter.caj(radiusX, LengthUnit.cm), true);
        items[13].bvk(UnitConverter.SectionPropertyUnitStr);

        items[14].value = UnitFormatter.byf(UnitConverter.cam(Wx, LengthUnit.cm), true);
        items[14].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("QLM="));

        items[15].value = UnitFormatter.byf(UnitConverter.can(double.Parse(this.attributrs[StringDecoder.cob("y3k=")].Value), LengthUnit.cm), true);
        items[15].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[16].value = UnitFormatter.byf(UnitConverter.caj(radiusY, LengthUnit.cm), true);
        items[16].bvk(UnitConverter.SectionPropertyUnitStr);

        items[17].value = UnitFormatter.byf(UnitConverter.cam(Wy1, LengthUnit.cm), true);
        items[17].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("QLM="));

        items[18].value = UnitFormatter.byf(UnitConverter.cam(Wy2, LengthUnit.cm), true);
        items[18].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("QLM="));

        items[19].value = UnitFormatter.byf(UnitConverter.can(Iy1, LengthUnit.cm), true);
        items[19].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[20].value = UnitFormatter.byf(UnitConverter.caj(double.Parse(this.attributrs[StringDecoder.cob("5zA=")].Value), LengthUnit.cm), true);
        items[20].bvk(UnitConverter.SectionPropertyUnitStr);

        items[21].value = UnitFormatter.byf(UnitConverter.can(double.Parse(this.attributrs[StringDecoder.cob("y3Q=")].Value), LengthUnit.cm), true);
        items[21].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[22].value = UnitFormatter.byf(UnitConverter.cao(double.Parse(this.attributrs[StringDecoder.cob("y3c=")].Value), LengthUnit.cm), true);
        items[22].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("3DY="));

        items[24].value = UnitFormatter.byf(UnitConverter.can(double.Parse(this.attributrs[StringDecoder.cob("1Xcx")].Value), LengthUnit.cm), true);
        items[24].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[25].value = UnitFormatter.byf(UnitConverter.can(double.Parse(this.attributrs[StringDecoder.cob("1Xcy")].Value), LengthUnit.cm), true);
        items[25].bvk(UnitConverter.SectionPropertyUnitStr + StringDecoder.cob("3DQ="));

        items[8].value = UnitFormatter.byf(UnitConverter.cbd(double.Parse(this.attributrs[StringDecoder.cob("7w==")].Value), MassUnit.kg), true);
        items[8].bvk(UnitConverter.MassUnitStr + StringDecoder.cob("rW0="));

    }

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

    public void ShowCalculation()
    {
        if (getCompilerInfo() != 10)
        {
            if (AppSettings.isSeniorAccount == true)
            {
                ConfirmDialog fortingBean = new ConfirmDialog(true);
                fortingBean.brk("系统提示", "此次操作免费。更多使用次数请核验激活码");
                fortingBean.brr();
                fortingBean.brs(() => MainManager.mainManager.OpenContactPage());
            }
            else
            {
                GameObject.Find(StringDecoder.cnr("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }

            return;

        }

        string result = "";
        double value = 0;
        double.TryParse(items[29].value, out value);
        int selected = items[27].selectedIndex;


        switch (selected)
        {
            case 0://拉杆
                result = ResultCalculator.cbh(value, double.Parse(this.attributrs[StringDecoder.cnr("HA==")].Value));
                break;

            case 1://压杆稳定
                int tensionInfo = items[28].selectedIndex + 1;
                if (tensionInfo == 1)
                { 
                result = SectionCalculator.bzg(tensionInfo, value, this.radiusX);
                }
                else
                {
                    result = SectionCalculator.bzg(tensionInfo, value, this.radiusY);
                }


                break;

            case 2://受弯构件强度
                int maxInfo = items[28].selectedIndex + 1;

                if (maxInfo == 1)
                {
                    result = SectionCalculator.bzi(maxInfo, double.Parse(this.attributrs[StringDecoder.cnr("OHg=")].Value), this.A, value);
                }
                else
                {
                    result = SectionCalculator.bzi(maxInfo, double.Parse(this.attributrs[StringDecoder.cnr("OHk=")].Value), this.A, value);
                }
                break;
        }

        resultText.text = "";
        resultText.DOText(result.ToString(), 1.0f, true);


    }

    public void DisplayResult()
    {
        ShowCalculation();
    }

    public string GetSectionType()
    {
        return nodeType;
    }

    public void SetSectionType(string ti)
    {
        nodeType = ti;
    }

    public string GetSpriteData()
    {
        return spriteString;
    }

    public void SetSpriteData(string tj)
    {
        spriteString = tj;
    }

    public void ReturnToMain()
    {
        MainManager.nodeID = nodeId;
        SceneManager.LoadScene("OtherScene/单元选择场景");
    }

    public void GoToMainScene()
    {
        ReturnToMain();
    }

    public void RefreshLabels()
    {
        items[29].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void RefreshLabelsInPanel()
    {
        RefreshLabels();
    }

    public void ResetState()
    {

    }

    public void ClearState()
    {

    }

     void selecte(int tk)
    {
        LabelPanel item = items[29] as LabelPanel;

        if (tk == 0)
        {
            items[28].bve(false);

            item.label1.text = StringDecoder.cnp("AZW/5bqm");

            item.titleLb.text = StringDecoder.cnp("pA==");

            item.label2.text = StringDecoder.cnp("hQ==");
        }
        else if (tk == 1)
        {
            items[28].bve(true);


            item.label1.text = "";

            item.titleLb.text = StringDecoder.cnp("pG8=");

            item.label2.text = StringDecoder.cnp("hQ==");
        }
        else
        {
            items[28].bve(true);

            item.label1.text = "";

            item.titleLb.text = StringDecoder.cnp("iw==");

            item.label2.text = StringDecoder.cnp("i20=");

        }


    }
}
