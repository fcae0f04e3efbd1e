/*
 * A Unity screen that computes a hexagonal section from one side length and a chosen material,
 * gated by a registration check. Start builds the input items and settings popups from resources
 * named by nodeId and then fills the inputs from a saved XML record, so every other method relies
 * on Start having run first. A calculation parses the inputs into a fresh HexagonSection and
 * animates its short result into resultText. Toggling the view swaps panels and shows the full
 * result, and saving writes every input item to a timestamped XML file in the same order the
 * loaders read it back. Several public methods share identical bodies, so a change to one must be
 * made to its twin as well.
 */
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every field is private, and the interface members reach them through properties and get/set
/// pairs that share the same backing fields.
/// </summary>
public class GameManager815 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost
{
    /// <summary>
    /// Built in Start and addressed by position: index 1 is the side-length input field, Length-2
    /// is the material dropdown and Length-1 is the custom density input.
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Indices 0 to 4 are bound in Start to the decimal count, area unit, property unit, mass unit
    /// and section area unit settings.
    /// </summary>
    private PopContainerItem[] popItems;
    /// <summary>
    /// Found in Start under a named panel, and the target of the animated short result.
    /// </summary>
    private Text resultText;
    /// <summary>
    /// Set in Start and reused as the analytics event name, the suffix of both resource paths, part
    /// of saved file names and the value handed to MainManager.nodeID.
    /// </summary>
    private string nodeId;
    /// <summary>
    /// Written into saved files as a root attribute; typeStr, GetRecordType and SetRecordType all
    /// read or write this one field.
    /// </summary>
    private string recordType;
    /// <summary>
    /// Also written into saved files; spriteStr, GetSpriteData and SetSpriteData share it.
    /// </summary>
    private string spriteData;
    /// <summary>
    /// Starts at the enum's default value until a toggle or SetMode changes it.
    /// </summary>
    private ViewMode viewMode;
    /// <summary>
    /// Stays null until a calculation passes the registration check, and from then on it holds the
    /// latest such run.
    /// </summary>
    private BasicClass currentCalculation;

