/*
 * Runs one calculator screen for H-shaped sections and keeps its inputs and results in step. Start
 * builds the input rows and settings pop-ups, wires their listeners, and may restore a saved case
 * through LoadFile. UpdateResult first checks registration, then reads either the symmetric or the
 * general input group into a new HSectionProperties model, runs its calculation and animates a
 * short result into outputText. ToggleBigResult and GoBack switch between the input view and a
 * full-result view. SaveFile and LoadFile write and read the same per-item XML child order.
 */
using System;
using System.Xml;
using Algorithm;
using Umeng;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.Storage;
using InterfaceClass;

public class GameManager43 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, ICalculationHost
{
    /// <summary>
    /// Layout from Start: index 0 holds the two mode toggles, 1 the symmetric inputs, 2 the general
    /// inputs, Length-2 the material dropdown and Length-1 the density field.
    /// </summary>
    InputItem[] items;
    PopContainerItem[] popItems;

    Text outputText;
    string nodeId;
    Toggle symmetricToggle;
    Toggle generalToggle;

    string _typeStr;
    public string typeStr { get => _typeStr; set => _typeStr = value; }
    string _spriteStr;
    public string spriteStr { get => _spriteStr; set => _spriteStr = value; }

    ViewMode _mode;
    public ViewMode mode { get => _mode; set => _mode = value; }

    /// <summary>
    /// Replaced on every UpdateResult that passes the registration check; it stays null until the
    /// first such call.
    /// </summary>
    BasicClass model;

    /// <summary>
    /// The argument is the material dropdown index; 5 is the user-defined material in UpdateResult,
    /// the only case that reads the density field. Every other index hides it.
    /// </summary>
    void OnSurfaceOptionChanged(int a)
    {
        if (a == 5)
        {
            items[items.Length - 1].SetVisible(true);
        }
        else
        {
            items[items.Length - 1].SetVisible(false);
        }
    }

