/*
 * Runs a Unity window where the current user enters a password, a new mobile number and a
 * four-digit verification code, then submits them to the server. OpenWindow wires each input and
 * button to its handler. Ending the password edit starts a server check that sets inputOK. The
 * code button needs that check, a valid number and an expired cooldown before it asks the server
 * to send a code; the send time is kept in AppSettings.code2Time. Confirm re-validates everything,
 * counts the attempt in a static counter and posts the data with a token from PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using InterfaceClass;
using InterfaceClass.WebAPITools;
using DG.Tweening;

public class SetPhoneWindowCtrl : MonoBehaviour
{
    public Button confirmBtn;
    public Button cancelBtn;
    public Text codeLb;
    public Toggle toggle;
    public InputField[] inputs;
    public Button codeBtn;

    private string _userName;
    /// <summary>
    /// Static, so the count lasts across every instance of this window for the session; it is
    /// compared with AppSettings.retryLimit, and nothing here resets it.
    /// </summary>
    private static int authCount = 0;
    /// <summary>
    /// True only after checkPassword gets a matching reply for the latest password edit; the code
    /// button and confirm both refuse to proceed while it is false.
    /// </summary>
    private bool inputOK = false;
    /// <summary>
    /// True when the code cooldown has run out; only setCodeBtnState recomputes it.
    /// </summary>
    private bool TimeLock = true;

    public string userName { get => _userName; set => _userName = value; }

    public void OpenWindow()
    {
        GameObject.Find(StringDecoder.dvh("fGFudmFz")).transform.Find(StringDecoder.dvh("fG92ZXI=")).gameObject.SetActive(true);
        // Called first so the label and lock reflect a code sent earlier, because code2Time lives
        // in AppSettings and outlives this window.
        setCodeBtnState();
        inputs[0].text = userName;
        inputs[0].readOnly = true;
        inputs[1].onEndEdit.AddListener(inputs1_OnEndEdit);
        inputs[2].onEndEdit.AddListener(inputs2_OnEndEdit);
        codeBtn.onClick.AddListener(codeBtn_OnClick);
        inputs[3].onEndEdit.AddListener(inputs3_OnEndEdit);
        confirmBtn.onClick.AddListener(confirmBtn_OnClick);
        cancelBtn.onClick.AddListener(cancelBtn_OnClick);
    }

    private void cancelBtn_OnClick()
    {
        // Hides the object that OpenWindow activated; it also runs after a successful submit,
        // which closes the window.
        GameObject.Find(StringDecoder.dvo("F2FudmFz")).transform.Find(StringDecoder.dvo("F292ZXI=")).gameObject.SetActive(false);
        WindowManager.DismissWindow();
    }

    private void confirmBtn_OnClick()
    {
        // Checks run in order: attempt limit, agreement toggle, phone format, password check, code
        // format; the first failure returns, so later fields are not examined. For example, with a
        // retryLimit of 3, the fourth click shows this toast and sends nothing.
        if (authCount >= AppSettings.retryLimit)
        {
            //超出失败次数限制，无法操作
            Toast tmpLdm = new Toast(StringDecoder.dvn("s4zxuYbbiK/pgbGSjb7/jLqF3Iy7jcim"), false);
            return;
        }
        if (!toggle.isOn)
        {
            //没有勾选按钮
            toggle.transform.parent.GetComponent<RectTransform>().DOShakeScale(0.3f, 0.5f, 100, 90f);
            return;
        }
        string phone = inputs[2].text;
        if (!CommonUtils.IsValidMobileNumber(phone))
        {
            Toast tmpLdm = new Toast(StringDecoder.dvn("sprUuIzuiorfpgJ3ni5nmgrPljY3ku7whCueskOatpOe7k+WQjuaShueUqOWIsOe/vOW6k+OAgueahOS4vuWKqOmhuee8vuicm97rgKc5M1w="), true);
            return;
        }
        string password = inputs[1].text;
        if (!inputOK)
        {
            Toast tmpLdm = new Toast(StringDecoder.dvn("sprUuIzuiorfpgJ3ni5nmgrPljY3ku7whCueskOatpOe7k+WQjuaShueUqOWIsOe/vOW6k+OAgueahOS4vuWKqOmhuee8vuicm97rgKc5M1w="), false);
            return;
        }
        string code = inputs[3].text;
        if (!CommonUtils.IsFourDigitCode(code))
        {
            Toast tmpLdm = new Toast(StringDecoder.dvn("sprUuIzuiorfpgJ3ni5nmgrPljY3ku7whCueskOatpOe7k+WQjuaShueUqOWIsOe/vOW6k+OAgueahOS4vuWKqOmhuee8vuicm97rgKc5M1w="), true);
            return;
        }
		string authToken = PlayerPrefs.GetString(StringDecoder.dvn("QEVfWltCUU9W"));
        // Counted only after all local checks pass and before the request starts, so a request
        // that later fails still uses up an attempt.
        authCount++;
        StartCoroutine(getSetPhoneWindowCtrlOperationUpdateState(authToken, phone, password, code));
    }
    private IEnumerator getSetPhoneWindowCtrlOperationUpdateState(string authToken, string phone, string password, string code)
    {
        // The body is built by string concatenation, so phone, code and password go in exactly as
        // typed.
        string tmpJsonString = StringDecoder.dvg("") + phone + StringDecoder.dvg("pirxY35rURP1Qc==") + code + StringDecoder.dvg("") + password + StringDecoder.dvg("pn0=");
        byte[] bodyRaw = Encoding.Default.GetBytes(tmpJsonString);
        string url = AppSettings.serverHttp + StringDecoder.dvg("HlteL0wCdS1PQ2w9UlRYV0BubUpzamtre1I=");
        using (UnityWebRequest uploadRequest = new UnityWebRequest(url, StringDecoder.dvg("1E9TVA==")))
        {
            uploadRequest.timeout = 10;
            uploadRequest.uploadHandler = new UploadHandlerRaw(bodyRaw);
            uploadRequest.downloadHandler = new DownloadHandlerBuffer();
            uploadRequest.SetRequestHeader(StringDecoder.dvg(""), StringDecoder.dvg(""));
            uploadRequest.SetRequestHeader(StringDecoder.dvg(""), StringDecoder.dvg("") + authToken);
            yield return uploadRequest.SendWebRequest();
            // Any network or HTTP error is handed to WebAPITool and leaves the window open for
            // another try.
            if (uploadRequest.isNetworkError || uploadRequest.isHttpError)
            {
                WebAPITool.alertErrorToResponseCode(uploadRequest);
            }
            else
            {
                if (uploadRequest.downloadHandler.text == StringDecoder.dvg("8HJ1ZQ=="))
                {
                    new Toast(StringDecoder.dvg("tITNu4bwhovphoH1n7Stj7WZ3Yy9jsOy"), false);
                }
                // Runs for every non-error reply, whether or not the body matched the check above.
                cancelBtn_OnClick();
            }
        }
    }

    private void inputs1_OnEndEdit(string password)
    {
        // Cleared before anything else so an earlier successful check cannot carry over to a
        // changed password; a bad format stops here without a server call.
        inputOK = false;
        if (!CommonUtils.IsValidPasswordFormat(password))
        {
            Toast tmpLdm = new Toast(StringDecoder.dvl("sprUuIzuiorfp4nvlKjmiLflj7fnoIHkuI3lt7LlrZjlnKggIQ3nu5HlrprmiYvmnLrlj7cz"), true);
            return;
        }
        StartCoroutine(checkPassword(password));
    }

    private IEnumerator checkPassword(string password)
    {
        // The password is escaped with Uri.EscapeDataString before it is added to the query. Each
        // edit starts its own coroutine, so whichever reply arrives last decides inputOK.
        string url = AppSettings.serverHttp + StringDecoder.dve("") + Uri.EscapeDataString(password);
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            request.timeout = 10;
            request.SetRequestHeader(StringDecoder.dve(""), StringDecoder.dve("HGVhcmVyIA==") + PlayerPrefs.GetString(StringDecoder.dve("Cm9rZW4=")));
            yield return request.SendWebRequest();
            if (request.isNetworkError || request.isHttpError)
            {
                WebAPITool.alertErrorToResponseCode(request);
            }
            else if (request.downloadHandler.text == StringDecoder.dve("KnJ1ZQ=="))
            {
                inputOK = true;
            }
            else
            {
                inputOK = false;
                new Toast(StringDecoder.dve(""), true);
            }
        }
    }

    private void inputs2_OnEndEdit(string phone)
    {
        if (!CommonUtils.IsValidMobileNumber(phone))
        {
            new Toast(StringDecoder.dvk("vdqL+Yar5p2C6K6w7Yme56CB6ZSZ6K+v77yM6K+35L+u5pS5IQ=="), true);
            return;
        }
        StartCoroutine(checkPhone(phone));
    }

    private IEnumerator checkPhone(string phone)
    {
        // The check's result is only shown as a toast and is not stored, so confirm does not
        // depend on it.
        string url = AppSettings.serverHttp + StringDecoder.dvd("") + phone;
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            request.timeout = 10;
            yield return request.SendWebRequest();
            if (request.isNetworkError || request.isHttpError)
            {
                WebAPITool.alertErrorToResponseCode(request);
            }
            else if (request.downloadHandler.text == StringDecoder.dvd("T3J1ZQ=="))
            {
                new Toast(StringDecoder.dvd(""), true);
            }
        }
    }

    private void codeBtn_OnClick()
    {
        if (!inputOK)
        {
            new Toast(StringDecoder.dvj("eI+q5pyJ5Zyo6L6T5YWl5q2j56Gu55qE5a+G56CB6L+b6KGM6aqM6K+B5ZCO77yMCuacjeWKoeWZqOaJjeS8muWwhumqjOivgeeggeWPkemAgee7meaWsOaJi+acuuWPt+OAgg=="), true);
            return;
        }
        if (!CommonUtils.IsValidMobileNumber(inputs[2].text))
        {
            new Toast(StringDecoder.dvj("vIuT5ouo5YWl5q2j56Gu55qE5omL5py65Y+356CB"), true);
            return;
        }
        // TimeLock is only refreshed when the window opens and after a send, so it is recomputed
        // here before refusing; time passing alone does not unlock it.
        if (!TimeLock)
        {
            setCodeBtnState();
            if (!TimeLock)
            {
                // The refusal message has AppSettings.startLevel, the cooldown length, formatted
                // into it.
                new Toast(string.Format(StringDecoder.dvj("ebi65L+d6K+B5pyN5Yqh5Zmo5a6J5YWo77yMCumqjOivgeeggeavj+asoeWPkemAgeeahOmXtOmalOacn+S4unswfeWIhumSnwror7fogJDlv4PnrYnlvoXniYfliLs="), AppSettings.startLevel), true);
                return;
            }
        }
        StartCoroutine(sendVerificationCode(inputs[2].text));
    }


    private void inputs3_OnEndEdit(string code)
    {
        // Only warns; confirmBtn_OnClick checks the format again before submitting.
        if (!CommonUtils.IsFourDigitCode(code))
        {
            new Toast(StringDecoder.dvm("vIuT5ouo5YWl5q2j56Gu55qE6aqM6K+B56CB"), true);
        }
    }
    private IEnumerator sendVerificationCode(string phone)
    {
        // The phone number and the constant 3 fill the two placeholders of the format string.
        string tmpJsonString = string.Format(StringDecoder.dvf("HnsicGhvbmUiOiJ7MH0iLCJzbXNUZW1wbGF0ZVR5cGUiOnsxfX19"), phone, 3);
        byte[] bodyRaw = Encoding.Default.GetBytes(tmpJsonString);
        var url = AppSettings.serverHttp + StringDecoder.dvf("GWU/PCdseCBMXCckNH1jZCBPWzx/LBtnMCVlOztVbCI1OCY3IVtlIT8sF0pGaGkzIWhsejcrKlZbBF1CHUorISluAiUzcAYF");
        using (var request = new UnityWebRequest(url, StringDecoder.dvf("NU9TVA==")))
        {
            request.timeout = 10;
            request.uploadHandler = new UploadHandlerRaw(bodyRaw); ;
            request.downloadHandler = new DownloadHandlerBuffer();
            request.SetRequestHeader(StringDecoder.dvf("Y28GKxh8NHQ2MyZ4"), StringDecoder.dvf("Y2F0YXBwbGljYWF0aW9uL2pzb24g"));
            yield return request.SendWebRequest();
            if (request.isNetworkError || request.isHttpError)
            {
                WebAPITool.alertErrorToResponseCode(request);
            }
            else
            {
                new Toast(StringDecoder.dvf("sIzIsYHrgJ7niI3jgYPoicHkuZPoprnpqJTsp77mnKI="), false);
                // Stamping the send time, then refreshing the label, starts the cooldown that
                // codeBtn_OnClick enforces.
                AppSettings.code2Time = DateTime.Now;
                setCodeBtnState();
            }
        }
    }

    private void setCodeBtnState()
    {
        // The label does not count down by itself; it changes only when this method is called
        // again.
        double fsTime = CommonUtils.GetMinutesBetween(AppSettings.code2Time, DateTime.Now);
        if (fsTime > AppSettings.startLevel)
        {
            codeLb.text = StringDecoder.dvi("vZrlj5foior+30ueMe+8");
            TimeLock = true;
        }
        else
        {
            // The remaining minutes are rounded up. For example, with a startLevel of 5 and 1.2
            // minutes elapsed, Math.Ceiling(3.8) shows 4 and TimeLock stays false.
            fsTime = Math.Ceiling(AppSettings.startLevel - fsTime);
            codeLb.text = string.Format(StringDecoder.dvi("w63Jit+cj5+a5o2F5bCk7FsgezB9IO57ep5kYiRl4WxL6WgsO628A=="), (int)fsTime);
            TimeLock = false;
        }
    }
}
