/*
 * Runs one steel-weight calculator screen. Start builds the input items for the current node,
 * wires the inputs and dropdowns to Recalculate or to visibility handlers, restores any saved form
 * state and sets up the popup options. Recalculate reads items 1, 2 and 7 and picks a density from
 * the grade dropdown in item 3, or from the typed value in item 4. It writes the weight into item
 * 10, and mode item 5 decides whether item 7 is computed or typed. UpdateResult, gated by
 * CheckRegistration, types a text result into resultText. Form state is saved as XML under the
 * persistent data path and loaded back into items by child position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;
using System.Xml;
using System;
using CodeStage.AntiCheat.Storage;

/// <summary>
/// Implements several InterfaceClass view interfaces so shared UI code can call its save, load,
/// reset and result methods; the layout for this node must supply at least 14 items, because
/// indexes up to 13 are used directly.
/// </summary>
public class GameManager52 : MonoBehaviour , InterfaceClass.IUnitPanel, InterfaceClass.ISectionView, InterfaceClass.IResettable, InterfaceClass.IDataView, InterfaceClass.IResultView, InterfaceClass.INodeSaver
{
    /// <summary>
    /// Filled in Start by BuildHelpLayout; positions 1 to 7, 10, 12 and 13 have fixed roles here,
    /// so most methods depend on Start having run first.
    /// </summary>
    private InterfaceClass.InputItem[] items;

    /// <summary>
    /// Index 0 toggles unit display and index 1 holds the decimal count as text.
    /// </summary>
    private InterfaceClass.PopContainerItem[] popItems;

    private Text resultText;

    /// <summary>
    /// Used to build the layout and popup asset names and the save file name, and passed to
    /// MainManager when leaving the scene.
    /// </summary>
    private string nodeId;
    private string typeStrValue;
    private string spriteStrValue;

    /// <summary>
    /// Written as an attribute of saved XML together with spriteStr; this class only reads it.
    /// </summary>
    public string typeStr
    {
        get
        {
            return typeStrValue;
        }

        set
        {
            typeStrValue = value;
        }
    }

    //点击计算
    public void UpdateResult()
    {
        // Calculation runs only when CheckRegistration returns 10; otherwise senior accounts get a
        // dialog whose first button opens the contact page, and others get the purchase container
        // reopened.
        if (CheckRegistration() != 10)
        {
            if (AppSettings.isSeniorAccount)
            {
                InterfaceClass.ConfirmDialog z = new InterfaceClass.ConfirmDialog(true);
                z.SetTitleAndContent(StringDecoder.cum(""), StringDecoder.cum(""));
                z.Show();
                z.SetButton1Action(delegate () { MainManager.mainManager.OpenContactPage(); });
            }
            else
            {
                GameObject.Find(StringDecoder.cum("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
            }
        }
        else
        {
            bool isAllRight = true;

            // Dropdown item 12 selects the result form: index 1 formats a section weight, and any
            // other index describes plate mass from items 13 and 10.
            if (items[12].selectedIndex == 1)
            {
                double num6 = 0;
                double num1;
                if (!double.TryParse(items[1].value, out num1))
                {
                    isAllRight = false;
                }
                double num2;
                if (!double.TryParse(items[2].value, out num2))
                {
                    isAllRight = false;
                }

                if (!double.TryParse(items[7].value, out num6))
                {
                    isAllRight = false;
                }
                // A parse failure only shows a toast; the formatting below still runs, using 0 for
                // any value TryParse could not read.
                if (!isAllRight)
                {
                    new InterfaceClass.Toast(StringDecoder.cum(""), false);
                }
                // The unit dropdown index is shifted to 1-based, so index 0 reaches the formatter
                // as 1.
                string sss = Algorithm.SteelWeightCalculator.FormatSectionWeightA(items[6].selectedIndex + 1, num2);

                // Clearing first makes DOText type the new string out from empty over one second.
                resultText.text = "";
                resultText.DOText(sss, 1f);
            }
            else
            {

                double num4;
                double num3;
                // Item 13 is the input visible in result mode 0, and item 10 holds the weight last
                // written by Recalculate.
                if (!double.TryParse(items[13].value, out num4))
                {
                    num4 = 0;
                    isAllRight = false;
                }
                if (!double.TryParse(items[10].value, out num3))
                {
                    num3 = 0;
                    isAllRight = false;
                }
                if (!isAllRight)
                {
                    new InterfaceClass.Toast(StringDecoder.cum(""), false);
                }
                string tttResult = Algorithm.SteelWeightCalculator.DescribeSteelPlateMass(num4, num3);
                resultText.text = "";
                resultText.DOText(tttResult, 1f);
            }
        }
    }

    public void OnConfirmClicked()
    {
        UpdateResult();
    }

    /// <summary>
    /// Item 13 is shown only when index 0 is selected and hidden for every other index; no
    /// recalculation follows.
    /// </summary>
    private void OnResultModeChanged(int change)
    {
        if (change == 0)
        {
            items[13].gc.SetActive(true);
            return;
        }
        items[13].gc.SetActive(false);
    }

    //返回  
    public void GoBack()
    {
        // nodeId is handed to MainManager before the scene load replaces this scene.
        MainManager.nodeID = nodeId;
        SceneManager.LoadScene(StringDecoder.cuk(""));
    }

    // Use this for initialization
    private void Start()
    {
        // Must be set first, since the analytics event, layout and popup asset names below are
        // built from it.
        nodeId = StringDecoder.cuj("");

        Umeng.Analytics.Event(StringDecoder.cuj(""));
        Transform transform = GameObject.Find(StringDecoder.cuj("")).transform;

        resultText = transform.Find(StringDecoder.cuj("")).GetComponent<Text>();

        items = InterfaceClass.HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cuj("") + nodeId, this);

        // Custom density (4) and typed length (7) start hidden; when saved state is loaded, the
        // restored dropdowns re-apply visibility through OnRateOptionChanged and OnModeChanged.
        items[4].SetVisible(false);
        items[7].SetVisible(false);
        items[10].FitUnitText();

        // Each wired text input and dropdown ends in Recalculate, directly or after updating
        // visibility; only item 12 instead toggles item 13.
        items[1].AddInputListener(delegate (string change)
        {
            OnInputChanged(change);
        });
        items[2].AddInputListener(delegate (string change)
        {
            OnInputChanged(change);
        });
        items[3].AddDropdownListener(delegate (int change)
        {
            OnRateOptionChanged(change);
        });
        items[4].AddInputListener(delegate (string change)
        {
            OnInputChanged(change);
        });
        items[5].AddDropdownListener(delegate (int change)
        {
            OnModeChanged(change);
        });
        items[6].AddDropdownListener(delegate (int change)
        {
            OnUnitChanged(change);
        });

        items[12].AddDropdownListener(delegate (int change)
        {
            OnResultModeChanged(change);
        });

        items[7].AddInputListener(delegate (string change)
        {
            OnInputChanged(change);
        });

       

        // Loading before the first Recalculate lets the initial result reflect restored values; an
        // empty extraInfo skips loading.
        LoadFormState(AppSettings.extraInfo);
        Recalculate();
        popItems = InterfaceClass.PopFactory.LoadPopItemsFromAsset(StringDecoder.cuj("") + nodeId);

        popItems[0].setElement(AppSettings.isShowUnit);
        popItems[0].addEventListener(delegate (bool change)
        {
            OnShowUnitChanged(change);
        });
        // The popup element takes text, so the integer setting is concatenated with an empty
        // string.
        popItems[1].setElement(AppSettings.Decimal + "");
        popItems[1].addEventListener(delegate (string change)
        {
            OnDecimalChanged(change);
        });
    }

    //保存
    public void SaveFile(string zv)
    {
        // Writes one XML file: a root element carrying a name built from items 1 and 2, the node
        // id, typeStr, spriteStr and the timestamp, then one child per item in array order, the
        // order LoadFormState reads back.
        XmlDocument xmlDocument = new XmlDocument();
        // The file-time tick count goes both into the file name and into an attribute, tying the
        // record to its file.
        string time = System.DateTime.Now.ToFileTime().ToString();

        string s = Application.persistentDataPath + StringDecoder.cuq("") + nodeId + StringDecoder.cuq("jQ==") + time + StringDecoder.cuq("");
        XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.cuq("8GF2ZUZpbGU="));


        xmlElement.SetAttribute(StringDecoder.cuq("5WlsZU5hbWU="), StringDecoder.cuq("") + items[1].value + StringDecoder.cuq("YJc=") + items[2].value);
        xmlElement.SetAttribute(StringDecoder.cuq("93lwZQ=="), this.nodeId);
        xmlElement.SetAttribute(StringDecoder.cuq("93lwZVN0cg=="), this.typeStr);
        xmlElement.SetAttribute(StringDecoder.cuq("8HByaXRlU3Ry"), this.spriteStr);
        xmlElement.SetAttribute(StringDecoder.cuq("52F0ZQ=="), time);

        xmlDocument.AppendChild(xmlElement);

        InterfaceClass.InputItem[] array = items;
        foreach (InterfaceClass.InputItem c in array)
        {
            XmlElement newChild = xmlDocument.CreateElement(StringDecoder.cuq(""));
            xmlElement.AppendChild(c.SaveXml(newChild));
        }
        xmlDocument.Save(s);
        new InterfaceClass.Toast(StringDecoder.cuq("S6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    //返回
    public void ReturnToMainScene()
    {

        MainManager.nodeID = nodeId;
        SceneManager.LoadScene(StringDecoder.cuk(""));

    }

    public void InitOutput()
    {

    }

    public void Cleanup()
    {

    }

    /// <summary>
    /// Produces the same XML file and toast as SaveFile.
    /// </summary>
    public void ExportFormState(string a)
    {
        XmlDocument xmlDocument = new XmlDocument();
        string time = System.DateTime.Now.ToFileTime().ToString();

        string s = Application.persistentDataPath + StringDecoder.cuq("") + nodeId + StringDecoder.cuq("jQ==") + time + StringDecoder.cuq("");
        XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.cuq("8GF2ZUZpbGU="));


        xmlElement.SetAttribute(StringDecoder.cuq("5WlsZU5hbWU="), StringDecoder.cuq("") + items[1].value + StringDecoder.cuq("YJc=") + items[2].value);
        xmlElement.SetAttribute(StringDecoder.cuq("93lwZQ=="), this.nodeId);
        xmlElement.SetAttribute(StringDecoder.cuq("93lwZVN0cg=="), this.typeStr);
        xmlElement.SetAttribute(StringDecoder.cuq("8HByaXRlU3Ry"), this.spriteStr);
        xmlElement.SetAttribute(StringDecoder.cuq("52F0ZQ=="), time);

        xmlDocument.AppendChild(xmlElement);

        foreach (InterfaceClass.InputItem c in items)
        {
            XmlElement newChild = xmlDocument.CreateElement(StringDecoder.cuq(""));
            xmlElement.AppendChild(c.SaveXml(newChild));
        }
        xmlDocument.Save(s);

        new InterfaceClass.Toast(StringDecoder.cuq("S6+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    private void OnUnitChanged(int change)
    {
        Recalculate();
    }

    /// <summary>
    /// Loads a file relative to persistentDataPath and restores by position, child i into items[i];
    /// the file may hold no more children than items has entries, or indexing fails.
    /// </summary>
    public void LoadFormState(string path)
    {
        if (path == "")
        {
            return;
        }

        XmlDocument xmlDocument = new XmlDocument();
        // A null resolver stops the loader from fetching external entities or DTDs referenced by
        // the file.
        xmlDocument.XmlResolver = null;
        string path2 = Application.persistentDataPath + StringDecoder.cur("") + path;
        xmlDocument.Load(path2);

        XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecoder.cur("3mF2ZUZpbGU=")).ChildNodes;
        int count = childNodes.Count;
        for (int i = 0; i < count; i++)
        {
            items[i].LoadXml(childNodes[i]);
        }

        // Re-applies visibility of items 4, 6 and 7 to match the restored dropdowns; each handler
        // also runs Recalculate.
        OnRateOptionChanged(items[3].selectedIndex);
        OnModeChanged(items[5].selectedIndex);

        new InterfaceClass.Toast(StringDecoder.cur(""), false);
    }

    /// <summary>
    /// Fades and clears the item 13 input and the result label; both need a LabelCtrl, found among
    /// item 13's children and on resultText.
    /// </summary>
    public void ClearInputs()
    {
       
        items[13].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public string spriteStr
    {
        get
        {
            return spriteStrValue;
        }

        set
        {
            spriteStrValue = value;
        }
    }

    /// <summary>
    /// Behaves as LoadFormState, including the positional restore and the replayed dropdown
    /// handlers.
    /// </summary>
    public void LoadFormStateFromPath(string zw)
    {
        if (zw == "")
        {
            return;
        }

        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        string path2 = Application.persistentDataPath + StringDecoder.cur("") + zw;
        xmlDocument.Load(path2);

        XmlNodeList childNodes = xmlDocument.SelectSingleNode(StringDecoder.cur("3mF2ZUZpbGU=")).ChildNodes;
        int count = childNodes.Count;
        for (int i = 0; i < count; i++)
        {
            items[i].LoadXml(childNodes[i]);
        }

        OnRateOptionChanged(items[3].selectedIndex);
        OnModeChanged(items[5].selectedIndex);
        new InterfaceClass.Toast(StringDecoder.cur(""), false);

    }

    /// <summary>
    /// Same effect as ClearInputs.
    /// </summary>
    public void ResetLabelControls()
    {
        items[13].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    //激活码验证
    private int CheckRegistration()
    {
        // Returns 10 only when a stored key exists, characters 2 to 7 of the registration code
        // equal a six-character string built from device identifier characters and stored
        // preference values, and the validator accepts the code; any other case, including an
        // exception from a short string, gives -10.
        int result = -10;
        try
        {
            if (ObscuredPrefs.HasKey(StringDecoder.cul("")))
            {
                string registrationCode = AppSettings.registrationCode;
                string a = registrationCode.Substring(2, 6);
                string text =("" + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)) + ObscuredPrefs.GetString(StringDecoder.cul(""), "")[3] + SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1) + ObscuredPrefs.GetInt(StringDecoder.cul(""), 0).ToString().Substring(0, 1) + ObscuredPrefs.GetInt(StringDecoder.cul(""), 0).ToString().Substring(ObscuredPrefs.GetInt(StringDecoder.cul(""), 0).ToString().Length - 1, 1) + SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
                if (a == text && ImageAdapt.RegistrationValidator.cce(StringDecoder.cul(""), registrationCode, ObscuredPrefs.GetString(StringDecoder.cul(""), "")))
                {
                    result = 10;
                    return result;
                }
            }
        }
        catch (Exception)
        {
        }
        return -10;
    }

    //显示单位
    private void OnShowUnitChanged(bool change)
    {
        // Stores the choice in AppSettings and applies it to every item.
        AppSettings.isShowUnit = change;
        foreach (InterfaceClass.InputItem ccc in items)
        {
            ccc.SetUnitVisible(change);
        }
        new InterfaceClass.Toast(StringDecoder.cuo(""), false);
    }

    //单位参数改变的时候，重新计算
    void Recalculate()
    {
        double num = 0;
        double num2 = 0;
        // The grade index picks a density; index 4 replaces it with the custom value typed into
        // item 4, the option OnRateOptionChanged makes visible.
        double num3 = Algorithm.SteelWeightCalculator.SteelDensityByGrade(items[3].selectedIndex);

        bool isAllRight = true;
        double num6 = 0;
        if (!double.TryParse(items[1].value, out num ))
        {
            isAllRight = false;
        }
        if (!double.TryParse(items[2].value, out num2))
        {
            isAllRight = false;
        }
        if (!double.TryParse(items[7].value, out num6))
        {
            isAllRight = false;
        }

        if (items[3].selectedIndex == 4 && !double.TryParse(items[4].value, out num3))
        {
            isAllRight = false;
        }

        // Item 2 larger than item 1 gets its own toast (second argument true) and takes precedence
        // over the parse-failure toast; the calculation still proceeds in both cases.
        if (num2 > num)
        {
            new InterfaceClass.Toast(StringDecoder.cun(""), true);
        }
        else if (!isAllRight)
        {
            new InterfaceClass.Toast(StringDecoder.cun(""), false);
        }

        double num7 = 0;
        // Mode 0 computes num6 through the out parameter and writes it into item 7, which is
        // hidden in that mode; other modes multiply the typed item 7 by a per-meter weight, so 2
        // times 3.5 gives 7.
        if (items[5].selectedIndex == 0)
        {
            num7 = Algorithm.SteelWeightCalculator.CalcSectionWeightA(out num6, items[6].selectedIndex + 1, num, num2, num3);
            items[7].value = Algorithm.AngleFormatter.FormatNumber(num6, true);
        }
        else
        {
            num7 = num6 * Algorithm.SteelWeightCalculator.PipeWeightPerMeter(num, num2, num3);
        }
        // The weight lands in item 10, which UpdateResult later reads for its plate-mass
        // description.
        items[10].value = Algorithm.AngleFormatter.FormatNumber(num7, false);
    }

    //私有方法
    private void OnInputChanged(string change)
    {
        Recalculate();
    }

    //私有方法
    private void OnRateOptionChanged(int change)
    {
        // Index 4 is the custom-density option, the only one that needs item 4.
        if (change == 4)
        {
            items[4].SetVisible(true);
        }
        else
        {
            items[4].SetVisible(false);
        }
        Recalculate();
    }

    //间隔条件切换
    private void OnModeChanged(int change)
    {
        // Mode 0 shows the unit dropdown and hides typed item 7; every other mode reverses that.
        if (change == 0)
        {
            items[6].SetVisible(true);
            items[7].SetVisible(false);
        }
        else
        {
            items[6].SetVisible(false);
            items[7].SetVisible(true);
        }
        Recalculate();
    }

    //显示位数
    private void OnDecimalChanged(string change)
    {
        // Accepts 0 through 10: "3" stores 3, recalculates and confirms; "12" shows the error
        // toast and resets the popup to the current setting; non-numeric text changes nothing.
        int num = 0;
        if (int.TryParse(change, out num))
        {
            if (num >= 0 && num <= 10)
            {
                AppSettings.Decimal = num;
                Recalculate();
                new InterfaceClass.Toast(StringDecoder.cup(""), false);
                return;
            }
            new InterfaceClass.Toast(StringDecoder.cup(""), true);
            popItems[1].setElement(AppSettings.Decimal + "");
        }
    }
}
