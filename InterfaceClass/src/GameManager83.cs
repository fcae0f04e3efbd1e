/*
 * Drives one calculator page for H-sections. Start builds the input items and unit pop-ups from
 * layout assets, can restore a saved input file, and wires the toggles and dropdown that choose
 * which fields are visible. UpdateResult reads either the five-field equal-flange inputs or the
 * seven-field unequal-flange inputs into an HSectionProperties, sets its material, runs its
 * calculation and animates the short result into the output Text. ToggleResultView switches
 * between input mode and full-result mode and recalculates on both switches, while SaveData and
 * LoadData write and read every item, by position, as XML children.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Algorithm;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Umeng;
using InterfaceClass;
using ImageAdapt;
using CodeStage.AntiCheat.Storage;

public class GameManager83 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost
{
    /// <summary>
    /// Layout items by position: 0 holds the two section toggles, 1 the equal-flange fields, 2 the
    /// unequal-flange fields, Length-2 the material dropdown and Length-1 the user density field.
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Pop-up settings by position: 0 sets decimal places, and 1 to 4 each write one unit setting
    /// in AppSettings.
    /// </summary>
    private PopContainerItem[] popItems;

    /// <summary>
    /// Short result text, animated by UpdateResult; the local string of the same name inside
    /// UpdateResult hides this field.
    /// </summary>
    private Text output;
    /// <summary>
    /// Page suffix used in layout asset names, saved file names, the analytics event and
    /// MainManager.nodeID.
    /// </summary>
    private string pageName;

    private Toggle toggle1;
    private Toggle toggle2;
    /// <summary>
    /// sp and spriteName are only stored here and written as attributes of each saved file's root
    /// element.
    /// </summary>
    private string sp;
    private string spriteName;

    private ViewMode _mode;
    /// <summary>
    /// Last section built by UpdateResult; it stays null until a calculation has gone past the
    /// permission check.
    /// </summary>
    BasicClass basic;

    /// <summary>
    /// Each unit handler casts the pop-up index straight to the enum, so pop-up order must match
    /// enum order.
    /// </summary>
    private void ChangeAreaUnit(int a)
    {
        AppSettings.areaUnit = (LengthUnit)a;
        new Toast(StringDecoder.dje(""), false);
    }
    private void SetSuctionHeadUnit(int TheValue)
    {
        // Writes propertyUnit, not a unit named after the method.
        AppSettings.propertyUnit = (LengthUnit)TheValue;
        new Toast(StringDecoder.djf(""), false);
    }

    private void ChangeMassUnit(int a)
    {
        AppSettings.massUnit = (MassUnit)a;
        new Toast(StringDecoder.djg(""), false);
    }

    private void SetRunningLifeUnit(int a)
    {
        // Writes sAreaUnit.
        AppSettings.sAreaUnit = (LengthUnit)a;
        new Toast(StringDecoder.djh(""), false);
    }

    public void UpdateResult()
	{
        // Calculation only goes ahead when IsPermitted returns false; on true, senior accounts get
        // a contact dialog and other users get the purchase container.
        if (IsPermitted())
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog out_of_limit = new ConfirmDialog(true);
                out_of_limit.SetTitleAndContent(StringDecoder.dja(""), StringDecoder.dja(""));
                out_of_limit.Show();
                out_of_limit.SetButton1Action(() => {
                    MainManager.mainManager.OpenContactPage();
                });
                return;
            }
            GameObject.Find(StringDecoder.dja("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            return;
        }

        // Collects the animated text; this.output below is the Text field.
        string output="";
        bool ok = true;
        // toggle1 selects the equal-flange layout: one width and one flange thickness serve both
        // flanges.
        if (toggle1.isOn)
        {
            // Field order in items[1] is width, height, web thickness, flange thickness, radius;
            // tw is index 2 and t is index 3.
            InputFieldItem a = items[1] as InputFieldItem;
            double B1;
            if (!(Double.TryParse(a.GetInputDisplayText(0), out B1)))
            {
                B1 = 0;
                ok = false;
            }
            double h1;
            if (!(Double.TryParse(a.GetInputDisplayText(1), out h1)))
            {
                h1 = 0;
                ok = false;
            }
            double tw;
            if (!(Double.TryParse(a.GetInputDisplayText(2), out tw)))
            {
                tw = 0;
                ok = false;
            }
            double t;
            if (!(Double.TryParse(a.GetInputDisplayText(3), out t)))
            {
                t = 0;
                ok = false;
            }
            double r;
            // Root radius is optional: a bad entry becomes 0 without clearing ok.
            if (!Double.TryParse(a.GetInputDisplayText(4), out r)) r = 0;

            basic = new HSectionProperties();
            HSectionProperties basic1 = basic as HSectionProperties;
            basic1.FlangeWidthTop = B1;
            basic1.FlangeWidthBottom = B1;
            basic1.SectionHeight = h1;
            basic1.TopFlangeThickness = t;
            basic1.BottomFlangeThickness = t;
            basic1.WebThickness = tw;
            basic1.RootRadius = r;
            // The dropdown index maps to the material; any index outside 0 to 5 leaves Material
            // unset.
            switch (items[items.Length-2].selectedIndex)
            {
                case 0:
                    basic1.Material = MaterialType.Steel;
                    break;
                case 1:
                    basic1.Material = MaterialType.StainlessSteel;
                    break;
                case 2:
                    basic1.Material = MaterialType.Aluminium;
                    break;
                case 3:
                    basic1.Material = MaterialType.Copper;
                    break;
                case 4:
                    basic1.Material = MaterialType.Zinc;
                    break;
                case 5:
                    basic1.Material = MaterialType.UserDefine;
                    // Only the user-defined material reads a density, parsed straight into the
                    // field.
                    if (!Double.TryParse(items[items.Length - 1].value, out basic1.Density))
                    {
                        basic1.Density = 0;
                        ok = false;
                    }
                    break;
            }
        }
        else
        {
            InputFieldItem a;
            // Field order in items[2] is top width, bottom width, height, web thickness, top
            // flange, bottom flange, radius.
            a = items[2] as InputFieldItem;
            double B1;
            if (!Double.TryParse(a.GetInputDisplayText(0), out B1))
            {
                B1 = 0;
                ok = false;
            }
            double B2;
            if (!Double.TryParse(a.GetInputDisplayText(1), out B2))
            {
                B2 = 0;
                ok = false;
            }
            double h;
            if (!Double.TryParse(a.GetInputDisplayText(2), out h))
            {
                h = 0;
                ok = false;
            }
            double tw;
            if (!Double.TryParse(a.GetInputDisplayText(3), out tw))
            {
                tw = 0;
                ok = false;
            }
            double t1;
            if (!Double.TryParse(a.GetInputDisplayText(4), out t1))
            {
                t1 = 0;
                ok = false;
            }
            double t2;
            if (!Double.TryParse(a.GetInputDisplayText(5), out t2))
            {
                t2 = 0;
                ok = false;
            }
            double r;
            if (!Double.TryParse(a.GetInputDisplayText(6), out r)) r = 0;

            basic = new HSectionProperties();
            HSectionProperties basic1 = basic as HSectionProperties;
            basic1.FlangeWidthTop = B1;
            basic1.FlangeWidthBottom = B2;
            basic1.SectionHeight = h;
            basic1.TopFlangeThickness = t1;
            basic1.BottomFlangeThickness = t2;
            basic1.WebThickness = tw;
            basic1.RootRadius = r;
            switch (items[items.Length - 2].selectedIndex)
            {
                case 0:
                    basic1.Material = MaterialType.Steel;
                    break;
                case 1:
                    basic1.Material = MaterialType.StainlessSteel;
                    break;
                case 2:
                    basic1.Material = MaterialType.Aluminium;
                    break;
                case 3:
                    basic1.Material = MaterialType.Copper;
                    break;
                case 4:
                    basic1.Material = MaterialType.Zinc;
                    break;
                case 5:
                    basic1.Material = MaterialType.UserDefine;
                    if (!Double.TryParse(items[items.Length - 1].value, out basic1.Density))
                    {
                        basic1.Density = 0;
                        ok = false;
                    }
                    break;
            }
        }
        
        // Bad input only raises a toast; the calculation still runs with the failed fields at 0.
        if (!ok)
        {
            new Toast(StringDecoder.dja(""), false);
        }
        basic.calculation();
        output = CommonUtils.JoinWithDelimiter(basic.simpleResultOutput());
        // Clearing first makes the DOText tween type the new result in over one second from an
        // empty label.
        this.output.text = "";
        this.output.DOText(output, 1, false, ScrambleMode.None);
    }

    public void Recalculate()
    {
        // Both result views and any outside caller go through UpdateResult, including its
        // permission check.
        UpdateResult();
    }
    
    
    //========================= 以下是固定格式 ==========================

    void Start () {
        //pageName：专用后缀，用于区分Xml的名字
        pageName = StringDecoder.diw("");
		//统计软件跳转
		Umeng.Analytics.Event(pageName);
        Transform father = GameObject.Find(StringDecoder.diw("")).transform;
        output = father.Find(StringDecoder.diw("")).GetComponent<Text>();

		// Order matters here: the dropdown listener and the hidden density field must be set
		// before LoadData, which calls geometryEleChange on the restored index.
		items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.diw("") + pageName, this);
        items[items.Length - 2].AddDropdownListener(geometryEleChange);
        items[items.Length - 1].FitUnitText();
        items[items.Length - 1].SetVisible(false);

        ToggleItem tempItem1 = items[0] as ToggleItem;
        toggle1 = tempItem1.toggles[0];
        toggle2 = tempItem1.toggles[1];
        // The page opens in the equal-flange layout, so the unequal-flange fields start hidden.
        items[2].SetVisible(false);
        toggle1.onValueChanged.AddListener(changeToggle);
        toggle2.onValueChanged.AddListener(changeToggle);
        // An empty extraInfo makes LoadData return at once and keeps the default inputs.
        LoadData(AppSettings.extraInfo);

		popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.diw("") + pageName);
        // Each pop-up is shown with the current AppSettings value before its listener is attached.
        popItems[0].setElement(AppSettings.Decimal + "");
        popItems[0].addEventListener(changeAngle);

        popItems[1].setElement((int)(AppSettings.areaUnit));
        popItems[1].addEventListener(ChangeAreaUnit);

        popItems[2].setElement((int)(AppSettings.propertyUnit));
        popItems[2].addEventListener(SetSuctionHeadUnit);

        popItems[3].setElement((int)(AppSettings.massUnit));
        popItems[3].addEventListener(ChangeMassUnit);

        popItems[4].setElement((int)(AppSettings.sAreaUnit));
        popItems[4].addEventListener(SetRunningLifeUnit);
    }

    //监听Drop组件，选项改变只各个实例不一样，可以刷新输入窗口，在此改变输入框状态
    void geometryEleChange(int a)
    {
        // Index 5 is the user-defined material, the only case that needs the density field.
        if (a == 5)
            items[items.Length - 1].SetVisible(true);
        else
            items[items.Length - 1].SetVisible(false);
    }

    //切换截面形式，显示对应的输入框和帮助图
    void changeToggle(bool a)
    {
        // Handles both toggles; only toggle1.isOn is read, so the state after the change decides
        // the layout and help image.
        if (toggle1.isOn)
        {
            items[1].SetVisible(true);
            items[2].SetVisible(false);
            HelpImageCtrl.helpImageCtrl.SetHelpImageByName(StringDecoder.djc("qjMx"));
            return;
        }
        items[2].SetVisible(true);
        items[1].SetVisible(false);
        HelpImageCtrl.helpImageCtrl.SetHelpImageByName(StringDecoder.djc("qjMy"));
    }

    //监听小数位数输入框，确保只能输入0到10之间的数，如果正确，同步设置
    void changeAngle(string k)
    {
        // Text that does not parse as an integer is ignored without a toast. In range, for example
        // 4, it becomes AppSettings.Decimal; 12 is rejected and the pop-up is reset to the stored
        // value.
        int value = 0;
        if (Int32.TryParse(k, out value))
        {
            if (!(value >= 0 && value <= 10))
            {
                new Toast(StringDecoder.djd(""), true);
                popItems[0].setElement(AppSettings.Decimal + "");
            }
            else
            {
                AppSettings.Decimal = value;
                new Toast(StringDecoder.djd(""), false);
            }
        }
    }

    //主界面跳转方法，被点击
    public void HandleBack()
    {
        // From input mode, leaves the page and records pageName in nodeID; from result mode, only
        // returns to the inputs.
        if (Mode == ViewMode.InputData)
        {
            MainManager.nodeID = pageName;
            SceneManager.LoadScene(StringDecoder.dix(""));
        }
        else
        {
            ToggleResultView();
        }
    }
    //后退切换页面
    public void GoBack()
    {
        HandleBack();
    }
    //初始化目前看到的图
    public void ApplyTextLayout()
	{
        Transform father = GameObject.Find(StringDecoder.diy("")).transform;
        // Caps the best-fit text size at 50 and resets line spacing before the background sprite
        // is swapped.
        output.resizeTextMaxSize = 50;
        output.lineSpacing = 1f;

        GameObject.Find(StringDecoder.diy("")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.diy(""));
    }

    public void InitOutput()
    {
        ApplyTextLayout();
    }

    //是否允许计算判断，计算按钮
    private bool IsPermitted()
    {
        // Returns true by default, which blocks calculation in UpdateResult. It returns false only
        // when the stored key exists, the six characters of the registration code from index 2
        // match the string built below, and RegistrationValidator.cce accepts the code.
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.diz("")))
            {
                string rc = AppSettings.registrationCode;
                // The built string is six characters: the lower-case device id at 8, the fourth
                // character of a stored string, the upper-case device id at 3, the first digit of
                // one stored int, the last digit of another, and the lower-case device id at 0.
                if (rc.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)
                    + ObscuredPrefs.GetString(StringDecoder.diz(""),"")[3]+ SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)
                    + ObscuredPrefs.GetInt(StringDecoder.diz(""),0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(
                        StringDecoder.diz("BW9udGg=")
					,0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.diz("BW9udGg="),0).ToString().Length - 1, 1)
                    + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1))
                {
                    if (RegistrationValidator.cce(StringDecoder.diz(""), rc, ObscuredPrefs.GetString(StringDecoder.diz(""),"")))
                        return false;
                }
            }
        }
        catch (Exception)
        {
        }
        // Any exception, such as a registration code shorter than eight characters, skips to here
        // and returns true.
        return true;
    }

    //存储输入数据为Xml文件
    public void SaveData(string s)
    {
        XmlDocument doc = new XmlDocument();
        // ToFileTime gives the current time in 100-nanosecond Windows file-time units, which makes
        // the file name unique per save.
        string dateTicks = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecoder.dji("") + pageName +
            StringDecoder.dji("jQ==") + dateTicks +
			StringDecoder.dji("");

		XmlElement Root = doc.CreateElement(StringDecoder.dji("8GF2ZUZpbGU="));
        string projectName="";
        InputFieldItem toggleItem = null;
        // The display name uses the visible layout's values: height then width for equal flanges,
        // or height, top width and bottom width for unequal flanges.
        if (toggle1.isOn)
        {
            toggleItem = items[1] as InputFieldItem;
            projectName =
				StringDecoder.dji("6+Wei+mSog==") + toggleItem.GetInputValue(1) +
				StringDecoder.dji("YJc=") + toggleItem.GetInputValue(0);
        }
        else
        {
            toggleItem = items[2] as InputFieldItem;
            projectName =
				StringDecoder.dji("6+Wei+mSog==") + toggleItem.GetInputValue(2) +
				StringDecoder.dji("YJc=") + toggleItem.GetInputValue(0) +
				StringDecoder.dji("YJc=") + toggleItem.GetInputValue(1);
        }
        Root.SetAttribute(StringDecoder.dji("5WlsZU5hbWU="), projectName);
        Root.SetAttribute(StringDecoder.dji("93lwZQ=="), pageName);
        Root.SetAttribute(StringDecoder.dji("93lwZVN0cg=="), sp);
        Root.SetAttribute(StringDecoder.dji("8HByaXRlU3Ry"), spriteName);
        Root.SetAttribute(StringDecoder.dji("52F0ZQ=="), dateTicks);

        doc.AppendChild(Root);
        // Each item writes itself into its own child element in index order, and LoadData reads
        // them back by the same index.
        for (int i = 0; i < items.Length; i++)
        {
            XmlElement X2 = doc.CreateElement(StringDecoder.dji(""));
            Root.AppendChild(items[i].SaveXml(X2));
        }
        doc.Save(path);
        new Toast(StringDecoder.dji("S6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void SaveFile(string s)
    {
        SaveData(s);
    }

    //与存储相对，读取历史数据
    public void LoadData(string filename)
    {
        // Only the empty string returns early.
        if (filename == "")
        {
            return;
        }
        XmlDocument xml = new XmlDocument();
        // A null resolver stops the load from fetching external resources named in the file.
        xml.XmlResolver = null;
		string myFilePath = Application.persistentDataPath + StringDecoder.djj("") + filename;
        xml.Load(myFilePath);
        XmlNodeList list = xml.SelectSingleNode(StringDecoder.djj("pWF2ZUZpbGU=")).ChildNodes;

        // Children are paired with items by position, so a file saved from a different item layout
        // feeds values to the wrong items.
        for(int i=0;i<items.Length;i++)
            items[i].LoadXml(list[i]);
        // Restores the density field's visibility to match the loaded material.
        geometryEleChange(items[items.Length-2].selectedIndex);
        new Toast(StringDecoder.djj(""), false);
    }

    public void ImportFile(string fileName)
    {
        LoadData(fileName);
    }

    /// <summary>
    /// Mode and Get/SetMode share _mode, so both interfaces see the same view state.
    /// </summary>
    public ViewMode Mode
    {
        get
        {
            return _mode;
        }

        set
        {
            _mode = value;
        }
    }

    public ViewMode GetMode()
    {
        return _mode;
    }

    public void SetMode(ViewMode value)
    {
        _mode = value;
    }

    public string typeStr
    {
        get
        {
            return sp;
        }

        set
        {
            sp = value;
        }
    }

    public string GetTypeStr()
    {
        return sp;
    }

    public void SetTypeStr(string value)
    {
        sp = value;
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

    public string GetSpriteStr()
    {
        return spriteName;
    }

    public void SetSpriteStr(string value)
    {
        spriteName = value;
    }

    //点击切换显示方式，计算显示
    public void ToggleResultView()
    {
        Transform father = GameObject.Find(StringDecoder.djb("")).transform;

        Text notes = father.Find(StringDecoder.djb("")).GetComponent<Text>();

        GameObject image = father.Find(StringDecoder.djb("")).gameObject;
        GameObject output = father.Find(StringDecoder.djb("")).gameObject;
        GameObject head = father.Find(StringDecoder.djb("")).gameObject;
        Image spriteImage = father.Find(StringDecoder.djb("")).GetComponent<Image>();
        // Input mode switches to the full result view: the input image and header are hidden, the
        // output and notes are shown, and the sprite changes.
        if (Mode == ViewMode.InputData)
        {
            Mode = ViewMode.BigResultOutput;
            image.SetActive(false);
            head.SetActive(false);
            output.SetActive(true);
            notes.gameObject.SetActive(true);
			spriteImage.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.djb(""));
            // Recalculating first lets the notes show the full result of the current inputs; the
            // null check covers a blocked first calculation.
            Recalculate();
            if (basic != null)
                notes.text = CommonUtils.JoinWithDelimiter(basic.resultOutput());
        }
        else
        {
            // Going back to input mode also recalculates, which refreshes the short result text.
            Mode = ViewMode.InputData;
            image.SetActive(true);
            head.SetActive(true);
            output.SetActive(false);
            notes.gameObject.SetActive(false);
			spriteImage.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.djb(""));
            Recalculate();
        }
    }

    public void ToggleBigResult()
    {
        ToggleResultView();
    }
}
