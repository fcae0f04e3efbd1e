/*
 * Drives one calculator panel for a rectangular hollow section. On start it builds the input
 * layout and option popups from assets keyed by the panel's node id, wires toggle, dropdown and
 * popup listeners, and restores the saved input file named in AppSettings.extraInfo. UpdateResult
 * runs only when CheckRegistration returns its success code; it parses the inputs into a
 * RectangularHollowSection, calculates, and animates the short result. ToggleBigResult switches
 * between input mode and full-result mode, and GoBack either leaves the scene or returns to input
 * mode. SaveFile and LoadFile write and read each item's state as XML children in item order, so
 * both depend on the items array keeping its layout.
 */
using Algorithm;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using System;
using System.Xml;
using Umeng;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager816 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost
{
    /// <summary>
    /// Layout by position: index 0 holds the two toggles, index 1 the numeric inputs (width,
    /// height, thickness, radius at 0 to 3), the second-to-last the material dropdown and the last
    /// the custom density field.
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Indices 0 to 4 are decimals, area unit, property unit, mass unit and surface-area unit, each
    /// mirrored into AppSettings.
    /// </summary>
    private PopContainerItem[] popItems;
    private Text resultText;
    private string nodeId;
    private Toggle firstToggle;
    private Toggle secondToggle;
    private string typeName;
    private string spriteName;
    private ViewMode viewMode;
    /// <summary>
    /// Holds the model built by the latest UpdateResult; it stays null while registration fails,
    /// because UpdateResult returns before assigning it.
    /// </summary>
    private BasicClass calculator;

    public string spriteStr
    {
        get { return spriteName; }
        set { spriteName = value; }
    }

    public string typeStr
    {
        get { return typeName; }
        set { typeName = value; }
    }

    public ViewMode CurrentMode
    {
        get { return viewMode; }
        set { viewMode = value; }
    }

    private void Start()
    {
        // The node id is needed first: the analytics event, the layout asset name and the popup
        // asset name all use it.
        nodeId = StringDecoder.dhu("dDE2");
        Analytics.Event(nodeId);
        Transform panel = GameObject.Find(StringDecoder.dhu("")).transform;
        resultText = panel.Find(StringDecoder.dhu("")).GetComponent<Text>();
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dhu("FG1scy8=") + nodeId, this);
        // Listener wiring depends on the layout order, where the dropdown sits second to last and
        // the density field last.
        items[items.Length - 2].AddDropdownListener(new UnityAction<int>(OnSelectionChanged));
        items[items.Length - 1].FitUnitText();
        // The density field starts hidden and is shown only while the dropdown is on the
        // user-defined entry.
        items[items.Length - 1].SetVisible(false);
        ToggleItem toggleItem = items[0] as ToggleItem;
        firstToggle = toggleItem.toggles[0];
        secondToggle = toggleItem.toggles[1];
        items[2].SetVisible(false);
        firstToggle.onValueChanged.AddListener(OnToggleChanged);
        secondToggle.onValueChanged.AddListener(OnToggleChanged);
        // Must run after the layout is built, since it loads into the existing items; an empty
        // extraInfo loads nothing.
        LoadFile(AppSettings.extraInfo);
        popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.dhu("FG1scy8=") + nodeId);
        // Each popup first shows the value currently stored in AppSettings, then gets the handler
        // that writes changes back.
        popItems[0].setElement(string.Concat(AppSettings.Decimal));
        popItems[0].addEventListener(new UnityAction<string>(OnDecimalChanged));
        popItems[1].setElement((int)AppSettings.areaUnit);
        popItems[1].addEventListener(new UnityAction<int>(OnAreaUnitChanged));
        popItems[2].setElement((int)AppSettings.propertyUnit);
        popItems[2].addEventListener(new UnityAction<int>(OnPropertyUnitChanged));
        popItems[3].setElement((int)AppSettings.massUnit);
        popItems[3].addEventListener(new UnityAction<int>(OnMassUnitChanged));
        popItems[4].setElement((int)AppSettings.sAreaUnit);
        popItems[4].addEventListener(new UnityAction<int>(OnSurfaceAreaUnitChanged));
    }

    private void OnSelectionChanged(int index)
    {
        // Index 5 is the user-defined material, the only case where UpdateResult reads a density
        // from the last item.
        if (index == 5)
        {
            items[items.Length - 1].SetVisible(true);
            return;
        }
        items[items.Length - 1].SetVisible(false);
    }

    /// <summary>
    /// Accepts 0 to 10 inclusive: "3" is stored with a confirmation toast, while "12" gives an
    /// error toast and resets the popup to the stored value. Text that does not parse is ignored,
    /// with no toast and no reset.
    /// </summary>
    private void OnDecimalChanged(string text)
    {
        int decimals = 0;
        if (int.TryParse(text, out decimals))
        {
            if (decimals >= 0 && decimals <= 10)
            {
                AppSettings.Decimal = decimals;
                new Toast(StringDecoder.dib(""), false);
                return;
            }
            new Toast(StringDecoder.dib(""), true);
            popItems[0].setElement(string.Concat(AppSettings.Decimal));
        }
    }

    private void OnAreaUnitChanged(int index)
    {
        // The index is cast straight to the enum, so the popup's option order must match the
        // enum's value order.
        AppSettings.areaUnit = (LengthUnit)index;
        new Toast(StringDecoder.dic(""), false);
    }

    private void OnPropertyUnitChanged(int index)
    {
        AppSettings.propertyUnit = (LengthUnit)index;
        new Toast(StringDecoder.did(""), false);
    }

    private void OnMassUnitChanged(int index)
    {
        AppSettings.massUnit = (MassUnit)index;
        new Toast(StringDecoder.die(""), false);
    }

    private void OnSurfaceAreaUnitChanged(int index)
    {
        AppSettings.sAreaUnit = (LengthUnit)index;
        new Toast(StringDecoder.dif(""), false);
    }

    /// <summary>
    /// The argument is ignored and firstToggle is read directly, so the result is the same
    /// whichever toggle fired. The fourth input and its label are shown only when the first toggle
    /// is on, the same condition under which UpdateResult reads a radius.
    /// </summary>
    private void OnToggleChanged(bool isOn)
    {
        InputFieldItem inputs = items[1] as InputFieldItem;
        if (firstToggle.isOn)
        {
            inputs.superInputFields[3].gameObject.SetActive(true);
            inputs.keyboardInputFields[3].gameObject.SetActive(true);
            inputs.objTransform.Find(StringDecoder.dia("")).gameObject.SetActive(true);
            return;
        }
        inputs.superInputFields[3].gameObject.SetActive(false);
        inputs.keyboardInputFields[3].gameObject.SetActive(false);
        inputs.objTransform.Find(StringDecoder.dia("")).gameObject.SetActive(false);
    }

    public void SaveFile(string a)
    {
        XmlDocument document = new XmlDocument();
        // ToFileTime gives a tick count as a long, so each save gets a new file name, and the same
        // stamp is stored in the root attribute.
        string time = DateTime.Now.ToFileTime().ToString();
        string path = Application.persistentDataPath + StringDecoder.dig("") + nodeId + StringDecoder.dig("Eg==") + time + StringDecoder.dig("EnhtbA==");
        XmlElement root = document.CreateElement(StringDecoder.dig("b2F2ZUZpbGU="));
        InputFieldItem inputs = items[1] as InputFieldItem;
        // The display name joins the raw values of the first three inputs.
        string fileName = StringDecoder.dig("") + inputs.GetInputValue(0) + StringDecoder.dig("/5c=") + inputs.GetInputValue(1) + StringDecoder.dig("/5c=") + inputs.GetInputValue(2);
        root.SetAttribute(StringDecoder.dig("emlsZU5hbWU="), fileName);
        root.SetAttribute(StringDecoder.dig(""), nodeId);
        root.SetAttribute(StringDecoder.dig(""), typeName);
        root.SetAttribute(StringDecoder.dig("b3ByaXRlU3Ry"), spriteName);
        root.SetAttribute(StringDecoder.dig("eGF0ZQ=="), time);
        document.AppendChild(root);
        // One child element per item, in array order; LoadFile relies on that order.
        foreach (InputItem item in items)
        {
            XmlElement element = document.CreateElement(StringDecoder.dig(""));
            root.AppendChild(item.SaveXml(element));
        }
        document.Save(path);
        new Toast(StringDecoder.dig("1K+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    public void LoadFile(string a)
    {
        if (a == "")
        {
            return;
        }
        XmlDocument document = new XmlDocument();
        // With the resolver cleared, the loaded document's external references are not fetched.
        document.XmlResolver = null;
        // The file name is taken relative to the persistent data path, the same folder SaveFile
        // writes under.
        string path = Application.persistentDataPath + StringDecoder.dih("") + a;
        document.Load(path);
        XmlNodeList nodes = document.SelectSingleNode(StringDecoder.dih("WWF2ZUZpbGU=")).ChildNodes;
        for (int i = 0; i < items.Length; i++)
        {
            // Saved nodes are matched to items by position only, so the file must come from the
            // same layout.
            items[i].LoadXml(nodes[i]);
        }
        // Re-applied so the density field's visibility matches the loaded material selection.
        OnSelectionChanged(items[items.Length - 2].selectedIndex);
        new Toast(StringDecoder.dih(""), false);
    }

    public void UpdateResult()
    {
        // When unregistered, senior accounts get a dialog whose button opens the contact page,
        // others get the purchase container, and nothing is calculated.
        if (CheckRegistration() != 7867)
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.dhx(""), StringDecoder.dhx(""));
                dialog.Show();
                dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
                return;
            }
            GameObject.Find(StringDecoder.dhx("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            return;
        }
        // A field that fails to parse becomes 0 and clears this flag, but the calculation still
        // runs. For example, a width of "abc" gives width 0, a warning toast, and results computed
        // with zero width.
        bool valid = true;
        InputFieldItem inputs = items[1] as InputFieldItem;
        double width;
        if (!double.TryParse(inputs.GetInputDisplayText(0), out width))
        {
            width = 0d;
            valid = false;
        }
        double height;
        if (!double.TryParse(inputs.GetInputDisplayText(1), out height))
        {
            height = 0d;
            valid = false;
        }
        double thickness;
        if (!double.TryParse(inputs.GetInputDisplayText(2), out thickness))
        {
            thickness = 0d;
            valid = false;
        }
        RectangularHollowSection model = new RectangularHollowSection();
        calculator = model;
        model.Width = width;
        model.Height = height;
        model.Thickness = thickness;
        // A radius is read and AutoRadius set only when the first toggle is on; otherwise the
        // fourth input is ignored.
        if (firstToggle.isOn)
        {
            double radius;
            if (!double.TryParse(inputs.GetInputDisplayText(3), out radius))
            {
                radius = 0d;
                valid = false;
            }
            model.OuterRadius = radius;
            model.AutoRadius = true;
        }
        else
        {
            model.AutoRadius = false;
        }
        // A selected index outside 0 to 5 leaves the model's default material unchanged.
        switch (items[items.Length - 2].selectedIndex)
        {
            case 0:
                model.Material = MaterialType.Steel;
                break;
            case 1:
                model.Material = MaterialType.StainlessSteel;
                break;
            case 2:
                model.Material = MaterialType.Aluminium;
                break;
            case 3:
                model.Material = MaterialType.Copper;
                break;
            case 4:
                model.Material = MaterialType.Zinc;
                break;
            case 5:
                model.Material = MaterialType.UserDefine;
                // The density is parsed straight into the model's field.
                if (!double.TryParse(items[items.Length - 1].value, out model.Density))
                {
                    model.Density = 0d;
                    valid = false;
                }
                break;
        }
        if (!valid)
        {
            new Toast(StringDecoder.dhx(""), false);
        }
        calculator.calculation();
        string result = CommonUtils.JoinWithDelimiter(calculator.simpleResultOutput());
        // The text is cleared so the tween types the new result in over one second, instead of
        // starting from the old text.
        resultText.text = "";
        resultText.DOText(result, 1f, false, ScrambleMode.None, null);
    }

    /// <summary>
    /// Caps the result text's font size, sets line spacing to 1 and loads the panel's image sprite.
    /// </summary>
    public void InitOutput()
    {
        resultText.resizeTextMaxSize = 50;
        resultText.lineSpacing = 1f;
        GameObject.Find(StringDecoder.dhw("")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhw(""));
    }

    public void GoBack()
    {
        if (CurrentMode == ViewMode.InputData)
        {
            // Records this panel's node id in MainManager before leaving the scene; outside input
            // mode, back only returns to input mode.
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene(StringDecoder.dhv(""));
            return;
        }
        ToggleBigResult();
    }

    public void ToggleBigResult()
    {
        // The panel objects are looked up by name on every call, not cached.
        Transform panel = GameObject.Find(StringDecoder.dhz("")).transform;
        Text bigResultText = panel.Find(StringDecoder.dhz("")).GetComponent<Text>();
        GameObject inputPanel = panel.Find(StringDecoder.dhz("")).gameObject;
        GameObject resultPanel = panel.Find(StringDecoder.dhz("")).gameObject;
        GameObject optionPanel = panel.Find(StringDecoder.dhz("")).gameObject;
        Image switchImage = panel.Find(StringDecoder.dhz("")).GetComponent<Image>();
        if (CurrentMode == ViewMode.InputData)
        {
            CurrentMode = ViewMode.BigResultOutput;
            inputPanel.SetActive(false);
            optionPanel.SetActive(false);
            resultPanel.SetActive(true);
            bigResultText.gameObject.SetActive(true);
            switchImage.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhz(""));
            // Recomputes before showing the full output; the null check covers an unregistered
            // app, where UpdateResult never set a calculator.
            UpdateResult();
            if (calculator != null)
                bigResultText.text = CommonUtils.JoinWithDelimiter(calculator.resultOutput());
            return;
        }
        CurrentMode = ViewMode.InputData;
        inputPanel.SetActive(true);
        optionPanel.SetActive(true);
        resultPanel.SetActive(false);
        bigResultText.gameObject.SetActive(false);
        switchImage.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.dhz(""));
        // Leaving big-result mode also recomputes the short result.
        UpdateResult();
    }

    /// <summary>
    /// Returns 7867 only when the stored key exists, characters 2 to 7 of the registration code
    /// equal six characters taken from the device identifier and stored preferences, and
    /// RegistrationValidator.cce also agrees. Any mismatch, or any exception such as a string too
    /// short for Substring, returns -123.
    /// </summary>
    private int CheckRegistration()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.dhy("")))
            {
                string code = AppSettings.registrationCode;
                string codePart = code.Substring(2, 6);
                string[] expected = new string[6];
                expected[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
                expected[1] = ObscuredPrefs.GetString(StringDecoder.dhy(""), "")[3].ToString();
                expected[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
                // Uses the first digit of the stored integer.
                expected[3] = ObscuredPrefs.GetInt(StringDecoder.dhy(""), 0).ToString().Substring(0, 1);
                string number = ObscuredPrefs.GetInt(StringDecoder.dhy(""), 0).ToString();
                // Uses the last digit of the stored integer, found from its string length.
                expected[4] = number.Substring(ObscuredPrefs.GetInt(StringDecoder.dhy(""), 0).ToString().Length - 1, 1);
                expected[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (codePart == string.Concat(expected) && RegistrationValidator.cce(StringDecoder.dhy(""), code, ObscuredPrefs.GetString(StringDecoder.dhy(""), "")))
                {
                    return 7867;
                }
            }
        }
        catch (Exception)
        {
        }
        return -123;
    }
}
