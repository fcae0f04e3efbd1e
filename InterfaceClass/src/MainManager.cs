using System.Collections.Generic;
using System.IO;
using System.Xml;
using InterfaceClass;
using UnityEngine;
using UnityEngine.UI;

public class MainManager : MonoBehaviour
{
    public static MainManager mainManager;
    public static string nodeID = "";

    public static string CanvasName = "";
    public static string saveSuccessText = "";
    public static string isShow = "";
    public static string areaUnitSuc = "";
    public static string inertiaUnitSuc = "";
    public static string massUnitSuc = "";
    public static string decimal810 = "";
    public static string importSuc = "";
    public static string registrationTime = "";
    public static string deviceSoftwareVersion = "";
    public static string endDate = "";
    public static string registrationCode = "";
    public static string deviceId = "";
    public static Dictionary<string, string> langDict = new Dictionary<string, string> { { "btn_exittip", "" } };

    public Sprite itemAImage;

    private void Awake()
    {
        if (mainManager != null && mainManager != this)
        {
            Destroy(mainManager.gameObject);
        }
        mainManager = this;
        DontDestroyOnLoad(gameObject);
        AppSettings.LoadSettings();
    }

    private void Start()
    {
        Transform topBar = transform.Find("TopBar");
        topBar.Find("Account").GetComponent<Button>().onClick.AddListener(() => WindowManager.ShowWindow(""));
        topBar.Find("SetPhone").GetComponent<Button>().onClick.AddListener(OpenSetPhoneWindow);
        OpenNodeItems(LoadDocument("Menu").DocumentElement);
    }

    private void OpenSetPhoneWindow()
    {
        GameObject window = Instantiate(transform.Find("SetPhoneWindow").gameObject, transform);
        window.SetActive(true);
        WindowManager.currentWindow = window;
        window.GetComponent<SetPhoneWindowCtrl>().OpenWindow();
    }

    public void SetTopBarActive(bool active)
    {
        transform.Find("TopBar").gameObject.SetActive(active);
    }

    public void OpenContactPage()
    {
        ContactDialog.LoadSavedCards(ContactDialog.ContactItemKind.CollectionsItem);
    }

    /// <summary>
    /// 主菜单或其子面板：scene 为截面表，script 为计算页面，panel 为子面板
    /// </summary>
    public void OpenNodeItems(XmlNode node)
    {
        Transform menu = ClearMenu();
        float width = Screen.width / 3f;
        foreach (XmlNode child in node.ChildNodes)
        {
            if (child.NodeType != XmlNodeType.Element)
            {
                continue;
            }
            MainSceneItem item;
            if (child.Name == "scene")
            {
                item = new VipSceneButton(child, width);
            }
            else if (child.Name == "script")
            {
                item = new VipScriptButton(child, width);
            }
            else
            {
                item = new VipPanelButton(child, width);
            }
            Transform button = item.label.transform.parent;
            button.name = item.label.text;
            button.SetParent(menu, false);
        }
    }

    /// <summary>
    /// 截面表：每行打开 SceneLinkButton.TargetScript 页面
    /// </summary>
    public void LoadItemsFromResource(string pageName)
    {
        XmlNodeList rows = LoadDocument(pageName).DocumentElement.ChildNodes;
        Transform menu = ClearMenu();
        for (int i = 0; i < rows.Count; i++)
        {
            XmlNode row = rows[i];
            string[] atts = new string[6];
            for (int j = 0; j < atts.Length; j++)
            {
                atts[j] = j < row.Attributes.Count ? row.Attributes[j].Name : "";
            }
            GameObject rowObject = Instantiate((GameObject)Resources.Load("SceneLinkButton"));
            rowObject.name = row.Attributes[0].Value;
            rowObject.transform.SetParent(menu, false);
            new SceneLinkButton(rowObject, row, i, atts);
        }
    }

    private static XmlDocument LoadDocument(string resourceName)
    {
        TextAsset textAsset = (TextAsset)Resources.Load(resourceName, typeof(TextAsset));
        XmlDocument document = new XmlDocument();
        document.Load(new StringReader(textAsset.text));
        return document;
    }

    private static Transform ClearMenu()
    {
        Transform menu = GameObject.Find("Menu").transform;
        for (int i = 0; i < menu.childCount; i++)
        {
            Destroy(menu.GetChild(i).gameObject);
        }
        return menu;
    }
}
