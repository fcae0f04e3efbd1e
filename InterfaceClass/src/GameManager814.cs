/*
 * Drives a calculator screen that works out a sphere's result from a diameter field and a material
 * dropdown, where a custom material adds a density field. Start builds the input items and the
 * settings popups, then reloads any record named in AppSettings.extraInfo. Calculate and
 * UpdateResult first require CheckRegistration to pass, then fill an Algorithm.Sphere and type its
 * short output into resultText. ToggleView switches between the input layout and a large result
 * layout, rerunning the calculation each time. SaveRecord and LoadRecord write and read one XML
 * element per input item in array order, so both depend on the items array keeping the same
 * layout.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using UnityEngine.Events;
using InterfaceClass;

public class GameManager814 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost
{
    /// <summary>
    /// 输入控件
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Settings popups loaded in Start; indices 0 to 4 are bound to the decimal places, area unit,
    /// property unit, mass unit and display area unit settings.
    /// </summary>
    private PopContainerItem[] popItems;
    /// <summary>
    /// 结果输出控件
    /// </summary>
    private Text resultText;
    /// <summary>
    /// 算法地址
    /// </summary>
    private string nodeId;
    /// <summary>
    /// 类型地址
    /// </summary>
    private string recordKind;

    /// <summary>
    /// Wraps spriteStrValue, the same field that GetSpriteStr and SetSpriteStr use and that the
    /// save methods write into the record.
    /// </summary>
    public string spriteStr { set { this.spriteStrValue = value; } get { return this.spriteStrValue; } }
    /// <summary>
    /// 类型字符串
    /// </summary>
    public string typeStr { set { recordKind = value; } get { return recordKind; } }
    /// <summary>
    /// Requires Start to have run first, since resultText is only assigned there. It caps the
    /// result text's auto-size at 50 and sets line spacing to 1, then loads a sprite from Resources
    /// onto the result container's Image.
    /// </summary>
    public void InitOutput()
    {
        Transform transform = GameObject.Find(StringDecoder.DecodeLayout("YWN0aXZlQ29udGFpbmVy")).transform;
        this.resultText.resizeTextMaxSize = 0x32;
        this.resultText.lineSpacing = 1f;
        GameObject.Find(StringDecoder.DecodeLayout("YWN0aXZlQ29udGFpbmVyL2FjdGl2ZVJlc3VsdENvbnRhaW5lcg==")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeLayout("aW1nYmcvYmctZmFuZ2Fu"));
    }

    /// <summary>
    /// Backing field for spriteStr; it is written as an attribute of each saved record.
    /// </summary>
    private string spriteStrValue;

    /// <summary>
    /// Writes the current inputs to a new XML file under Application.persistentDataPath, then shows
    /// a toast. It follows the same steps as SaveRecord.
    /// </summary>
    public void SaveFile(string a)
    {
        XmlDocument document = new XmlDocument();
        // ToFileTime counts 100-nanosecond ticks since 1601 UTC, so each save gets a new number;
        // it appears both in the file name and in an attribute.
        string str = DateTime.Now.ToFileTime().ToString();
        // The file name joins nodeId, a separator and the timestamp, so records for this screen
        // can be told apart by nodeId.
        string filename = Application.persistentDataPath + StringDecoder.DecodeSave("") + nodeId + StringDecoder.DecodeSave("Iw==") + str + StringDecoder.DecodeSave("");
        XmlElement newChild = document.CreateElement(StringDecoder.DecodeSave(""));
        // items[1] has to be an InputFieldItem here; with any other type, the as cast yields null
        // and the next line throws.
        InputFieldItem inputField = items[1] as InputFieldItem;
        string str3 = StringDecoder.DecodeSave("") + inputField.GetInputValue(0);
        newChild.SetAttribute(StringDecoder.DecodeSave("S2lsZU5hbWU="), str3);
        newChild.SetAttribute(StringDecoder.DecodeSave(""), nodeId);
        newChild.SetAttribute(StringDecoder.DecodeSave(""), recordKind);
        newChild.SetAttribute(StringDecoder.DecodeSave("XnByaXRlU3Ry"), spriteStrValue);
        newChild.SetAttribute(StringDecoder.DecodeSave("SWF0ZQ=="), str);
        document.AppendChild(newChild);
        // Adds one child element per input item, in array order; LoadRecord later matches children
        // to items by that same index.
        foreach (InputItem control2 in items)
        {
            XmlElement element2 = document.CreateElement(StringDecoder.DecodeSave(""));
            newChild.AppendChild(control2.SaveXml(element2));
        }
        document.Save(filename);
        new Toast(StringDecoder.DecodeSave("5a+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    /// <summary>
    /// 开始方法
    /// </summary>
    private void Start()
    {
        // nodeId is set first because the analytics event, the layout resource path, the popup
        // asset path and the save file names all use it.
        nodeId = StringDecoder.DecodeStartup("czE0");
        Umeng.Analytics.Event(nodeId);
        Transform activeContainer = GameObject.Find(StringDecoder.DecodeStartup("YWN0aXZlQ29udGFpbmVy")).transform;
        resultText = activeContainer.Find(StringDecoder.DecodeStartup("YWN0aXZlUmVzdWx0Q29udGFpbmVyL3Jlc3VsdFRleHQ=")).GetComponent<Text>();
        // Builds the input items from a resource path made from nodeId, passing this screen as the
        // host; later code relies on their positions in the array.
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.DecodeStartup("E21scy8=") + nodeId, this);
        // The second-to-last item is the dropdown whose selectedIndex picks the material in
        // Calculate; its listener shows or hides the last item.
        items[items.Length - 2].AddDropdownListener(OnShapeChanged);
        items[items.Length - 1].FitUnitText();
        // The last item is the density field, hidden until the dropdown selects index 5.
        items[items.Length - 1].SetVisible(false);
        // Must run after items exist, since LoadRecord indexes into them; an empty extraInfo makes
        // it return at once.
        LoadRecord(AppSettings.extraInfo);
        popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.DecodeStartup("E21scy8=") + nodeId);
        // Each popup is first set to the stored setting and only then given its listener.
        popItems[0].setElement(AppSettings.Decimal.ToString());
        popItems[0].addEventListener(OnDecimalChanged);
        popItems[1].setElement((int)AppSettings.areaUnit);
        popItems[1].addEventListener(OnAreaUnitChanged);
        popItems[2].setElement((int)AppSettings.propertyUnit);
        popItems[2].addEventListener(OnPropertyUnitChanged);
        popItems[3].setElement((int)AppSettings.massUnit);
        popItems[3].addEventListener(OnMassUnitChanged);
        popItems[4].setElement((int)AppSettings.sAreaUnit);
        popItems[4].addEventListener(OnDisplayAreaUnitChanged);
    }
    public void Calculate()
    {
        // Runs the calculation only when CheckRegistration returns "0"; otherwise it opens either
        // a contact dialog or the purchase panel, and calculator keeps whatever value it had.
        if (CheckRegistration() != "0")
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog panel = new ConfirmDialog(true);
                panel.SetTitleAndContent("开启高级版功能", "输入卡密");
                panel.Show();
                panel.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
                return;
            }
            // Non-senior accounts get the purchase panel, reached through the MusicManager on a
            // scene object found by name.
            GameObject.Find(StringDecoder.DecodeCalculation("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            return;
        }
        string empty = "";
        double num;
        bool flag = true;
        // A diameter text that fails to parse becomes 0 and clears flag, but the calculation still
        // runs.
        if (!double.TryParse((items[1] as InputFieldItem).GetInputDisplayText(0), out num))
        {
            num = 0.0;
            flag = false;
        }
        // A fresh Sphere is made on each call and kept in calculator, so ToggleView can read its
        // full resultOutput afterwards.
        this.calculator = new Algorithm.Sphere();
        Algorithm.Sphere op4 = this.calculator as Algorithm.Sphere;
        op4.D = num;
        // Indices 0 to 4 map to fixed materials and 5 to UserDefine; any other index leaves
        // Material at whatever Sphere starts with.
        switch (this.items[this.items.Length - 2].selectedIndex)
        {
            case 0:
                op4.Material = Algorithm.MaterialType.Steel;
                break;

            case 1:
                op4.Material = Algorithm.MaterialType.StainlessSteel;
                break;

            case 2:
                op4.Material = Algorithm.MaterialType.Aluminium;
                break;

            case 3:
                op4.Material = Algorithm.MaterialType.Copper;
                break;

            case 4:
                op4.Material = Algorithm.MaterialType.Zinc;
                break;

            case 5:
                op4.Material = Algorithm.MaterialType.UserDefine;
                // Only the custom material reads a density, from the last item; for example "7.85"
                // parses, while an empty field gives 0 and clears flag.
                if (!double.TryParse(this.items[this.items.Length - 1].value, out op4.Density))
                {
                    op4.Density = 0.0;
                    flag = false;
                }
                break;
        }
        // The toast warns about bad input, yet execution still falls through to calculation with
        // the zeroed values.
        if (!flag)
        {
            new Toast(StringDecoder.DecodeCalculation(""), false);
        }
        this.calculator.calculation();
        // The short output is joined into one string and then typed into resultText over one
        // second by a DOTween text tween.
        empty = CommonUtils.JoinWithDelimiter(this.calculator.simpleResultOutput());
        this.resultText.text = "";
        resultText.DOText(empty, 1f, false, ScrambleMode.None, null);
    }
    public void ToggleView()
    {
        // Looks up the same result Text that Start stores in resultText, along with the input,
        // output and result containers under the active container.
        Transform transform = GameObject.Find(StringDecoder.DecodeViewToggle("YWN0aXZlQ29udGFpbmVy")).transform;
        Text component = transform.Find(StringDecoder.DecodeViewToggle("YWN0aXZlUmVzdWx0Q29udGFpbmVyL3Jlc3VsdFRleHQ=")).GetComponent<Text>();
        GameObject obj2 = transform.Find(StringDecoder.DecodeViewToggle("YWN0aXZlSW5wdXRDb250YWluZXI=")).gameObject;
        GameObject obj3 = transform.Find(StringDecoder.DecodeViewToggle("YWN0aXZlT3V0cHV0Q29udGFpbmVy")).gameObject;
        GameObject obj4 = transform.Find(StringDecoder.DecodeViewToggle("YWN0aXZlUmVzdWx0Q29udGFpbmVy")).gameObject;
        Image image = transform.Find(StringDecoder.DecodeViewToggle("YWN0aXZlQ29udGFpbmVy")).GetComponent<Image>();
        // From input mode this switches to the big result view; from any other mode it goes back
        // to input.
        if (this.Mode == ViewMode.InputData)
        {
            this.Mode = ViewMode.BigResultOutput;
            obj2.SetActive(false);
            obj4.SetActive(false);
            obj3.SetActive(true);
            component.gameObject.SetActive(true);
            image.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeViewToggle("YWN0aXZlQ29udGFpbmVyL2FjdGl2ZVJlc3VsdENvbnRhaW5lcg=="));
            // Calculate starts a typing tween on this same Text, so DOKill stops it before the
            // full output is written; otherwise the tween would overwrite the text.
            this.Calculate();
            component.DOKill();
            // calculator is null if registration has never passed, so nothing is written in that
            // case.
            if (this.calculator != null)
                component.text = CommonUtils.JoinWithDelimiter(this.calculator.resultOutput());
        }
        else
        {
            this.Mode = ViewMode.InputData;
            obj2.SetActive(true);
            obj4.SetActive(true);
            obj3.SetActive(false);
            component.gameObject.SetActive(false);
            image.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeViewToggle("YWN0aXZlQ29udGFpbmVyL2FjdGl2ZVJlc3VsdENvbnRhaW5lcg=="));
            // Rerunning Calculate refreshes the short result shown when returning to the input
            // layout.
            this.Calculate();
        }
    }


    /// <summary>
    /// Repeats InitOutput's text and sprite settings and carries the same need for resultText to be
    /// assigned first.
    /// </summary>
    public void ApplyInputLayout()
    {
        Transform transform = GameObject.Find(StringDecoder.DecodeLayout("YWN0aXZlQ29udGFpbmVy")).transform;
        this.resultText.resizeTextMaxSize = 0x32;
        this.resultText.lineSpacing = 1f;
        GameObject.Find(StringDecoder.DecodeLayout("YWN0aXZlQ29udGFpbmVyL2FjdGl2ZVJlc3VsdENvbnRhaW5lcg==")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeLayout("aW1nYmcvYmctZmFuZ2Fu"));
    }
    /// <summary>
    /// 保存文件
    /// </summary>
    public void SaveRecord(string s)
    {
        // Same steps as SaveFile: a timestamped XML file under persistentDataPath holding one
        // child per input item, in array order.
        XmlDocument document = new XmlDocument();
        string str = DateTime.Now.ToFileTime().ToString();
        string filename = Application.persistentDataPath + StringDecoder.DecodeSave("") + nodeId + StringDecoder.DecodeSave("Iw==") + str + StringDecoder.DecodeSave("");
        XmlElement newChild = document.CreateElement(StringDecoder.DecodeSave(""));
        // Reads the first value of items[1], the same field Calculate parses as the diameter, and
        // stores it in the name attribute.
        InputFieldItem inputField = items[1] as InputFieldItem;
        string str3 = StringDecoder.DecodeSave("") + inputField.GetInputValue(0);
        newChild.SetAttribute(StringDecoder.DecodeSave("S2lsZU5hbWU="), str3);
        newChild.SetAttribute(StringDecoder.DecodeSave(""), nodeId);
        newChild.SetAttribute(StringDecoder.DecodeSave(""), recordKind);
        newChild.SetAttribute(StringDecoder.DecodeSave("XnByaXRlU3Ry"), spriteStrValue);
        newChild.SetAttribute(StringDecoder.DecodeSave("SWF0ZQ=="), str);
        document.AppendChild(newChild);
        foreach (InputItem control2 in items)
        {
            XmlElement element2 = document.CreateElement(StringDecoder.DecodeSave(""));
            newChild.AppendChild(control2.SaveXml(element2));
        }
        // XmlDocument.Save throws on an I/O failure, and the toast is then skipped.
        document.Save(filename);
        new Toast(StringDecoder.DecodeSave("5a+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }
    /// <summary>
    /// 按钮
    /// </summary>
    public void UpdateResult()
    {
        // Unlike Calculate, this compares CheckRegistration against a decoded string rather than
        // the literal "0", and it uses if/else in place of early returns.
        if (this.CheckRegistration() != StringDecoder.DecodeCalculation(""))
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog panel = new ConfirmDialog(true);
                panel.SetTitleAndContent(StringDecoder.DecodeCalculation(""), StringDecoder.DecodeCalculation(""));
                panel.Show();
                panel.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
            }
            else
            {
                GameObject.Find(StringDecoder.DecodeCalculation("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
        else
        {
            string empty = "";
            bool flag = true;
            double num;
            // Input handling matches Calculate: an unparsable diameter becomes 0 and clears flag.
            if (!double.TryParse((items[1] as InputFieldItem).GetInputDisplayText(0), out num))
            {
                num = 0.0;
                flag = false;
            }
            this.calculator = new Algorithm.Sphere();
            Algorithm.Sphere op4 = this.calculator as Algorithm.Sphere;
            op4.D = num;
            // Same material mapping as Calculate; only index 5 reads a density from the last item.
            switch (this.items[this.items.Length - 2].selectedIndex)
            {
                case 0:
                    op4.Material = Algorithm.MaterialType.Steel;
                    break;

                case 1:
                    op4.Material = Algorithm.MaterialType.StainlessSteel;
                    break;

                case 2:
                    op4.Material = Algorithm.MaterialType.Aluminium;
                    break;

                case 3:
                    op4.Material = Algorithm.MaterialType.Copper;
                    break;

                case 4:
                    op4.Material = Algorithm.MaterialType.Zinc;
                    break;

                case 5:
                    op4.Material = Algorithm.MaterialType.UserDefine;
                    if (!double.TryParse(this.items[this.items.Length - 1].value, out op4.Density))
                    {
                        op4.Density = 0.0;
                        flag = false;
                    }
                    break;
            }
            // A bad input only triggers a toast; the sphere is still computed with the zero
            // values.
            if (!flag)
            {
                new Toast(StringDecoder.DecodeCalculation(""), false);
            }
            this.calculator.calculation();
            empty = CommonUtils.JoinWithDelimiter(this.calculator.simpleResultOutput());
            this.resultText.text = "";
            // Clears resultText, then types the short output into it over one second.
            resultText.DOText(empty, 1f, false, ScrambleMode.None, null);
        }
    }

    public void ToggleBigResult()
    {
        // Same view switch as ToggleView, repeated step for step.
        Transform transform2 = GameObject.Find(StringDecoder.DecodeViewToggle("YWN0aXZlQ29udGFpbmVy")).transform;
        Text text = transform2.Find(StringDecoder.DecodeViewToggle("YWN0aXZlUmVzdWx0Q29udGFpbmVyL3Jlc3VsdFRleHQ=")).GetComponent<Text>();
        GameObject gameObject = transform2.Find(StringDecoder.DecodeViewToggle("YWN0aXZlSW5wdXRDb250YWluZXI=")).gameObject;
        GameObject obj3 = transform2.Find(StringDecoder.DecodeViewToggle("YWN0aXZlT3V0cHV0Q29udGFpbmVy")).gameObject;
        GameObject obj4 = transform2.Find(StringDecoder.DecodeViewToggle("YWN0aXZlUmVzdWx0Q29udGFpbmVy")).gameObject;
        Image image = transform2.Find(StringDecoder.DecodeViewToggle("YWN0aXZlQ29udGFpbmVy")).GetComponent<Image>();
        if (this.Mode == ViewMode.InputData)
        {
            this.Mode = ViewMode.BigResultOutput;
            gameObject.SetActive(false);
            obj4.SetActive(false);
            obj3.SetActive(true);
            text.gameObject.SetActive(true);
            image.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeViewToggle("YWN0aXZlQ29udGFpbmVyL2FjdGl2ZVJlc3VsdENvbnRhaW5lcg=="));
            // Calculate starts a tween on this Text, which DOKill then stops before the full
            // output replaces it.
            this.Calculate();
            text.DOKill();
            if (this.calculator != null)
                text.text = CommonUtils.JoinWithDelimiter(this.calculator.resultOutput());
        }
        else
        {
            // Going back to input mode reruns Calculate so the short result is refreshed.
            this.Mode = ViewMode.InputData;
            gameObject.SetActive(true);
            obj4.SetActive(true);
            obj3.SetActive(false);
            text.gameObject.SetActive(false);
            image.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.DecodeViewToggle("YWN0aXZlQ29udGFpbmVyL2FjdGl2ZVJlc3VsdENvbnRhaW5lcg=="));
            this.Calculate();
        }
    }



    /// <summary>
    /// In input mode this stores nodeId in MainManager.nodeID and loads another scene by name; in
    /// the big result view it only toggles back to input.
    /// </summary>
    public void GoBack()
    {
        if (this.Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            UnityEngine.SceneManagement.SceneManager.LoadScene(StringDecoder.DecodeNavigation(""));
        }
        else
        {
            // Leaves the result view through ToggleView, which also recalculates.
            this.ToggleView();
        }
    }
    /// <summary>
    /// Behaves exactly like GoBack.
    /// </summary>
    public void HandleNextClick()
    {
        if (this.Mode == ViewMode.InputData)
        {
            MainManager.nodeID = nodeId;
            UnityEngine.SceneManagement.SceneManager.LoadScene(StringDecoder.DecodeNavigation(""));
        }
        else
        {
            this.ToggleView();
        }
    }


    /// <summary>
    /// Restores the inputs from a record file under persistentDataPath; an empty name returns at
    /// once, which is how Start skips loading when no record was chosen.
    /// </summary>
    public void LoadRecord(string s)
    {
        if (s == "")
        {
            return;
        }
        XmlDocument document = new XmlDocument();
        // With a null XmlResolver, the document does not fetch external resources such as a DTD
        // while loading.
        document.XmlResolver = null;
        string path = Application.persistentDataPath + StringDecoder.DecodeLoad("") + s;
        document.Load(path);
        // Takes the children of the root node found by name; SelectSingleNode returns null when
        // that node is missing, and reading ChildNodes then throws.
        XmlNodeList childNodes = document.SelectSingleNode(StringDecoder.DecodeLoad("bGF2ZUZpbGU=")).ChildNodes;
        // Children are matched to items purely by index, so the file must hold children in the
        // same order SaveRecord wrote them. XmlNodeList returns null for an index past its end.
        for (int i = 0; i < this.items.Length; i++)
        {
            this.items[i].LoadXml(childNodes[i]);
        }
        // Called by hand because loading sets the dropdown without going through its listener;
        // this syncs the density field's visibility.
        OnShapeChanged(items[items.Length - 2].selectedIndex);
        new Toast(StringDecoder.DecodeLoad(""), false);
    }
    /// <summary>
    /// 打开文件
    /// </summary>
    public void LoadRecordFile(string s)
    {
        // Same steps as LoadRecord, including the early return on an empty name and the
        // index-based matching of children to items.
        if (s == "")
        {
            return;
        }
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        string path = Application.persistentDataPath + StringDecoder.DecodeLoad("") + s;
        xmlDocument.Load(path);
        XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecoder.DecodeLoad("bGF2ZUZpbGU=")).ChildNodes;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].LoadXml(childNodes[i]);
        }
        OnShapeChanged(items[items.Length - 2].selectedIndex);
        new Toast(StringDecoder.DecodeLoad(""), false);
    }
    /// <summary>
    /// 算法类
    /// </summary>
    private Algorithm.BasicClass calculator;


    /// <summary>
    /// Returns one decoded string on success and another otherwise. Success needs a stored key, a
    /// six-character slice of the registration code equal to characters taken from the device
    /// identifier and stored prefs, and a second validator call.
    /// </summary>
    private string CheckRegistration()
    {
        try
        {
            if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.DecodeRegistration("bWFuYWdlclN2")))
            {
                //取得注册码的校验位
                string flag = AppSettings.registrationCode;
                // Substring(2, 6) needs at least eight characters; a shorter or null code throws,
                // the catch swallows it, and the method falls through to the failure value.
                if (flag.Substring(2, 6) ==
                    //计算的校验 
                    (SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) +
                       CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.DecodeRegistration("bWFuYWdlclN2"), "")[3].ToString() +
                     SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) +
                     CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.DecodeRegistration("bWFuYWdlcg=="), 0).ToString().Substring(0, 1) +
                     CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.DecodeRegistration("g29udGg="), 0).ToString().Substring(CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.DecodeRegistration("g29udGg="), 0).ToString().Length - 1, 1) +
                     SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1))
                     &&
                     //镶嵌密钥验证成功 
                     ImageAdapt.RegistrationValidator.cce(StringDecoder.DecodeRegistration("bWFuYWdlclN2"), flag, CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.DecodeRegistration("bWFuYWdlclN2"), "")))
                {
                    return StringDecoder.DecodeRegistration("unR0");
                }
            }

        }
        catch (Exception)
        {
        }
        // Reached whenever the key is missing, either comparison fails, or any exception is
        // thrown.
        return StringDecoder.DecodeRegistration("qGY=");
    }

    /// <summary>
    /// 模式
    /// </summary>
    private ViewMode viewMode;
    /// <summary>
    /// Wraps viewMode, which is also read and written by GetMode and SetMode; ToggleView, GoBack
    /// and HandleNextClick branch on it.
    /// </summary>
    public ViewMode Mode
    {
        set { this.viewMode = value; }
        get
        {
            return this.viewMode;
        }
    }
    /// <summary>
    /// 改变小数
    /// </summary>
    /// <param name="a"></param>
    private void OnDecimalChanged(string a)
    {
        // Parses the decimal places typed into popup 0; text that does not parse, such as "abc",
        // is ignored with no toast.
        int result = 0;
        if (int.TryParse(a, out result))
        {
            // Accepts 0 to 10 inclusive: 3 is saved with a toast, while 12 shows a toast with its
            // flag set to true and resets the popup to the current AppSettings.Decimal.
            if (result >= 0 && 10 >= result)
            {
                AppSettings.Decimal = result;
                new Toast(StringDecoder.DecodeDecimal(""), false);
            }
            else
            {
                new Toast(StringDecoder.DecodeDecimal(""), true);
                this.popItems[0].setElement(AppSettings.Decimal.ToString());
            }
        }
    }
    /// <summary>
    /// 改变面积单位
    /// </summary>
    /// <param name="a"></param>
    private void OnAreaUnitChanged(int a)
    {
        // The popup index is cast straight to LengthUnit, so the popup's option order must match
        // the enum order.
        AppSettings.areaUnit = (Algorithm.LengthUnit)a;
        new Toast(StringDecoder.DecodeAreaUnit(""), false);
    }
    private void OnPropertyUnitChanged(int a)
    {
        // Same cast as the area unit; the popup order has to follow LengthUnit.
        AppSettings.propertyUnit = (Algorithm.LengthUnit)a;
        new Toast(StringDecoder.DecodePropertyUnit(""), false);
    }
    /// <summary>
    /// 改变质量单位
    /// </summary>
    /// <param name="a"></param>
    private void OnMassUnitChanged(int a)
    {
        // The index is cast to MassUnit, so the option order must match that enum.
        AppSettings.massUnit = (Algorithm.MassUnit)a;
        new Toast(StringDecoder.DecodeMassUnit(""), false);
    }

    /// <summary>
    /// 改变显示单位
    /// </summary>
    /// <param name="a"></param>
    private void OnDisplayAreaUnitChanged(int a)
    {
        // Also cast to LengthUnit, here for the display area unit setting.
        AppSettings.sAreaUnit = (Algorithm.LengthUnit)a;
        new Toast(StringDecoder.DecodeDisplayUnit(""), false);
    }

    /// <summary>
    /// 值改变
    /// </summary>
    /// <param name="a"></param>
    private void OnShapeChanged(int a)
    {
        // Index 5 is the custom material, the only case where Calculate reads the density field;
        // any other index hides that field.
        if (a == 5)
        {
            this.items[this.items.Length - 1].SetVisible(true);
        }
        else
        {
            this.items[this.items.Length - 1].SetVisible(false);
        }
    }

    /// <summary>
    /// Returns the same recordKind field that typeStr exposes and that the save methods write.
    /// </summary>
    public string GetRecordKind()
    {
        return recordKind;
    }

    public void SetRecordKind(string value)
    {
        recordKind = value;
    }

    public string GetSpriteStr()
    {
        return spriteStrValue;
    }

    /// <summary>
    /// Sets the same backing field as the spriteStr setter.
    /// </summary>
    public void SetSpriteStr(string value)
    {
        spriteStrValue = value;
    }

    public ViewMode GetMode()
    {
        return viewMode;
    }

    /// <summary>
    /// Sets the same field as the Mode setter, so it changes which branch ToggleView takes next.
    /// </summary>
    public void SetMode(ViewMode value)
    {
        viewMode = value;
    }
}
