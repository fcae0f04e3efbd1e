/*
 * Shows a saved file as a card that either opens a scene or deletes the file after confirmation.
 * The constructor reads name, key, title and scene attributes, and the fileName property joins
 * ItemName and ItemKey into the file name that both paths use. Tapping the card stores that name
 * and a script name in shared static settings before loading SceneName. The action button opens a
 * two-button dialog whose second button removes the file from persistentDataPath.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class FileSceneCard : Card
    {
        public string ItemName;
        public string ItemKey;
        public string SceneName;

        public Button ActionButton;

        public string fileName
        {
            get { return _0g116dB(295255236) + ItemName + _0g116dB(281501132) + ItemKey + _0g116dB(313051328689); }
        }

        public override void OnClick()
        {
            AppSettings.extraInfo = fileName;
            GameManagerHelper.ScriptName = _0g116dB(351327879787) + ItemName;
            SceneManager.LoadScene(SceneName);
        }

        public void ShowConfirm()
        {
            var dialog = new ConfirmDialog(true);
            dialog.ShowButton2();
            dialog.SetContent(_0g116dB(351327880085));
            dialog.Show();
            // The object is looked up once and captured by both delegates, so either button
            // reactivates the same object hidden here.
            var target = GameObject.Find(_0g116dB(266115335));
            target.SetActive(false);

            dialog.SetButton1Action(delegate
            {
                target.SetActive(true);
                dialog.Close();
            });
            dialog.SetButton2Action(delegate
            {
                target.SetActive(true);
                string path = Application.persistentDataPath + _0g116dB(322337468258) + fileName;
                // A missing file is skipped without error; gc is destroyed only when a file was
                // actually deleted, and the dialog closes in both cases.
                if (File.Exists(path))
                {
                    File.Delete(path);
                    UnityEngine.Object.Destroy(gc);
                }

                dialog.Close();
            });
        }

        public FileSceneCard(GameObject gameObject, XmlNode xmlNode) : base(gameObject)
        {
            ItemName = xmlNode.Attributes[_0g116dB(394159252140)].Value;
            ItemKey = xmlNode.Attributes[_0g116dB(955884972)].Value;
            // ItemKey serves twice: it is formatted here as the shown timestamp and also joined
            // into fileName.
            var str = CommonUtils.FormatTimestamp(ItemKey);
            titleLb.text = xmlNode.Attributes[_0g116dB(351327884430)].Value;
            contentLb.text = _0g116dB(1460323811) + xmlNode.Attributes[_0g116dB(394159248269)].Value + _0g116dB(2129920) +
                             str;
            image.sprite =
                CommonUtils.LoadSpriteFromResources(_0g116dB(351327877217) + xmlNode.Attributes[_0g116dB(444627051014)].Value);
            ActionButton = gameObject.transform.Find(_0g116dB(229049)).GetComponent<Button>();
            ActionButton.onClick.AddListener(ShowConfirm);
            // Without the scene attribute a default scene name is used, and the later override
            // check is not reached.
            if (xmlNode.Attributes[_0g116dB(694819212)] == null)
            {
                SceneName = _0g116dB(351327884206);
                return;
            }

            SceneName = xmlNode.Attributes[_0g116dB(694819212)].Value;
            if (xmlNode.Attributes[_0g116dB(408579681340)].Value == _0g116dB(351327884156))
            {
                SceneName = _0g116dB(328530594);
            }
        }
    }
}
