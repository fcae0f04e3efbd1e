/*
 * Drives one calculation screen in a Unity scene. Start builds the input layout, copies the shared
 * XML node's attributes into the inputs and fields, and then fills the two dropdowns from lists
 * chosen by the node's numeric ID. UpdateResult reads the numeric input, the core type and the
 * strength, hands them with the ID and range to Algorithm.CableCalculator, and animates the
 * formatted text into the result label. The XML node lives in the static GameManagerHelper.node
 * and is shared with other scenes; SaveFile writes a small XML file describing it, and GoBack
 * passes nodeID to MainManager before leaving.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DG.Tweening;
using InterfaceClass;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Implements the screen callbacks for the shared UI framework; the interfaces decide which of
/// these public methods the framework calls.
/// </summary>
public class GameManager73 : MonoBehaviour, ISectionView, IDataView, INodeSaver, IResultView, IResettable, IUnitPanel
{
    /// <summary>
    /// Filled by HelpLayoutBuilder in Start. The indices used are fixed: 0 to 2 take node
    /// attributes, 5 is the numeric input, 6 is the core type dropdown, 7 is the strength dropdown,
    /// and 8 is the custom strength input.
    /// </summary>
    private InputItem[] items;
    /// <summary>
    /// Index 0 is the unit-visibility toggle and index 1 is the decimal-places field.
    /// </summary>
    private PopContainerItem[] popItems;
    private UnityEngine.UI.Text resultText;
    private string nodeID;
    private string typeText;
    private string spriteText;
    /// <summary>
    /// Parsed from a node attribute in LoadNode; it selects the dropdown contents and is passed to
    /// the calculator.
    /// </summary>
    private int ID;
    /// <summary>
    /// Filled from the two halves of a range attribute split on '~'. They stay 0 if either half
    /// fails to parse.
    /// </summary>
    private double rangeMin;
    private double rangeMax;

    /// <summary>
    /// The order matters here. The layout must exist before LoadNode writes into items, and
    /// LoadNode must run before the switches because it sets ID.
    /// </summary>
    private void Start()
    {
        Umeng.Analytics.Event(StringDecoder.dbq("VTM="));
        this.nodeID = StringDecoder.dbq("VTM=");
        UnityEngine.Transform transform = GameObject.Find(StringDecoder.dbq("")).transform;
        this.resultText = transform.Find(StringDecoder.dbq("")).GetComponent<UnityEngine.UI.Text>();
        // Shows a one-time message when AppSettings.extraInfo is non-empty.
        this.LoadFile(AppSettings.extraInfo);
        this.items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.dbq("Om1scy8=") + this.nodeID, this);
        this.LoadNode(GameManagerHelper.node);
        this.items[7].AddDropdownListener(new UnityAction<int>(this.OnStrengthChanged));
        // The custom strength input starts hidden, and OnStrengthChanged reveals it.
        this.items[8].SetVisible(false);
        List<string> list = new List<string>();
        string[] array = null;
        // Picks the core type labels and their per-option help strings by ID; help entries pair
        // with labels by position. An ID outside every case leaves list empty and array null.
        switch (this.ID)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 22:
                list.Add(StringDecoder.dbq("i5Ki6Iqv"));
                array = new string[]
                {
                    StringDecoder.dbq("NUM=")
                };
                break;
            case 5:
            case 6:
            case 9:
            case 19:
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq("h6SN5ZCI6Iqv"));
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq(""));
                array = new string[]
                {
                    StringDecoder.dbq("LEZD"),
                    StringDecoder.dbq("MUZD"),
                    StringDecoder.dbq("IUM="),
                    StringDecoder.dbq("MVBD"),
                    StringDecoder.dbq(""),
                    StringDecoder.dbq("NVND")
                };
                break;
            case 7:
            case 8:
            case 12:
            case 17:
            case 18:
            case 26:
            case 27:
            case 28:
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq("h6SN5ZCI6Iqv"));
                list.Add(StringDecoder.dbq(""));
                array = new string[]
                {
                    StringDecoder.dbq("LEZD"),
                    StringDecoder.dbq("MUZD"),
                    StringDecoder.dbq("IUM="),
                    StringDecoder.dbq("MVBD")
                };
                break;
            case 10:
            case 11:
            case 13:
            case 15:
            case 16:
            case 20:
            case 21:
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq("h6SN5ZCI6Iqv"));
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq(""));
                array = new string[]
                {
                    StringDecoder.dbq("LEZD"),
                    StringDecoder.dbq("MUZD"),
                    StringDecoder.dbq("IUM="),
                    StringDecoder.dbq("MVBD"),
                    StringDecoder.dbq("")
                };
                break;
            case 23:
            case 24:
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq("h6SN5ZCI6Iqv"));
                list.Add(StringDecoder.dbq(""));
                list.Add(StringDecoder.dbq(""));
                array = new string[]
                {
                    StringDecoder.dbq("LEZD"),
                    StringDecoder.dbq("MUZD"),
                    StringDecoder.dbq("IUM="),
                    StringDecoder.dbq("MVBD"),
                    StringDecoder.dbq("NVND"),
                    null
                };
                break;
            case 14:
                list.Add(StringDecoder.dbq(""));
                array = new string[]
                {
                    StringDecoder.dbq("LEZD")
                };
                break;
            case 25:
                list.Add(StringDecoder.dbq(""));
                array = new string[]
                {
                    StringDecoder.dbq("NVND")
                };
                break;
        }
        this.items[6].gc.GetComponentInChildren<UnityEngine.UI.Dropdown>().AddOptions(list);
        this.items[6].gc.GetComponentInChildren<DropdownCtrl>().SetOptionsHelpStrs(array);
        // IDs 7, 8 and 12 get two strength options, IDs 11, 20, 22, 23 and 25 get four, and the
        // other listed IDs get three.
        List<string> list2 = new List<string>();
        switch (this.ID)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 9:
            case 10:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 21:
            case 24:
            case 26:
            case 27:
            case 28:
                list2.Add(StringDecoder.dbq("UzU3ME1QYQ=="));
                list2.Add(StringDecoder.dbq("Uzc3ME1QYQ=="));
                list2.Add(StringDecoder.dbq("Uzk2ME1QYQ=="));
                break;
            case 7:
            case 8:
            case 12:
                list2.Add(StringDecoder.dbq("UzU3ME1QYQ=="));
                list2.Add(StringDecoder.dbq("Uzc3ME1QYQ=="));
                break;
            case 11:
            case 20:
            case 22:
            case 23:
            case 25:
                list2.Add(StringDecoder.dbq("UzU3ME1QYQ=="));
                list2.Add(StringDecoder.dbq("Uzc3ME1QYQ=="));
                list2.Add(StringDecoder.dbq("Uzk2ME1QYQ=="));
                list2.Add(StringDecoder.dbq("UDE2ME1QYQ=="));
                break;
        }
        // This option is appended for every ID, so the strength dropdown is never empty. It is the
        // option that UpdateResult and OnStrengthChanged treat as custom input.
        list2.Add(StringDecoder.dbq(""));
        this.items[7].gc.GetComponentInChildren<UnityEngine.UI.Dropdown>().AddOptions(list2);
        // Uses the same asset path prefix plus nodeID as the help layout.
        this.popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.dbq("Om1scy8=") + this.nodeID);
        this.popItems[0].setElement(AppSettings.isShowUnit);
        this.popItems[0].addEventListener(new UnityAction<bool>(this.OnShowUnitChanged));
        // The current decimal setting is shown as text; OnDecimalChanged parses it back.
        this.popItems[1].setElement(string.Concat(AppSettings.Decimal));
        this.popItems[1].addEventListener(new UnityAction<string>(this.OnDecimalChanged));
    }

    public string spriteStr
    {
        get
        {
            return this.spriteText;
        }
        set
        {
            this.spriteText = value;
        }
    }

    public string typeStr
    {
        get
        {
            return this.typeText;
        }
        set
        {
            this.typeText = value;
        }
    }

    /// <summary>
    /// Proxies the static GameManagerHelper.node, so any write here is seen by every scene that
    /// reads it.
    /// </summary>
    private System.Xml.XmlNode node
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

    private System.Xml.XmlAttributeCollection nodeAttributes
    {
        get
        {
            return this.node.Attributes;
        }
    }

    public void GoBack()
    {
        // Stored before the scene load so the next scene can tell which node was open.
        MainManager.nodeID = this.nodeID;
        SceneManager.LoadScene(StringDecoder.dbr("om5xcC+byMXkvJw5"));
    }

    /// <summary>
    /// Clears only the numeric input, the custom strength input and the result; the dropdown
    /// selections stay as they are.
    /// </summary>
    public void ClearInputs()
    {
        this.items[5].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        this.items[8].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
        this.resultText.GetComponent<LabelCtrl>().FadeAndClearLabel();
    }

    public void InitOutput()
    {
    }

    /// <summary>
    /// An empty argument does nothing. Otherwise a toast is shown and AppSettings.extraInfo is
    /// reset, so the message appears once.
    /// </summary>
    public void LoadFile(string a)
    {
        if (a == "")
        {
            return;
        }
        new InterfaceClass.Toast(StringDecoder.dbx("oK2i6IqY6Z+f6YKT5bey5byA6JeP"), false);
        AppSettings.extraInfo = "";
    }

    /// <summary>
    /// Recomputes the result from the current inputs; any input that cannot be used falls back to 0
    /// or to NaturalFiberCore rather than throwing.
    /// </summary>
    public void UpdateResult()
    {
        double dou = 0d;
        // If parsing fails, TryParse leaves dou at 0.
        double.TryParse(this.items[5].value, out dou);
        Algorithm.CableCalculator.CoreType type = Algorithm.CableCalculator.CoreType.NaturalFiberCore;
        string ty;
        // The FNV-1a hash narrows the selected label to one case, and the string comparison
        // confirms it. A label that matches nothing keeps the default NaturalFiberCore.
        switch (HashUtility.Fnv1aHash(ty = this.items[6].value))
        {
            case 302200382u:
                if (!(ty == StringDecoder.dbt("6pKi6Iqv")))
                {
                    break;
                }
                type = Algorithm.CableCalculator.CoreType.SyntheticFiberCore;
                break;
            case 474359947u:
                if (!(ty == StringDecoder.dbt("p4GY0LD7vfDw4KDP4aWU7rK1")))
                {
                    break;
                }
                type = Algorithm.CableCalculator.CoreType.CompositeCore;
                break;
            case 659969472u:
                if (!(ty == StringDecoder.dbt("pfGG448=")))
                {
                    break;
                }
                type = Algorithm.CableCalculator.CoreType.SolidPolymerCore;
                break;
            case 1580460926u:
                if (!(ty == StringDecoder.dbt("pNGJ5aGqsvDw4I6Y")))
                {
                    break;
                }
                type = Algorithm.CableCalculator.CoreType.NaturalFiberCore;
                break;
            case 2806498310u:
                if (!(ty == StringDecoder.dbt("cPGo6buEsvDw4A==")))
                {
                    break;
                }
                type = Algorithm.CableCalculator.CoreType.SteelCore;
                break;
            case 3290091084u:
                if (!(ty == StringDecoder.dbt("p5qy0639vfDw4OCiuAw=")))
                {
                    break;
                }
                type = Algorithm.CableCalculator.CoreType.IndependentSteelCore;
                break;
            case 3952192525u:
                if (!(ty == StringDecoder.dbt("5qSN5ZCI6Iqv")))
                {
                    break;
                }
                type = Algorithm.CableCalculator.CoreType.SteelWireStrandCore;
                break;
        }
        // Each fixed strength option maps to 1570, 1770, 1960 or 2160. An unmatched selection
        // leaves down at 0.
        double down = 0d;
        ty = this.items[7].value;
        if (ty == StringDecoder.dbt("MjU3ME1QYQ=="))
        {
            down = 1570.0;
        }
        else if (ty == StringDecoder.dbt("Mjc3ME1QYQ=="))
        {
            down = 1770.0;
        }
        else if (ty == StringDecoder.dbt("Mjk2ME1QYQ=="))
        {
            down = 1960.0;
        }
        else if (ty == StringDecoder.dbt("MTE2ME1QYQ=="))
        {
            down = 2160.0;
        }
        else if (ty == StringDecoder.dbt(""))
        {
            // For the custom option the typed value is parsed instead; invalid text gives 0.
            double.TryParse(this.items[8].value, out down);
        }
        // Every input is passed to the calculator, which produces the display string including the
        // range check values.
        string text = new Algorithm.CableCalculator().FormatCableResult(this.ID, type, down, dou, this.rangeMin, this.rangeMax);
        // Clearing the label first makes DOText type the new text from empty over one second
        // instead of morphing from the old result.
        this.resultText.text = "";
        ShortcutExtensions46.DOText(this.resultText, text.ToString(), 1f, true, ScrambleMode.None, null);
    }

    /// <summary>
    /// Writes one XML element with node metadata to persistentDataPath. The file name joins nodeID
    /// and the current Windows file time, which counts 100-nanosecond ticks, so repeated saves get
    /// distinct names.
    /// </summary>
    public void SaveFile(string a)
    {
        XmlDocument xmlDocument = new XmlDocument();
        string text = DateTime.Now.ToFileTime().ToString();
        string text2 = Application.persistentDataPath + StringDecoder.dbw("") + this.nodeID + StringDecoder.dbw("5A==") + text + StringDecoder.dbw("");
        XmlElement xmlElement = xmlDocument.CreateElement(StringDecoder.dbw("mWF2ZUZpbGU="));
        // The label attribute is a fixed prefix joined with one of the node's attributes, which
        // must exist or indexing it throws.
        xmlElement.SetAttribute(StringDecoder.dbw(""), StringDecoder.dbw("I5Ki5Lid57uz") + this.nodeAttributes[StringDecoder.dbw("")].Value);
        xmlElement.SetAttribute(StringDecoder.dbw(""), this.nodeID);
        xmlElement.SetAttribute(StringDecoder.dbw(""), this.typeStr);
        xmlElement.SetAttribute(StringDecoder.dbw("mXByaXRlU3Ry"), this.spriteStr);
        // The same file time text is stored as an attribute, so an entry can be matched back to
        // its file name.
        xmlElement.SetAttribute(StringDecoder.dbw("jmF0ZQ=="), text);
        xmlElement.SetAttribute(StringDecoder.dbw("hG9kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());
        xmlDocument.AppendChild(xmlElement);
        xmlDocument.Save(text2);
        new InterfaceClass.Toast(StringDecoder.dbw("Iq+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
    }

    /// <summary>
    /// The index argument is ignored and the control's current text is compared instead. Selecting
    /// the appended custom option shows items[8], and every other option hides it.
    /// </summary>
    private void OnStrengthChanged(int index)
    {
        if ((this.items[7] as IValueControl).value == StringDecoder.dbs(""))
        {
            this.items[8].SetVisible(true);
            return;
        }
        this.items[8].SetVisible(false);
    }

    /// <summary>
    /// Requires the node to carry every attribute read here. A missing one throws on .Value, and a
    /// non-numeric ID makes int.Parse throw.
    /// </summary>
    private void LoadNode(System.Xml.XmlNode xmlNode)
    {
        System.Xml.XmlAttributeCollection attributes = xmlNode.Attributes;
        this.items[0].value = attributes[StringDecoder.dby("")].Value;
        this.items[1].value = attributes[StringDecoder.dby("Eg==")].Value;
        this.items[2].value = attributes[StringDecoder.dby("MQ==")].Value;
        this.ID = int.Parse(attributes[StringDecoder.dby("PEQ=")].Value);
        // This attribute is also shown raw in items[2]. For example, "10~50" gives rangeMin 10 and
        // rangeMax 50 and puts "10" in items[5]. A value without '~' makes array[1] throw.
        string[] array = attributes[StringDecoder.dby("MQ==")].Value.Split(new char[]
        {
            '~'
        });
        double.TryParse(array[0], out this.rangeMin);
        double.TryParse(array[1], out this.rangeMax);
        this.items[5].value = string.Concat(this.rangeMin);
    }

    /// <summary>
    /// Persists the choice and applies it to every input item at once.
    /// </summary>
    private void OnShowUnitChanged(bool isShow)
    {
        AppSettings.isShowUnit = isShow;
        InputItem[] array = this.items;
        for (int index = 0; index < array.Length; ++index)
        {
            array[index].SetUnitVisible(isShow);
        }
        new InterfaceClass.Toast(StringDecoder.dbu(""), false);
    }

    /// <summary>
    /// Accepts whole numbers from 0 to 10 inclusive. An in-range value is saved with a confirmation
    /// toast. An out-of-range value shows the second toast with its flag set to true and restores
    /// the field to the saved setting. Non-numeric text is ignored and left in the field.
    /// </summary>
    private void OnDecimalChanged(string input)
    {
        int num = 0;
        if (int.TryParse(input, out num))
        {
            if (num >= 0 && num <= 10)
            {
                AppSettings.Decimal = num;
                new InterfaceClass.Toast(StringDecoder.dbv("MaW5n+S9jeaVsOKAoueybuW6puKAoueixueCleiMjuKAoQ=="), false);
                return;
            }
            new InterfaceClass.Toast(StringDecoder.dbv("Ma+2h+WAvOiMg+WbtyAwIH4gMTDigJ4="), true);
            this.popItems[1].setElement(string.Concat(AppSettings.Decimal));
        }
    }
}
