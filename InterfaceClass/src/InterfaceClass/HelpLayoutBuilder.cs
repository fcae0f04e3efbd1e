/*
 * Builds a scene's screen from an XML text resource and returns the input items it creates.
 * BuildHelpLayout parses the XML and sets the scene title. It then wires help pages and the
 * navigation, save, reset and result buttons, each only when the owner object carries the matching
 * component. Last, it reads the dialogConfig node and instantiates one prefab per child under the
 * dialogue container, wrapping each in an InputItem subclass chosen by the child's type attribute.
 * The help page position lives in GameManagerHelper.helpSpIndex, and the scroll view is kept in
 * the static HelpScroll.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using UnityEngine;
using System.Xml;

namespace InterfaceClass
{
    public static class HelpLayoutBuilder
    {
        /// <summary>
        /// Reassigned on every BuildHelpLayout call from the root's DialogManager child, so it
        /// refers to the scroll view of the most recent build.
        /// </summary>
        public static UnityEngine.UI.ScrollRect HelpScroll;

        /// <summary>
        /// Expects the resource to hold XML whose scene node has a text attribute and a
        /// dialogConfig child; a missing resource, node or attribute throws. Returns one item per
        /// dialogConfig child, in document order. Each call adds fresh listeners to buttons that
        /// already exist in the scene.
        /// </summary>
        public static InputItem[] BuildHelpLayout(string resourcePath, MonoBehaviour owner)
        {
            // The top bar is shown for every account except senior accounts.
            MainManager.mainManager.SetTopBarActive(!AppSettings.isSeniorAccount);
            TextAsset textAsset = (TextAsset)UnityEngine.Resources.Load(resourcePath, typeof(TextAsset));
            XmlDocument document = new XmlDocument();
            document.Load(new StringReader(textAsset.text));
            // panelObject is shown by the clear button and hidden by the hide button further down.
            Transform root = GameObject.Find(StringDecoder.egl("4WFudmFz")).transform;
            GameObject panelObject = root.Find(StringDecoder.egl("4W92ZXI=")).gameObject;
            HelpScroll = root.Find("DialogManager").GetComponent<UnityEngine.UI.ScrollRect>();

            XmlNode sceneNode = document.SelectSingleNode(StringDecoder.egl("5WFtZVNjZW5l"));
            string title = sceneNode.Attributes["text"].Value;
            root.Find("Scene").GetComponent<UnityEngine.UI.Text>().text = title;

            // A title longer than nine characters, such as one of ten, gets a font size and
            // best-fit maximum of 40.
            if (title.Length > 9)
            {
                root.Find("Scene").GetComponent<UnityEngine.UI.Text>().fontSize = 40;
                root.Find("Scene").GetComponent<UnityEngine.UI.Text>().resizeTextMaxSize = 40;
            }
            //help流程处理
            if (sceneNode.Attributes["help"] != null && owner.GetComponent<ISectionView>() != null)
            {
                // Help is wired only when the scene node has a help attribute and the owner has an
                // ISectionView; the panel is created hidden.
                GameObject imageRoot = CreateHelpPanel(root);
                // The help attribute lists page names separated by '|', so "a|b|c" yields three
                // sprites loaded from Text/a, Text/b and Text/c.
                string[] helpNames = sceneNode.Attributes["help"].Value.Split('|');
                Sprite[] sprites = new Sprite[helpNames.Length];
                for (int i = 0; i < helpNames.Length; i++)
                {
                    sprites[i] = CommonUtils.LoadSpriteByKind("Text/" + helpNames[i], AppResources.HelpImage);
                }
                UnityEngine.UI.Image imageView = imageRoot.GetComponent<UnityEngine.UI.Image>();
                imageView.sprite = CommonUtils.LoadSpriteByKind("Text/" + helpNames[0], AppResources.HelpImage);

                // Paging controls appear only for two or more pages. The previous button stays
                // hidden until the user moves forward.
                if (helpNames.Length > 1)
                {
                    UnityEngine.UI.Text pageLabel = imageRoot.transform.Find("helpBack").GetComponent<UnityEngine.UI.Text>();
                    UnityEngine.UI.Button previousButton = imageRoot.transform.Find(StringDecoder.egl("4HRuMQ==")).GetComponent<UnityEngine.UI.Button>();
                    UnityEngine.UI.Button nextButton = imageRoot.transform.Find(StringDecoder.egl("4HRuMg==")).GetComponent<UnityEngine.UI.Button>();
                    pageLabel.gameObject.SetActive(true);
                    nextButton.gameObject.SetActive(true);
                    // The label starts at the first page, showing a prefix followed by the total
                    // page count.
                    pageLabel.text = StringDecoder.egl("ky8=") + sprites.Length;
                    nextButton.onClick.AddListener(() => {
                        // The label is built before the increment, so old index + 2 is the new
                        // one-based page. With three pages at index 0 it shows page 2 and
                        // sprites[1]; reaching index 2 hides the next button.
                        pageLabel.text = (GameManagerHelper.helpSpIndex + 2) + StringDecoder.egg("aA==") + sprites.Length;
                        imageView.sprite = sprites[++GameManagerHelper.helpSpIndex];
                        previousButton.gameObject.SetActive(true);
                        if (GameManagerHelper.helpSpIndex == sprites.Length - 1)
                        {
                            nextButton.gameObject.SetActive(false);
                        }
                    });
                    previousButton.onClick.AddListener(() => {
                        // The label uses the index before the decrement, which equals the new
                        // one-based page. Going back from index 2 shows page 2 and sprites[1];
                        // reaching index 0 hides the previous button.
                        pageLabel.text = GameManagerHelper.helpSpIndex + StringDecoder.egh("pQ==") + sprites.Length;
                        imageView.sprite = sprites[--GameManagerHelper.helpSpIndex];
                        nextButton.gameObject.SetActive(true);
                        if (GameManagerHelper.helpSpIndex == 0)
                        {
                            previousButton.gameObject.SetActive(false);
                        }
                    });
                }
                UnityEngine.UI.Button helpButton = root.Find("helpbtn").GetComponent<UnityEngine.UI.Button>();
                helpButton.gameObject.SetActive(true);
                helpButton.onClick.AddListener(() =>{
                    // Each press of helpbtn flips the help panel between shown and hidden.
                    imageRoot.SetActive(!imageRoot.activeInHierarchy);
                });

                // HelpUrl is static, so it is set to empty when the attribute is absent and no
                // value from an earlier build is kept.
                if (sceneNode.Attributes["helpUrl"] != null)
                    GameManagerHelper.HelpUrl = sceneNode.Attributes["helpUrl"].Value;
                else
                    GameManagerHelper.HelpUrl = "";
            }

            // Each block below runs only if the owner has the named component; a missing component
            // leaves that button without this listener.
            IUnitPanel unitPanel = owner.GetComponent<IUnitPanel>();
            if (unitPanel != null) {
                // nextbtn is routed to the unit panel's GoBack.
                root.Find("nextbtn").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(unitPanel.GoBack);
            }
            if (owner.GetComponent<IResettable>() != null)
            {
                root.Find("othermenu").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                {
                    // The panel is looked up again on every click, and this listener only ever
                    // shows it.
                    GameObject panel = root.Find(StringDecoder.ege("")).gameObject;
                    if (!panel.activeInHierarchy)
                    {
                        panel.SetActive(true);
                    }
                });
            }

            ICalculationHost calculationHost = owner.GetComponent<ICalculationHost>();
            if(calculationHost != null){
                // Unlike the other buttons, backbtn is found under UICanvas rather than under the
                // root.
                GameObject.Find("UICanvas").transform.Find("backbtn").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(calculationHost.ToggleBigResult);
            }

            IResultView fileItem = owner.GetComponent<IResultView>();
            if (fileItem != null)
            {
                // Both attributes must be on the scene node, or reading Value throws.
                fileItem.typeStr = sceneNode.Attributes[StringDecoder.egl("")].Value;
                fileItem.spriteStr = sceneNode.Attributes[StringDecoder.egl("")].Value;
                UnityEngine.UI.Button trackButton = root.Find(StringDecoder.egl("")).GetComponent<UnityEngine.UI.Button>();
                Transform buttonRoot = root.Find(StringDecoder.egl(""));
                UnityEngine.UI.Button clearButton = buttonRoot.Find(StringDecoder.egl("")).GetComponent<UnityEngine.UI.Button>();
                UnityEngine.UI.Button resetButton = buttonRoot.Find(StringDecoder.egl("")).GetComponent<UnityEngine.UI.Button>();
                UnityEngine.UI.Button hideButton = root.Find(StringDecoder.egl("")).GetComponent<UnityEngine.UI.Button>();
                clearButton.onClick.AddListener(() =>
                {
                    Transform itemRoot = root.Find(StringDecoder.egi(""));
                    // Object.Destroy only removes objects at the end of the frame, so childCount
                    // stays fixed during this loop and every child is visited by index.
                    for (int i = 0; i < itemRoot.childCount; i++)
                    {
                        UnityEngine.Object.Destroy(itemRoot.GetChild(i).gameObject);
                    }
                    // After clearing, the button group is hidden, panelObject is shown and the
                    // saved cards are reloaded.
                    buttonRoot.gameObject.SetActive(false);
                    panelObject.SetActive(true);
                    ContactDialog.LoadSavedCards(ContactDialog.ContactItemKind.CollectionsItem);
                });
                resetButton.onClick.AddListener(() =>
                {
                    buttonRoot.gameObject.SetActive(false);
                    // Hides the button group, records an analytics event, then asks the result
                    // view to save with an empty string argument.
                    Umeng.Analytics.Event(StringDecoder.egj("hGF2ZUZpbGU="));
                    fileItem.SaveFile("");
                });
                hideButton.onClick.AddListener(() =>
                {
                    // Hides the found child and panelObject together.
                    root.Find(StringDecoder.egf("")).gameObject.SetActive(false);
                    panelObject.SetActive(false);
                });
                trackButton.onClick.AddListener(() =>
                {
                    Umeng.Analytics.Event(StringDecoder.egk(""));
                    // A registered user gets the button group. A senior account gets a dialog
                    // whose first button opens the contact page. Anyone else gets the purchase
                    // container reopened through MusicManager.
                    if (IsRegistered())
                    {
                        if (!buttonRoot.gameObject.activeInHierarchy)
                        {
                            buttonRoot.gameObject.SetActive(true);
                        }
                    }
                    else if (AppSettings.isSeniorAccount)
                    {
                        ConfirmDialog dialog = new ConfirmDialog(true);
                        dialog.SetTitleAndContent(StringDecoder.egk(""), StringDecoder.egk(""));
                        dialog.Show();
                        dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
                    }
                    else
                    {
                        GameObject.Find(StringDecoder.egk("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
                    }
                });
            }

            AutoSaveMarker saveSlot = owner.GetComponent<AutoSaveMarker>();
            // The prompt appears only when auto-save is on, the owner has an AutoSaveMarker,
            // extraInfo is empty and an auto file exists. The first button confirms the file and
            // the second declines it.
            if (AppSettings.isAutoSave && saveSlot != null && AppSettings.extraInfo == "" && saveSlot.isAutoFileExist)
            {
                ConfirmDialog dialog = new ConfirmDialog(true);
                dialog.SetContent(StringDecoder.egl(""));
                dialog.Show();
                dialog.SetButton2Action(() =>
                {
                    saveSlot.DeclineAutoFile();
                });
                dialog.SetButton1Action(() =>
                {
                    saveSlot.ConfirmAutoFile();
                });
            }

            INodeSaver ticker = owner.GetComponent<INodeSaver>();
            if(ticker != null){
                // InitOutput runs at once during the build, while UpdateResult runs on each later
                // press of collectionBtn.
                ticker.InitOutput();
                root.Find("collectionBtn").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ticker.UpdateResult());
            }

            IDataView dataView = owner.GetComponent<IDataView>();
            if (dataView != null)
            {
                root.Find(StringDecoder.egl("")).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(dataView.ClearInputs);
            }

            Transform container = GameObject.Find(StringDecoder.egl("4WFudmFz")).transform.Find("dialogue").transform;
            XmlNode configNode = sceneNode.SelectSingleNode("dialogConfig");
            // configNode must exist, or reading its attributes throws. The spacing attribute is
            // optional; when present, its value is parsed with float.TryParse and applied to the
            // container's VerticalLayoutGroup.
            if (configNode.Attributes["spacing"] != null)
            {
                UnityEngine.UI.VerticalLayoutGroup layoutGroup = container.GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
                float spacing = 10f;
                float.TryParse(configNode.Attributes["spacing"].Value, out spacing);
                layoutGroup.spacing = spacing;
            }

            // Every child node is counted, so dialogConfig should hold only element children, each
            // with a type attribute.
            XmlNodeList itemNodes = configNode.ChildNodes;
            int count = itemNodes.Count;
            InputItem[] items = new InputItem[count];
            for (int i = 0; i < count; i++)
            {
                // The type picks both the wrapper class and the prefab that CreateItem loads. A
                // type matching no branch leaves items[i] null, so the InitializeItem call below
                // would fail.
                string type = itemNodes[i].Attributes[StringDecoder.egl("9nlwZQ==")].Value;
                if (type == StringDecoder.egl(""))
                {
                    items[i] = new TextItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl(""))
                {
                    items[i] = new InterfaceClass.ToggleItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl("625wdXQy"))
                {
                    items[i] = new LabelPanel(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl("625wdXRMYjE="))
                {
                    items[i] = new TextValueItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl("625wdXRMYjI="))
                {
                    items[i] = new TitledTextItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl("625wdXRzMQ=="))
                {
                    items[i] = new ImageItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl(""))
                {
                    items[i] = new ScrollItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl(""))
                {
                    items[i] = new LabelItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl(""))
                {
                    items[i] = new IValueControl(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl(""))
                {
                    items[i] = new PanelItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl("521wdHky"))
                {
                    items[i] = new GridItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl(""))
                {
                    items[i] = new ListItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl(""))
                {
                    items[i] = new ToggleItem(CreateItem(container, type));
                }
                else if (type == StringDecoder.egl(""))
                {
                    // The input-field prefab name is the type joined with the node's name
                    // attribute. A count attribute sets how many fields there are, and the fields
                    // are found as children numbered from 1. With a count of 2, the children
                    // ending in 1 and 2 fill indices 0 and 1 of both arrays.
                    items[i] = new InputFieldItem(CreateInputItem(container, type + itemNodes[i].Attributes[StringDecoder.egl("7GFtZQ==")].Value));
                    int fieldCount = int.Parse(itemNodes[i].Attributes[StringDecoder.egl("")].Value);
                    InputFieldItem inputFieldItem = items[i] as InputFieldItem;
                    inputFieldItem.superInputFields = new SuperInputField[fieldCount];
                    inputFieldItem.keyboardInputFields = new KeyboardInputField[fieldCount];
                    for (int field = 0; field < fieldCount; field++)
                    {
                        inputFieldItem.superInputFields[field] = inputFieldItem.objTransform.Find(StringDecoder.egl("625wdXQ=") + (field + 1)).GetComponent<SuperInputField>();
                        inputFieldItem.keyboardInputFields[field] = inputFieldItem.objTransform.Find(StringDecoder.egl("") + (field + 1)).GetComponent<KeyboardInputField>();
                    }
                }
                // Each item reads its own settings from its node only after its game object exists
                // under the container.
                items[i].InitializeItem(itemNodes[i]);
            }
            // Called once, after every item has been created and initialized.
            KeyboardManager.keyboardManager.createSelectedTransforms();
            return items;
        }

        /// <summary>
        /// Splits text on '-' into exactly three doubles. "1.5-2-x" gives {1.5, 2, 0}, since a
        /// failed TryParse writes 0. Parts after the third are ignored, and fewer than three parts
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static double[] ParseTripleValues(string text)
        {
            double[] values = new double[3];
            string[] parts = text.Split('-');
            for (int i = 0; i < 3; i++)
            {
                double.TryParse(parts[i], out values[i]);
            }
            return values;
        }

        /// <summary>
        /// Loads the prefab at a fixed resource prefix plus type. A missing resource leaves the
        /// cast null, and Instantiate then throws. Passing false to SetParent keeps the prefab's
        /// local position, rotation and scale relative to the container.
        /// </summary>
        private static GameObject CreateItem(Transform parent, string type)
        {
            GameObject item = UnityEngine.Object.Instantiate<GameObject>((GameObject)UnityEngine.Resources.Load(StringDecoder.egp("") + type));
            item.transform.SetParent(parent, false);
            return item;
        }

        /// <summary>
        /// Works like CreateItem but uses a different resource prefix and takes the full prefab
        /// name, type plus name attribute.
        /// </summary>
        private static GameObject CreateInputItem(Transform parent, string name)
        {
            GameObject item = UnityEngine.Object.Instantiate<GameObject>((GameObject)UnityEngine.Resources.Load(StringDecoder.egq("") + name));
            item.transform.SetParent(parent, false);
            return item;
        }

        /// <summary>
        /// The help panel is created inactive and only appears when helpbtn toggles it.
        /// </summary>
        private static GameObject CreateHelpPanel(Transform parent)
        {
            GameObject panel = UnityEngine.Object.Instantiate<GameObject>((GameObject)UnityEngine.Resources.Load(StringDecoder.ego("")));
            panel.transform.SetParent(parent, false);
            panel.SetActive(false);
            return panel;
        }

        /// <summary>
        /// Builds a six-character string from the device identifier (lowercase char 8, uppercase
        /// char 3, lowercase char 0), char 3 of a stored string, and the first and last digits of a
        /// stored integer. It compares that string with characters 2 to 7 of the registration code.
        /// </summary>
        private static bool IsRegistered()
        {
            try
            {
                if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.egm("")))
                {
                    string registrationCode = AppSettings.registrationCode;
                    string expected = string.Concat(new string[] {
                        SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1),
                        CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.egm(""), "")[3].ToString(),
                        SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1),
                        CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.egm(""), 0).ToString().Substring(0, 1),
                        CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.egm(""), 0).ToString().Substring(CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.egm(""), 0).ToString().Length - 1, 1),
                        SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1)
                    });
                    // Both the six-character match and the validator call must succeed.
                    if (registrationCode.Substring(2, 6) == expected
                        && ImageAdapt.RegistrationValidator.cce(StringDecoder.egm(""), registrationCode, CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.egm(""), "")))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Also reached when any lookup throws, for example when the stored string has fewer
            // than four characters or the registration code has fewer than eight.
            return false;
        }
    }
}
