/*
 * Drives a help panel: each enable shows the help link button only when GameManagerHelper.HelpUrl
 * is non-empty, and shows the second link button only after BindSecondaryUrlAlt has supplied its
 * URL. The static field points at the most recently awakened instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpImageCtrl : MonoBehaviour
{
    public static HelpImageCtrl helpImageCtrl;
    Button HelpBtn;
    RectTransform dst;

    Button UrlBtn2;
    

    public bool isUrlBtn2Enabled
    {
        get; set;
    }
    

    private void Awake()
    {
        helpImageCtrl= this;
        UrlBtn2 = transform.Find("HelpBottm/BottomP/UrlBtn2").GetComponent<Button>();
        isUrlBtn2Enabled = false;

       
    }

    public void BindSecondaryUrlAlt(string url)
    {
        // The flag only takes effect at the next OnEnable, so an already active panel keeps its
        // button hidden until it is re-enabled.
        isUrlBtn2Enabled = true;
        // Listeners are added, not replaced, so each call adds another URL opened per click.
        UrlBtn2.onClick.AddListener(() => { Application.OpenURL(url); });
    }

    private void OnEnable()
    {
        HelpBtn = transform.Find("UrlBtn").GetComponent<Button>();
        if (GameManagerHelper.HelpUrl != "")
        {
            HelpBtn.gameObject.SetActive(true);
            // Cleared first because OnEnable runs on every activation and would otherwise stack
            // handlers.
            HelpBtn.onClick.RemoveAllListeners();
            HelpBtn.onClick.AddListener(() =>
            {
                Umeng.Analytics.Event(StringDecoder.doe("BGVscEluc3RydWN0aW9u"));
                Application.OpenURL(GameManagerHelper.HelpUrl);
            });
        }
        else
        {
            HelpBtn.gameObject.SetActive(false);
        }

        if (isUrlBtn2Enabled)
        {
            UrlBtn2.gameObject.SetActive(true);
        }
        else
        {
            UrlBtn2.gameObject.SetActive(false);
        }
        

    }

    public void SetHelpImageByName(string spriteName)
    {
        GetComponent<Image>().sprite = CommonUtils.LoadSpriteByKind("HelpImage/"+spriteName, AppResources.HelpImage);
    }
}