    public void ToggleBigResult()
    {
        // The objects are looked up again on every call, so the panels must exist in the active
        // scene under these paths.
        Transform listRoot = GameObject.Find(StringDecoder.csi("bGlzdA==")).transform;
        Text resultView = listRoot.Find(StringDecoder.csi("bGlzdC9vdXRwdXQ=")).GetComponent<Text>();
        GameObject structurePanel = listRoot.Find(StringDecoder.csi("bGlzdC9CSUcgTUFTUyBTVFJVQ1RVUkU=")).gameObject;
        GameObject inputPanel = listRoot.Find(StringDecoder.csi("bGlzdC9JTlBVVCBEQVRB")).gameObject;
        GameObject bigButton = listRoot.Find(StringDecoder.csi("bGlzdC9CSUcgQlVUVE9O")).gameObject;
        Image nameImage = listRoot.Find(StringDecoder.csi("bGlzdC9OYW1l")).GetComponent<Image>();
        if (mode == ViewMode.InputData)
        {
            mode = ViewMode.BigResultOutput;
            structurePanel.SetActive(false);
            bigButton.SetActive(false);
            inputPanel.SetActive(true);
            resultView.gameObject.SetActive(true);
            nameImage.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.csi("bGlzdC9OYW1lc3ByaXRlL05hbWUyOg=="));
            // Recomputes before the text is set, so the full output comes from the current inputs.
            UpdateResult();
            // UpdateResult starts a DOText tween; killing tweens on this Text stops an animation
            // from overwriting the full output written below.
            resultView.DOKill();
            // The model stays null when the registration check has failed on every call so far,
            // and then the text is left as it was.
            if (model != null)
            {
                resultView.text = CommonUtils.JoinWithDelimiter(model.resultOutput());
            }
        }
        else
        {
            mode = ViewMode.InputData;
            structurePanel.SetActive(true);
            bigButton.SetActive(true);
            inputPanel.SetActive(false);
            resultView.gameObject.SetActive(false);
            nameImage.sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.csi("bGlzdC9OYW1lc3ByaXRlL05hbWU1"));
            UpdateResult();
        }
    }

    public void GoBack()
    {
        // Only the input view leaves the scene; from the result view, Back first returns to the
        // inputs.
        if (mode == ViewMode.InputData)
        {
            // Stores this screen's id before the scene change so the solution scene can tell which
            // node it came from.
            MainManager.nodeID = nodeId;
            SceneManager.LoadScene(StringDecoder.cse("NUtvZ0FsZ29yaXRobVNvbHV0aW9uU2NlbmU="));
        }
        else
        {
            ToggleBigResult();
        }
    }

    public void InitOutput()
    {
        Transform t = GameObject.Find(StringDecoder.csf("bGlzdA==")).transform;
        outputText.resizeTextMaxSize = 50;
        outputText.lineSpacing = 1;
        GameObject.Find(StringDecoder.csf("bGlzdC9OYW1l")).GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.csf("MTogW+WOi+W8r+mCo+WOi+WKm+mTsOeJqV0="));
    }

    /// <summary>
    /// Any value other than 10 from CheckRegistration stops here, before a model is built.
    /// </summary>
    public void UpdateResult()
    {
        if (CheckRegistration() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetTitleAndContent(StringDecoder.csh(""), StringDecoder.csh(""));
                dialog.Show();
                dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
            }
            else
            {
                GameObject.Find(StringDecoder.csh("bXVzaWM=")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
            return;
        }

        string result = "";
        // Becomes false when a required field does not parse; the calculation still runs with that
        // value as 0.
        bool flag = true;
        if (symmetricToggle.isOn)
        {
            InputFieldItem c1 = items[1] as InputFieldItem;
            double B1, H, t1, tw, r;
            if (!double.TryParse(c1.GetInputDisplayText(0), out B1))
            {
                B1 = 0;
                flag = false;
            }
            if (!double.TryParse(c1.GetInputDisplayText(1), out H))
            {
                H = 0;
                flag = false;
            }
            if (!double.TryParse(c1.GetInputDisplayText(2), out tw))
            {
                tw = 0;
                flag = false;
            }
            if (!double.TryParse(c1.GetInputDisplayText(3), out t1))
            {
                t1 = 0;
                flag = false;
            }
            // The root radius is optional: a blank or unparsable entry becomes 0 without clearing
            // the flag.
            if (!double.TryParse(c1.GetInputDisplayText(4), out r))
            {
                r = 0;
            }

            model = new HSectionProperties();
            HSectionProperties section = model as HSectionProperties;
            // The symmetric group has one width and one flange thickness, each copied to both
            // flanges; for example B1 = 200 and t1 = 12 give 200 and 12 for top and bottom.
            section.FlangeWidthTop = B1;
            section.FlangeWidthBottom = B1;
            section.SectionHeight = H;
            section.TopFlangeThickness = t1;
            section.BottomFlangeThickness = t1;
            section.WebThickness = tw;
            section.RootRadius = r;
            // The indices 0 to 5 must follow the dropdown's option order; any other index leaves
            // the material as HSectionProperties sets it.
            switch (items[items.Length - 2].selectedIndex)
            {
                case 0:
                    section.Material = MaterialType.Steel;
                    break;

                case 1:
                    section.Material = MaterialType.StainlessSteel;
                    break;

                case 2:
                    section.Material = MaterialType.Aluminium;
                    break;

                case 3:
                    section.Material = MaterialType.Copper;
                    break;

                case 4:
                    section.Material = MaterialType.Zinc;
                    break;

                case 5:
                    section.Material = MaterialType.UserDefine;
                    // The density field is only parsed for the user-defined material, and a failed
                    // parse sets it to 0 and clears the flag.
                    if (!double.TryParse(items[items.Length - 1].value, out section.Density))
                    {
                        section.Density = 0;
                        flag = false;
                    }

                    break;
            }
        }
        else
        {
            InputFieldItem c2 = items[2] as InputFieldItem;
            double a1, a2, b1, b2, c, d, r;
            if (!double.TryParse(c2.GetInputDisplayText(0), out a1))
            {
                a1 = 0;
                flag = false;
            }
            if (!double.TryParse(c2.GetInputDisplayText(1), out a2))
            {
                a2 = 0;
                flag = false;
            }
            if (!double.TryParse(c2.GetInputDisplayText(2), out b1))
            {
                b1 = 0;
                flag = false;
            }
            if (!double.TryParse(c2.GetInputDisplayText(3), out b2))
            {
                b2 = 0;
                flag = false;
            }
            if (!double.TryParse(c2.GetInputDisplayText(4), out c))
            {
                c = 0;
                flag = false;
            }
            if (!double.TryParse(c2.GetInputDisplayText(5), out d))
            {
                d = 0;
                flag = false;
            }
            if (!double.TryParse(c2.GetInputDisplayText(6), out r))
            {
                r = 0;
            }

            model = new HSectionProperties();
            HSectionProperties section = model as HSectionProperties;
            // Field order in the general group is top width, bottom width, height, web thickness,
            // then top and bottom flange thickness, so index 3 goes to the web and indices 4 and 5
            // go to the flanges.
            section.FlangeWidthTop = a1;
            section.FlangeWidthBottom = a2;
            section.SectionHeight = b1;
            section.TopFlangeThickness = c;
            section.BottomFlangeThickness = d;
            section.WebThickness = b2;
            section.RootRadius = r;
            switch (items[items.Length - 2].selectedIndex)
            {
                case 0:
                    section.Material = MaterialType.Steel;
                    break;

                case 1:
                    section.Material = MaterialType.StainlessSteel;
                    break;

                case 2:
                    section.Material = MaterialType.Aluminium;
                    break;

                case 3:
                    section.Material = MaterialType.Copper;
                    break;

                case 4:
                    section.Material = MaterialType.Zinc;
                    break;

                case 5:
                    section.Material = MaterialType.UserDefine;
                    if (!double.TryParse(items[items.Length - 1].value, out section.Density))
                    {
                        section.Density = 0;
                        flag = false;
                    }

                    break;
            }
        }

        if (!flag)
        {
            new Toast(StringDecoder.csh("sPaUsNmVouaokeaVsOagvOW8j+mUmeivr+aIlumTreeJqemHjee9ruOAgg=="), false);
        }

        model.calculation();
        // Only the short result is shown here; ToggleBigResult writes the full output.
        result = CommonUtils.JoinWithDelimiter(model.simpleResultOutput());

        // Clearing first makes the one-second DOText animation type the result from empty.
        outputText.text = "";
        outputText.DOText(result, 1);
    }

    /// <summary>
    /// Returns 10 only when a stored registration key exists, characters 2 to 7 of the registration
    /// code match a six-character value built from this device, and the validator accepts the code.
    /// Every other result, and any exception, gives -10.
    /// </summary>
    int CheckRegistration()
    {
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.csg("y5r20Km")))
            {
                string str = AppSettings.registrationCode;
                // Substring throws if the code is shorter than eight characters, and the catch
                // below turns that into -10.
                string head = str.Substring(2, 6);
                // Characters are taken in this order: the ninth and fourth characters of the
                // lower- and upper-case device identifier, the fourth character of a stored
                // string, the first character of one stored int, the last character of another,
                // and the first character of the identifier.
                string compose = (
                SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1) +
                ObscuredPrefs.GetString(StringDecoder.csg("u5bK5YWz"), "")[3].ToString() +
                SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) +
                ObscuredPrefs.GetInt(StringDecoder.csg("Es6lmerp"), 0).ToString().Substring(0, 1) +
                ObscuredPrefs.GetInt(StringDecoder.csg("+29udGg="), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.csg("+29udGg="), 0).ToString().Length - 1, 1) +
                SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                );
                if (head == compose)
                {
                    if (ImageAdapt.RegistrationValidator.cce(StringDecoder.csg("5bqP5YiX5Y+3"), str, ObscuredPrefs.GetString(StringDecoder.csg("5Yqg5a+G"), "")))
                    {
                        return 10;
                    }
                }
            }
        }
        catch (Exception)
        { }

        return -10;
    }

    void SetMassUnit(int a)
    {
        // The pop-up's option index is cast straight to the enum, so the option order must match
        // the MassUnit values.
        AppSettings.massUnit = (MassUnit)a;
        new Toast(StringDecoder.csn("U3VjY2Vzc2Z1bGx5IFNldA=="), false);
    }

    /// <summary>
    /// Both toggles call this, and it reads symmetricToggle rather than the argument, so the two
    /// calls made during one switch end in the same state.
    /// </summary>
    void OnInputModeToggled(bool a)
    {
        if (symmetricToggle.isOn)
        {
            items[1].SetVisible(true);
            items[2].SetVisible(false);
            // The help image follows the input group that is shown.
            HelpImageCtrl.helpImageCtrl.SetHelpImageByName(StringDecoder.csj("OzMx"));
        }
        else
        {
            items[2].SetVisible(true);
            items[1].SetVisible(false);
            HelpImageCtrl.helpImageCtrl.SetHelpImageByName(StringDecoder.csj("OzMy"));
        }
    }

    void Start()
    {
        nodeId = StringDecoder.csd("izM=");
        // Reports an analytics event named by the node id on each scene start.
        Umeng.Analytics.Event(nodeId);
        Transform root = GameObject.Find(StringDecoder.csd("aG9tZXBhZ2U=")).transform;
        outputText = root.Find(StringDecoder.csd("bGlzdC9vdXRwdXQ=")).GetComponent<Text>();
        items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.csd("521scy84Mw=="), this);
        // The listener is added before LoadFile so the restored material can set the density
        // field's visibility.
        items[items.Length - 2].AddDropdownListener(OnSurfaceOptionChanged);
        items[items.Length - 1].FitUnitText();
        items[items.Length - 1].SetVisible(false);
        ToggleItem c = items[0] as ToggleItem;
        symmetricToggle = c.toggles[0];
        generalToggle = c.toggles[1];
        // Hiding the general group makes the symmetric inputs the starting mode.
        items[2].SetVisible(false);
        symmetricToggle.onValueChanged.AddListener(OnInputModeToggled);
        generalToggle.onValueChanged.AddListener(OnInputModeToggled);
        // Must run after items is built, because LoadFile fills each item by index; an empty
        // extraInfo skips loading.
        LoadFile(AppSettings.extraInfo);

        popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.csd("521scy84Mw=="));
        // Each pop-up starts at the stored setting and then writes changes back to AppSettings;
        // indices 0 to 4 are decimals, area, property, mass and the second area setting.
        popItems[0].setElement(AppSettings.Decimal.ToString());
        popItems[0].addEventListener(SetDecimal);
        popItems[1].setElement((int)AppSettings.areaUnit);
        popItems[1].addEventListener(SetAreaUnit);
        popItems[2].setElement((int)AppSettings.propertyUnit);
        popItems[2].addEventListener(SetPropertyUnit);
        popItems[3].setElement((int)AppSettings.massUnit);
        popItems[3].addEventListener(SetMassUnit);
        popItems[4].setElement((int)AppSettings.sAreaUnit);
        popItems[4].addEventListener(SetSAreaUnit);
    }

    void SetPropertyUnit(int op)
    {
        AppSettings.propertyUnit = (LengthUnit)op;
        new Toast(StringDecoder.csm("U3VjY2Vzc2Z1bGx5IFNldA=="), false);
    }

    void SetDecimal(string op)
    {
        int num = 0;
        // Text that is not an integer is ignored, with no toast and no change.
        if (int.TryParse(op, out num))
        {
            // Only 0 to 10 inclusive is kept; for example, 12 shows the failure toast and puts the
            // pop-up back to the current value.
            if (num >= 0 && num <= 10)
            {
                AppSettings.Decimal = num;
                new Toast(StringDecoder.csk("U3VjY2Vzc2Z1bGx5IFNldA=="), false);
            }
            else
            {
                new Toast(StringDecoder.csk("RmFpbGVkIE1vcmUgdGhhbiByYW5nZSBvZiB2YWx1ZQ=="), true);
                popItems[0].setElement(AppSettings.Decimal.ToString());
            }
        }
    }

    public void SaveFile(string savePath)
    {
        XmlDocument xmlDocument = new XmlDocument();
        // The file-time stamp is in both the file name and an attribute, so each save makes a new
        // file.
        string ss = DateTime.Now.ToFileTime().ToString();
        string filePath = Application.persistentDataPath + StringDecoder.csp("L1VzZXJEYXRhL0Nhc2UvNDE=") + nodeId + StringDecoder.csp("9Q==") + ss + StringDecoder.csp("Lnhtbg==");
        XmlElement xml_saveFile = xmlDocument.CreateElement(StringDecoder.csp("iGF2ZUZpbGU="));
        string property = "";
        InputFieldItem items_2 = null;
        // The summary attribute joins input values 1 and 0 in symmetric mode, or 2, 0 and 1 in
        // general mode, with fixed strings in between.
        if (symmetricToggle.isOn)
        {
            items_2 = items[1] as InputFieldItem;
            property = StringDecoder.csp("k+Wei+mSog==") + items_2.GetInputValue(1) + StringDecoder.csp("GJc=") + items_2.GetInputValue(0);
        }
        else
        {
            items_2 = items[2] as InputFieldItem;
            property = StringDecoder.csp("k+Wei+mSog==") + items_2.GetInputValue(2) + StringDecoder.csp("GJc=") + items_2.GetInputValue(0) + StringDecoder.csp("GJc=") + items_2.GetInputValue(1);
        }

        xml_saveFile.SetAttribute(StringDecoder.csp("dmFsdWU="), property);
        xml_saveFile.SetAttribute(StringDecoder.csp("j3lwZQ=="), nodeId);

        xml_saveFile.SetAttribute(StringDecoder.csp("j3lwZVN0cg=="), StringDecoder.csp("PISK5o6l") + typeStr);
        xml_saveFile.SetAttribute(StringDecoder.csp("iHByaXRlU3Ry"), spriteStr);
        xml_saveFile.SetAttribute(StringDecoder.csp("n2F0ZQ=="), ss);
        xmlDocument.AppendChild(xml_saveFile);

        // One child element per item, in items order; LoadFile reads them back by position, so the
        // two loops must list the same items in the same order.
        foreach (InputItem item in items)
        {
            XmlElement xml_cache = xmlDocument.CreateElement(StringDecoder.csp("Y2FjaGU="));
            xml_saveFile.AppendChild(item.SaveXml(xml_cache));
        }

        xmlDocument.Save(filePath);
        new Toast(StringDecoder.csp("M6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    void SetAreaUnit(int op)
    {
        AppSettings.areaUnit = (LengthUnit)op;
        new Toast(StringDecoder.csl("U3VjY2Vzc2Z1bGx5IFNldA=="), false);
    }

    void SetSAreaUnit(int op)
    {
        AppSettings.sAreaUnit = (LengthUnit)op;
        new Toast(StringDecoder.cso("U3VjY2Vzc2Z1bGx5IFNldA=="), false);
    }

    public void LoadFile(string readPath)
    {
        // An empty name means there is nothing to restore, which is the usual case from Start.
        if (readPath == "")
        {
            return;
        }

        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, XmlDocument does not fetch external entities or DTDs while loading.
        xmlDocument.XmlResolver = null;
        string filePath = Application.persistentDataPath + StringDecoder.csq("L1VzZXJEYXRhL0Nhc2UvNDE=") + readPath;
        xmlDocument.Load(filePath);
        // Child nodes are taken by index; fewer children than items leaves a null node for the
        // items past the end.
        XmlNodeList xml_cacheNode = xmlDocument.SelectSingleNode(StringDecoder.csq("Y2F2ZUZpbGU=")).ChildNodes;

        for (int j = 0; j < items.Length; j++)
        {
            items[j].LoadXml(xml_cacheNode[j]);
        }

        // Restoring the dropdown does not call this method here, so it is called directly to match
        // the density field's visibility to the loaded material.
        OnSurfaceOptionChanged(items[items.Length - 2].selectedIndex);
        new Toast(StringDecoder.csq("6KaG55uW5pWw5o2u5a6M5q+V77yBCuivt+i/lOWbnumcgOimgeeVjOmdoueahOaWueahiOWIl+ihqOmAieaLqeW5tuOAgg=="), false);
    }
}
