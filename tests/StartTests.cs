using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Algorithm;
using Example;
using InterfaceClass;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    // Each test keeps its settings in a fresh folder and starts the main scene as the host does.
    public abstract class AppTest : IDisposable
    {
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;
        protected readonly List<string> log = new List<string>();

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        }

        protected void Start()
        {
            MainScene.Start();
            Host.Logged += log.Add;
            Host.RunFrame();
        }

        protected static void Click(string path)
        {
            GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }

    public class StartTests : AppTest
    {
        private static bool Shown(string name)
        {
            return Object.FindObjectsOfType<Transform>().Any(t => t.name == name);
        }

        private static string[] Menu()
        {
            return GameObject.Find("Menu").transform.Cast<Transform>().Select(t => t.name).ToArray();
        }

        // A menu entry marked VIP, built as the menu builds its entries.
        private static void OpenVipEntry()
        {
            XmlDocument menu = new XmlDocument();
            menu.LoadXml("<menu><script text=\"V\" MGlj=\"\" M2NyaXB0=\"GameManager43\" NklQ=\"NHJ1ZQ==\" /></menu>");
            MainManager.mainManager.OpenNodeItems(menu.DocumentElement);
        }

        [Fact]
        public void MainMenuHasAnEntryPerPage()
        {
            Start();
            string[] captions = GameObject.Find("Menu").transform.Cast<Transform>().Select(t => t.Find("Text").GetComponent<Text>().text).ToArray();
            Assert.Equal(44, captions.Distinct().Count());
            Assert.Equal(44, captions.Length);
            Assert.All(captions, c => Assert.StartsWith("GameManager", c));
        }

        [Fact]
        public void SectionEntryListsItsRowsAndARowOpensThePageScene()
        {
            Start();
            Click("Menu/GameManager13");
            Host.RunFrame();
            Assert.Equal(new[] { "I10" }, Menu());
            Click("Menu/I10");
            Assert.NotEqual(MainScene.Name, SceneManager.GetActiveScene().name);
            Assert.Equal("GameManager13", GameManagerHelper.ScriptName);
            Assert.Equal("I10", GameManagerHelper.node.Attributes["name"].Value);
            Assert.Single(Object.FindObjectsOfType<GameManagerHelper>());
            Assert.Single(Object.FindObjectsOfType<GameManager13>());
            Assert.True(MainManager.mainManager.isActiveAndEnabled);
        }

        // A script entry opens its page at once, a scene entry through its row; each page's Start
        // runs until its layout, which no data can answer (HelpLayoutBuilder.cs:19).
        [Fact]
        public void EveryEntryOpensItsPageWhoseStartRunsToTheLayout()
        {
            Start();
            foreach (string entry in Menu())
            {
                Start();
                Click("Menu/" + entry);
                Host.RunFrame();
                if (SceneManager.GetActiveScene().name == MainScene.Name)
                {
                    Click("Menu/" + Menu()[0]);
                    Host.RunFrame();
                }
                Assert.Equal(entry, GameManagerHelper.ScriptName);
                Assert.Contains(log, l => l.Contains("at " + entry + ".Start()") && l.Contains("HelpLayoutBuilder.cs:line 19"));
            }
        }

        [Fact]
        public void BackKeyOnAPageReturnsToTheMainMenu()
        {
            Start();
            Click("Menu/GameManager13");
            Click("Menu/I10");
            Host.RunFrame();
            Host.PressKey(KeyCode.Escape);
            Host.RunFrame();
            Host.RunFrame();
            Assert.Equal(MainScene.Name, SceneManager.GetActiveScene().name);
            Assert.Equal(44, Menu().Length);
        }

        [Fact]
        public void SizeUnitSetInTheSettingsIsLoadedAtTheNextStart()
        {
            AppSettings.sizeUnit = LengthUnit.inch;
            UnitConversion.SectionSizeUnit = LengthUnit.mm;
            Start();
            Assert.Equal(LengthUnit.inch, UnitConversion.SectionSizeUnit);
        }

        [Fact]
        public void VipEntryWithTheLicenceRefusedOpensThePurchaseContainer()
        {
            Start();
            AppSettings.isSeniorAccount = false;
            OpenVipEntry();
            Assert.False(Shown("ConfirmDialog"));
            Click("Menu/V");
            Assert.Equal(MainScene.Name, SceneManager.GetActiveScene().name);
            PurchaseContainerCtrl container = Object.FindObjectsOfType<PurchaseContainerCtrl>().Single();
            Assert.True(container.toggle2.isOn);
            Assert.False(container.toggle1.isOn);
        }

        // The big-result button of each user-input page, pressed with the licence refused, opens the
        // purchase container and shows no result.
        [Fact]
        public void BigResultWithTheLicenceRefusedOpensThePurchaseContainer()
        {
            AppSettings.isSeniorAccount = false;
            foreach (string entry in new[] { "GameManager81", "GameManager810", "GameManager813", "GameManager814", "GameManager815", "GameManager816", "GameManager82", "GameManager83", "GameManager84" })
            {
                Start();
                Click("Menu/" + entry);
                Host.RunFrame();
                Object.FindObjectsOfType<MonoBehaviour>().OfType<ICalculationHost>().Single().ToggleBigResult();
                Assert.Single(Object.FindObjectsOfType<PurchaseContainerCtrl>());
            }
        }

        [Fact]
        public void VipEntryWithTheLicenceRefusedOffersASeniorAccountTheContactPage()
        {
            Start();
            AppSettings.isSeniorAccount = true;
            OpenVipEntry();
            AppSettings.isSeniorAccount = false;
            Click("ConfirmDialog/Button1");
            Assert.True(Shown("CollectionsItem"));
            Host.RunFrame();
            Assert.False(Shown("ConfirmDialog"));
        }
    }
}