    /// <summary>
    /// An empty name returns at once. Otherwise the file is read from persistentDataPath, and the
    /// children of its root node are handed to the items in order by index, so the Nth child fills
    /// the Nth item.
    /// </summary>
    public void LoadRecordFile(string blj)
    {
        if (blj == "")
            return;
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, the loader does not fetch external DTDs or entities that the file
        // refers to.
        xmlDocument.XmlResolver = null;
        string filename = Application.persistentDataPath + StringDecoder.dht("") + blj;
        // A missing or malformed file throws here, and nothing in this method catches it.
        xmlDocument.Load(filename);
        // If the root node is not found, SelectSingleNode returns null and reading ChildNodes
        // throws.
        XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecoder.dht("imF2ZUZpbGU=")).ChildNodes;
        for (int index = 0; index < this.items.Length; ++index)
            this.items[index].LoadXml(childNodes[index]);
        // Syncs the density field's visibility with the loaded dropdown index, because loading the
        // items alone does not fire the dropdown listener.
        this.OnShapeChanged(this.items[this.items.Length - 2].selectedIndex);
        new Toast(StringDecoder.dht(""), false);
    }

    public string spriteStr
    {
        get
        {
            return this.spriteData;
        }
        set
        {
            this.spriteData = value;
        }
    }

    /// <summary>
    /// Text that does not parse as an integer is ignored without any message. A value from 0 to 10
    /// is stored; for example "12" shows the other toast and resets popup 0 to the stored decimal
    /// count.
    /// </summary>
    private void OnDecimalChanged(string a)
    {
        int result;
        if (!int.TryParse(a, out result))
            return;
        if (result >= 0 && result <= 10)
        {
            AppSettings.Decimal = result;
            new Toast(StringDecoder.dhn(""), false);
        }
        else
        {
            new Toast(StringDecoder.dhn(""), true);
            this.popItems[0].setElement(string.Concat(AppSettings.Decimal));
        }
    }

    /// <summary>
    /// Gives resultText a maximum auto-size of 50 and a line spacing of 1, and swaps the sprite on
    /// a named image; resultText must already be assigned by Start.
    /// </summary>
    public void InitOutput()
    {
        _ = GameObject.Find(StringDecoder.dhk("")).transform;
        Text text = this.resultText;
        int num1 = 50;
        text.resizeTextMaxSize = num1;
        double num2 = 1.0;
        text.lineSpacing = (float) num2;
        GameObject.Find(StringDecoder.dhk("")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhk(""));
    }

    /// <summary>
    /// Start calls this with AppSettings.extraInfo, so an empty value opens the screen with its
    /// default inputs. The body matches LoadRecordFile.
    /// </summary>
    public void LoadRecord(string a)
    {
        if (a == "")
            return;
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        string filename = Application.persistentDataPath + StringDecoder.dht("") + a;
        xmlDocument.Load(filename);
        XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecoder.dht("imF2ZUZpbGU=")).ChildNodes;
        for (int index = 0; index < this.items.Length; ++index)
            this.items[index].LoadXml(childNodes[index]);
        this.OnShapeChanged(this.items[this.items.Length - 2].selectedIndex);
        new Toast(StringDecoder.dht(""), false);
    }

    /// <summary>
    /// Builds a root element carrying the file name, the nodeId, the record type, the sprite data
    /// and the timestamp, then adds one child per item in array order, which is the order
    /// LoadRecord reads back by index.
    /// </summary>
    public void SaveFile(string bli)
    {
        XmlDocument xmlDocument = new XmlDocument();
        // Local time converted to a Windows file time (100-nanosecond ticks). The same number goes
        // into both the file name and an attribute, which ties the two together.
        string str1 = DateTime.Now.ToFileTime().ToString();
        string filename = Application.persistentDataPath + StringDecoder.dhs("") + this.nodeId + StringDecoder.dhs("Og==") + str1 + StringDecoder.dhs("OnhtbA==");
        XmlElement element1 = xmlDocument.CreateElement(StringDecoder.dhs("R2F2ZUZpbGU="));
        // items[1] must be an InputFieldItem, because the as-cast yields null for any other type
        // and the call then throws.
        string str2 = StringDecoder.dhs("") + (this.items[1] as InputFieldItem).GetInputValue(0);
        element1.SetAttribute(StringDecoder.dhs("UmlsZU5hbWU="), str2);
        element1.SetAttribute(StringDecoder.dhs(""), this.nodeId);
        element1.SetAttribute(StringDecoder.dhs(""), this.recordType);
        element1.SetAttribute(StringDecoder.dhs("R3ByaXRlU3Ry"), this.spriteData);
        element1.SetAttribute(StringDecoder.dhs("UGF0ZQ=="), str1);
        xmlDocument.AppendChild(element1);
        foreach (InputItem item in this.items)
        {
            XmlElement element2 = xmlDocument.CreateElement(StringDecoder.dhs(""));
            element1.AppendChild(item.SaveXml(element2));
        }
        // A file with the same name is overwritten.
        xmlDocument.Save(filename);
        new Toast(StringDecoder.dhs(""), false);
    }

    /// <summary>
    /// If the registration state does not match the expected value, senior accounts get a dialog
    /// whose button opens the contact page and other accounts get the purchase container reopened.
    /// Otherwise the inputs are parsed, a HexagonSection is computed and its short output is typed
    /// into resultText.
    /// </summary>
    public void RunCalculation()
    {
        if (this.GetRegistrationState() != StringDecoder.dhl(""))
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.dhl(""), StringDecoder.dhl(""));
                dialog.Show();
                dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
            }
            else
                GameObject.Find(StringDecoder.dhl("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
        }
        else
        {
            // Records whether any input failed to parse. The calculation still runs with zeros in
            // place of those inputs, and a single toast reports the problem.
            bool flag = true;
            double result;
            // Reads the displayed text, whereas saving reads GetInputValue. For example, "abc"
            // leaves the side length at 0 and clears the flag.
            if (!double.TryParse((this.items[1] as InputFieldItem).GetInputDisplayText(0), out result))
            {
                result = 0.0;
                flag = false;
            }
            // A new instance replaces the previous result on every run, and the toggle methods
            // read it right afterwards.
            this.currentCalculation = new HexagonSection();
            HexagonSection simple = this.currentCalculation as HexagonSection;
            simple.SideLength = result;
            // Dropdown indices 0 to 5 map to materials. Any other index leaves Material as
            // HexagonSection initialises it.
            switch (this.items[this.items.Length - 2].selectedIndex)
            {
                case 0:
                    simple.Material = MaterialType.Steel;
                    break;
                case 1:
                    simple.Material = MaterialType.StainlessSteel;
                    break;
                case 2:
                    simple.Material = MaterialType.Aluminium;
                    break;
                case 3:
                    simple.Material = MaterialType.Copper;
                    break;
                case 4:
                    simple.Material = MaterialType.Zinc;
                    break;
                case 5:
                    // Only the user-defined material reads the density input, parsing it straight
                    // into the Density field; on failure the density is set to 0.
                    simple.Material = MaterialType.UserDefine;
                    if (!double.TryParse(this.items[this.items.Length - 1].value, out simple.Density))
                    {
                        simple.Density = 0.0;
                        flag = false;
                        break;
                    }
                    break;
            }
            if (!flag)
                new Toast(StringDecoder.dhl(""), false);
            this.currentCalculation.calculation();
            string text = CommonUtils.JoinWithDelimiter(this.currentCalculation.simpleResultOutput());
            // The text is cleared first so the one-second DOText tween types the result starting
            // from empty.
            this.resultText.text = "";
            ShortcutExtensions46.DOText(this.resultText, text, 1f, false, ScrambleMode.None, null);
        }
    }

    /// <summary>
    /// In input mode, stores nodeId for MainManager and loads another scene; in result mode, it
    /// only switches back to the input view.
    /// </summary>
    public void GoBack()
    {
        if (this.CurrentMode == ViewMode.InputData)
        {
            MainManager.nodeID = this.nodeId;
            SceneManager.LoadScene(StringDecoder.dhj(""));
        }
        else
            this.ToggleResultView();
    }

    /// <summary>
    /// Casts the popup index directly to LengthUnit, so the popup's option order must match the
    /// enum's order.
    /// </summary>
    private void OnSectionAreaUnitChanged(int a)
    {
        AppSettings.sAreaUnit = (LengthUnit) a;
        new Toast(StringDecoder.dhr(""), false);
    }

    /// <summary>
    /// Looks up the panel's children by name on every call. Both branches rerun the calculation,
    /// and only the big-result branch also fills the large text with the full resultOutput.
    /// </summary>
    public void ToggleResultView()
    {
        Transform transform = GameObject.Find(StringDecoder.dhm("")).transform;
        Text component = transform.Find(StringDecoder.dhm("")).GetComponent<Text>();
        GameObject gameObject1 = transform.Find(StringDecoder.dhm("")).gameObject;
        GameObject gameObject2 = transform.Find(StringDecoder.dhm("")).gameObject;
        GameObject gameObject3 = transform.Find(StringDecoder.dhm("")).gameObject;
        Image component1 = transform.Find(StringDecoder.dhm("")).GetComponent<Image>();
        // Entering big-result mode hides the first and third objects and shows the second along
        // with the large text; the other branch reverses each of these.
        if (this.CurrentMode == ViewMode.InputData)
        {
            this.CurrentMode = ViewMode.BigResultOutput;
            gameObject1.SetActive(false);
            gameObject3.SetActive(false);
            gameObject2.SetActive(true);
            component.gameObject.SetActive(true);
            component1.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhm(""));
            this.RunCalculation();
            if (this.currentCalculation != null)
                component.text = CommonUtils.JoinWithDelimiter(this.currentCalculation.resultOutput());
        }
        else
        {
            this.CurrentMode = ViewMode.InputData;
            gameObject1.SetActive(true);
            gameObject3.SetActive(true);
            gameObject2.SetActive(false);
            component.gameObject.SetActive(false);
            component1.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhm(""));
            this.RunCalculation();
        }
    }

    /// <summary>
    /// The order matters: nodeId feeds the analytics event and the layout path, the items must
    /// exist before the listener is attached and before LoadRecord fills them, and each popup is
    /// set to its stored setting before it gets its handler.
    /// </summary>
    private void Start()
    {
        this.nodeId = StringDecoder.dhi("cjE1");
        Umeng.Analytics.Event(this.nodeId);
        Transform transform = GameObject.Find(StringDecoder.dhi("")).transform;
        this.resultText = transform.Find(StringDecoder.dhi("")).GetComponent<Text>();
        this.items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dhi("Em1scy8=") + this.nodeId, this);
        this.items[this.items.Length - 2].AddDropdownListener(new UnityAction<int>(this.OnShapeChanged));
        this.items[this.items.Length - 1].FitUnitText();
        // The density input starts hidden, and LoadRecord shows it again when the saved dropdown
        // index is 5.
        this.items[this.items.Length - 1].SetVisible(false);
        this.LoadRecord(AppSettings.extraInfo);
        // Uses the same resource path as the input layout, so both are keyed by nodeId.
        this.popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.dhi("Em1scy8=") + this.nodeId);
        this.popItems[0].setElement(string.Concat(AppSettings.Decimal));
        this.popItems[0].addEventListener(new UnityAction<string>(this.OnDecimalChanged));
        // Enum settings are cast to int to select the matching popup option.
        this.popItems[1].setElement((int) AppSettings.areaUnit);
        this.popItems[1].addEventListener(new UnityAction<int>(this.OnAreaUnitChanged));
        this.popItems[2].setElement((int) AppSettings.propertyUnit);
        this.popItems[2].addEventListener(new UnityAction<int>(this.OnPropertyUnitChanged));
        this.popItems[3].setElement((int) AppSettings.massUnit);
        this.popItems[3].addEventListener(new UnityAction<int>(this.OnMassUnitChanged));
        this.popItems[4].setElement((int) AppSettings.sAreaUnit);
        this.popItems[4].addEventListener(new UnityAction<int>(this.OnSectionAreaUnitChanged));
    }

    private void OnMassUnitChanged(int a)
    {
        AppSettings.massUnit = (MassUnit) a;
        new Toast(StringDecoder.dhq(""), false);
    }

    /// <summary>
    /// Same field as GetMode and SetMode.
    /// </summary>
    public ViewMode CurrentMode
    {
        get
        {
            return this.viewMode;
        }
        set
        {
            this.viewMode = value;
        }
    }

    private void OnAreaUnitChanged(int a)
    {
        AppSettings.areaUnit = (LengthUnit) a;
        new Toast(StringDecoder.dho(""), false);
    }

    /// <summary>
    /// Same steps as SaveFile, including the file name and layout.
    /// </summary>
    public void SaveRecordToFile(string a)
    {
        XmlDocument xmlDocument = new XmlDocument();
        string str1 = DateTime.Now.ToFileTime().ToString();
        string filename = Application.persistentDataPath + StringDecoder.dhs("") + this.nodeId + StringDecoder.dhs("Og==") + str1 + StringDecoder.dhs("OnhtbA==");
        XmlElement element1 = xmlDocument.CreateElement(StringDecoder.dhs("R2F2ZUZpbGU="));
        string str2 = StringDecoder.dhs("") + (this.items[1] as InputFieldItem).GetInputValue(0);
        element1.SetAttribute(StringDecoder.dhs("UmlsZU5hbWU="), str2);
        element1.SetAttribute(StringDecoder.dhs(""), this.nodeId);
        element1.SetAttribute(StringDecoder.dhs(""), this.recordType);
        element1.SetAttribute(StringDecoder.dhs("R3ByaXRlU3Ry"), this.spriteData);
        element1.SetAttribute(StringDecoder.dhs("UGF0ZQ=="), str1);
        xmlDocument.AppendChild(element1);
        foreach (InputItem item in this.items)
        {
            XmlElement element2 = xmlDocument.CreateElement(StringDecoder.dhs(""));
            element1.AppendChild(item.SaveXml(element2));
        }
        xmlDocument.Save(filename);
        new Toast(StringDecoder.dhs(""), false);
    }

    public string GetRecordType()
    {
        return this.recordType;
    }

    /// <summary>
    /// Same backing field as GetRecordType and SetRecordType.
    /// </summary>
    public string typeStr
    {
        get
        {
            return this.recordType;
        }
        set
        {
            this.recordType = value;
        }
    }

    public ViewMode GetMode()
    {
        return this.viewMode;
    }

    public string GetSpriteData()
    {
        return this.spriteData;
    }

    /// <summary>
    /// Returns one of two encoded strings, which callers compare with an expected value. Once the
    /// key exists, characters 2 to 7 of the stored code must equal six single characters taken in
    /// turn from the device identifier, a stored string, stored integers and the identifier again.
    /// Only then does the validator decide the result.
    /// </summary>
    private string GetRegistrationState()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.dhh("")))
            {
                string registrationCode = AppSettings.registrationCode;
                // The left side requires a code of at least eight characters; a shorter code, or a
                // stored string shorter than four characters, throws and is caught below.
                if (registrationCode.Substring(2, 6) == SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) + ObscuredPrefs.GetString(StringDecoder.dhh(""), "")[3].ToString() + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.dhh(""), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecoder.dhh("LW9udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.dhh("LW9udGg="), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1))
                {
                    if (RegistrationValidator.cce(StringDecoder.dhh(""), registrationCode, ObscuredPrefs.GetString(StringDecoder.dhh(""), "")))
                        return StringDecoder.dhh("FHR0");
                }
            }
        }
        catch (Exception)
        {
        }
        // Reached on any mismatch, missing key or exception.
        return StringDecoder.dhh("BmY=");
    }

    public void SetRecordType(string bkz)
    {
        this.recordType = bkz;
    }

    public void SetMode(ViewMode blb)
    {
        this.viewMode = blb;
    }

    /// <summary>
    /// Twin of RunCalculation, with the same gate, parsing and material mapping.
    /// </summary>
    public void UpdateResult()
    {
        if (this.GetRegistrationState() != StringDecoder.dhl(""))
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.dhl(""), StringDecoder.dhl(""));
                dialog.Show();
                dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
            }
            else
                GameObject.Find(StringDecoder.dhl("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
        }
        else
        {
            bool flag = true;
            double result;
            if (!double.TryParse((this.items[1] as InputFieldItem).GetInputDisplayText(0), out result))
            {
                result = 0.0;
                flag = false;
            }
            this.currentCalculation = new HexagonSection();
            HexagonSection simple = this.currentCalculation as HexagonSection;
            simple.SideLength = result;
            switch (this.items[this.items.Length - 2].selectedIndex)
            {
                case 0:
                    simple.Material = MaterialType.Steel;
                    break;
                case 1:
                    simple.Material = MaterialType.StainlessSteel;
                    break;
                case 2:
                    simple.Material = MaterialType.Aluminium;
                    break;
                case 3:
                    simple.Material = MaterialType.Copper;
                    break;
                case 4:
                    simple.Material = MaterialType.Zinc;
                    break;
                case 5:
                    simple.Material = MaterialType.UserDefine;
                    if (!double.TryParse(this.items[this.items.Length - 1].value, out simple.Density))
                    {
                        simple.Density = 0.0;
                        flag = false;
                        break;
                    }
                    break;
            }
            if (!flag)
                new Toast(StringDecoder.dhl(""), false);
            this.currentCalculation.calculation();
            string text = CommonUtils.JoinWithDelimiter(this.currentCalculation.simpleResultOutput());
            this.resultText.text = "";
            ShortcutExtensions46.DOText(this.resultText, text, 1f, false, ScrambleMode.None, null);
        }
    }

    /// <summary>
    /// Index 5 is the user-defined material in the calculation's switch, so only that index shows
    /// the density input.
    /// </summary>
    private void OnShapeChanged(int a)
    {
        if (a == 5)
            this.items[this.items.Length - 1].SetVisible(true);
        else
            this.items[this.items.Length - 1].SetVisible(false);
    }

    /// <summary>
    /// Twin of ToggleResultView.
    /// </summary>
    public void ToggleBigResult()
    {
        Transform transform = GameObject.Find(StringDecoder.dhm("")).transform;
        Text component = transform.Find(StringDecoder.dhm("")).GetComponent<Text>();
        GameObject gameObject1 = transform.Find(StringDecoder.dhm("")).gameObject;
        GameObject gameObject2 = transform.Find(StringDecoder.dhm("")).gameObject;
        GameObject gameObject3 = transform.Find(StringDecoder.dhm("")).gameObject;
        Image component1 = transform.Find(StringDecoder.dhm("")).GetComponent<Image>();
        if (this.CurrentMode == ViewMode.InputData)
        {
            this.CurrentMode = ViewMode.BigResultOutput;
            gameObject1.SetActive(false);
            gameObject3.SetActive(false);
            gameObject2.SetActive(true);
            component.gameObject.SetActive(true);
            component1.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhm(""));
            this.RunCalculation();
            if (this.currentCalculation != null)
                component.text = CommonUtils.JoinWithDelimiter(this.currentCalculation.resultOutput());
        }
        else
        {
            this.CurrentMode = ViewMode.InputData;
            gameObject1.SetActive(true);
            gameObject3.SetActive(true);
            gameObject2.SetActive(false);
            component.gameObject.SetActive(false);
            component1.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhm(""));
            this.RunCalculation();
        }
    }

    /// <summary>
    /// Twin of GoBack.
    /// </summary>
    public void OnActionButtonPressed()
    {
        if (this.CurrentMode == ViewMode.InputData)
        {
            MainManager.nodeID = this.nodeId;
            SceneManager.LoadScene(StringDecoder.dhj(""));
        }
        else
            this.ToggleResultView();
    }

    /// <summary>
    /// Like the other unit handlers, casts the popup index straight to an enum value and saves it
    /// to AppSettings.
    /// </summary>
    private void OnPropertyUnitChanged(int a)
    {
        AppSettings.propertyUnit = (LengthUnit) a;
        new Toast(StringDecoder.dhp(""), false);
    }

    /// <summary>
    /// Twin of InitOutput.
    /// </summary>
    public void ApplyResultStyleDefault()
    {
        _ = GameObject.Find(StringDecoder.dhk("")).transform;
        Text text = this.resultText;
        int num1 = 50;
        text.resizeTextMaxSize = num1;
        double num2 = 1.0;
        text.lineSpacing = (float) num2;
        GameObject.Find(StringDecoder.dhk("")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhk(""));
    }

    /// <summary>
    /// Same field as spriteStr.
    /// </summary>
    public void SetSpriteData(string bla)
    {
        this.spriteData = bla;
    }
}
