using System.Linq;
using InterfaceClass;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class WindowTests : AppTest
    {
        // The texts on screen, red ones (error toasts) or the others.
        private static string[] Texts(bool red)
        {
            return Object.FindObjectsOfType<Text>().Where(t => t.color.Equals(Color.red) == red).Select(t => t.text).ToArray();
        }

        [Fact]
        public void AccountWindowWithNoTokenClosesWithAnErrorToast()
        {
            Start();
            Click("MainManager/TopBar/Account");
            Assert.Single(Object.FindObjectsOfType<AccountWindowCtrl>());
            Assert.Null(WindowManager.currentWindow);
            Assert.Single(Texts(true));
            Host.RunFrame();
            Assert.Empty(Object.FindObjectsOfType<AccountWindowCtrl>());
        }

        // With a token kept, the account server cannot be reached: the window shows the error and
        // still fills its label.
        [Fact]
        public void AccountWindowWhoseRequestFailsStillFillsItsLabel()
        {
            PlayerPrefs.SetString("kW9rZW4=", "t");
            Start();
            Click("MainManager/TopBar/Account");
            Host.RunFrame();
            Assert.NotEmpty(Object.FindObjectsOfType<AccountWindowCtrl>().Single().label.text);
        }

        // Each check answers with its own toast and returns before its request.
        [Fact]
        public void SetPhoneWindowRefusesBadInputBeforeAnyRequest()
        {
            const string refused = "sprUuIzuiorfpgJ3ni5nmgrPljY3ku7whCueskOatpOe7k+WQjuaShueUqOWIsOe/vOW6k+OAgueahOS4vuWKqOmhuee8vuicm97rgKc5M1w=";
            Start();
            Click("MainManager/TopBar/SetPhone");
            SetPhoneWindowCtrl window = Object.FindObjectsOfType<SetPhoneWindowCtrl>().Single();
            for (int i = 0; i <= AppSettings.retryLimit; i++) window.confirmBtn.onClick.Invoke();
            Assert.DoesNotContain(refused, Texts(false));
            Assert.Empty(Texts(true));
            window.toggle.isOn = true;
            window.inputs[2].text = "23800138000";
            window.confirmBtn.onClick.Invoke();
            Assert.Equal(new[] { refused }, Texts(true));
            Host.RunFrame();
            window.inputs[2].text = "13800138000";
            window.confirmBtn.onClick.Invoke();
            Assert.Contains(refused, Texts(false));
            Assert.Empty(Texts(true));
            Host.RunFrame();
            window.codeBtn.onClick.Invoke();
            Assert.Equal(new[] { "eI+q5pyJ5Zyo6L6T5YWl5q2j56Gu55qE5a+G56CB6L+b6KGM6aqM6K+B5ZCO77yMCuacjeWKoeWZqOaJjeS8muWwhumqjOivgeeggeWPkemAgee7meaWsOaJi+acuuWPt+OAgg==" }, Texts(true));
            Host.RunFrame();
            window.inputs[1].onEndEdit.Invoke("abcdefgh");
            Assert.Equal(new[] { "sprUuIzuiorfp4nvlKjmiLflj7fnoIHkuI3lt7LlrZjlnKggIQ3nu5HlrprmiYvmnLrlj7cz" }, Texts(true));
            Host.RunFrame();
            window.inputs[2].onEndEdit.Invoke("1380013800");
            Assert.Equal(new[] { "vdqL+Yar5p2C6K6w7Yme56CB6ZSZ6K+v77yM6K+35L+u5pS5IQ==" }, Texts(true));
            Host.RunFrame();
            window.inputs[3].onEndEdit.Invoke("12a4");
            Assert.Equal(new[] { "vIuT5ouo5YWl5q2j56Gu55qE6aqM6K+B56CB" }, Texts(true));
            window.cancelBtn.onClick.Invoke();
            Host.RunFrame();
            Assert.Empty(Object.FindObjectsOfType<SetPhoneWindowCtrl>());
            Click("MainManager/TopBar/SetPhone");
            window = Object.FindObjectsOfType<SetPhoneWindowCtrl>().Single();
            window.toggle.isOn = true;
            window.confirmBtn.onClick.Invoke();
            Assert.Single(Texts(true));
        }

        [Fact]
        public void PurchaseContainerSwitchesBetweenItsTwoOptionsAndCloses()
        {
            Start();
            Object.FindObjectsOfType<MusicManager>().Single().ReopenPurchaseContainer();
            PurchaseContainerCtrl container = Object.FindObjectsOfType<PurchaseContainerCtrl>().Single();
            string option2 = container.label.text;
            string bottom2 = container.bottomLb.text;
            container.toggle1.isOn = true;
            Assert.NotEqual(option2, container.label.text);
            Assert.NotEqual(bottom2, container.bottomLb.text);
            container.returnBtn.onClick.Invoke();
            Host.RunFrame();
            Assert.False(container.gameObject.activeInHierarchy);
        }

        [Fact]
        public void PermissionWindowRecordsItsRequestsThenRunsItsFollowUp()
        {
            Start();
            GameObject window = GameObject.Find("PermissionWindow");
            Click("PermissionWindow/btn");
            Assert.False(window.activeSelf);
            Assert.Equal(5, Permission.requests.Count);
            Assert.Equal("android.permission.CAMERA", Permission.requests[0]);
            for (int i = 0; i < 90; i++) Host.RunFrame();
            Assert.DoesNotContain(log, l => l.Contains("PermissionWindowCtrl.destroyWindow"));
            for (int i = 0; i < 20; i++) Host.RunFrame();
            Assert.Contains(log, l => l.Contains("IndexOutOfRangeException") && l.Contains("PermissionWindowCtrl.destroyWindow"));
        }
    }
}
