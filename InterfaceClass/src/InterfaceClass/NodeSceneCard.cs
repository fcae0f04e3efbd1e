/*
 * Shows a saved item as a card that can jump into a scene at a chosen XML node, or delete its file
 * after confirmation. The constructor reads an optional node index plus name, key, title and scene
 * attributes and wires the action button to ShowConfirm. OnClick copies the file name and item
 * name into shared statics. When NodeIndex is set, it also loads the item's XML resource and picks
 * that child node before loading the scene.
 */
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class NodeSceneCard : Card
    {
        public string ItemName;
        public string ItemKey;
        public string SceneName;

        public Button ActionButton;
        /// <summary>
        /// -1 means no node is chosen, and OnClick then skips the XML load.
        /// </summary>
        public int NodeIndex = -1;

        public NodeSceneCard(GameObject gameObject, XmlNode xmlNode) : base(gameObject)
        {
            if (xmlNode.Attributes[_0g116dB(184050358405)] != null)
            {
                // int.Parse throws when the index attribute is present but not numeric.
                NodeIndex = int.Parse(xmlNode.Attributes[_0g116dB(184050358405)].Value);
            }
            else
            {
                NodeIndex = -1;
            }

            this.ItemName = xmlNode.Attributes[_0g116dB(351299147215)].Value;
            this.ItemKey = xmlNode.Attributes[_0g116dB(331805609601)].Value;
            string str = CommonUtils.FormatTimestamp(this.ItemKey);
            titleLb.text = xmlNode.Attributes[_0g116dB(351299145305)].Value;
            contentLb.text = _0g116dB(351299417535) + xmlNode.Attributes[_0g116dB(131304882761)].Value +
                             _0g116dB(351299416591) + str;
            image.sprite =
                CommonUtils.LoadSpriteFromResources(_0g116dB(2016190067) + xmlNode.Attributes[_0g116dB(213177166338)].Value);
            ActionButton = gameObject.transform.Find(_0g116dB(351299416456)).GetComponent<Button>();
            ActionButton.onClick.AddListener(ShowConfirm);
            if (xmlNode.Attributes[_0g116dB(251052323148)] == null)
            {
                this.SceneName = _0g116dB(331802501641);
            }
            else
            {
                this.SceneName = xmlNode.Attributes[_0g116dB(251052323148)].Value;
            }
        }

        public void ShowConfirm()
        {
            ConfirmDialog dialog = new ConfirmDialog(true);
            dialog.ShowButton2();
            dialog.SetContent(_0g116dB(532118619927));
            dialog.Show();
            GameObject target = GameObject.Find(_0g116dB(37797410));
            target.SetActive(false);
            dialog.SetButton1Action(delegate
            {
                target.SetActive(true);
                dialog.Close();
            });
            dialog.SetButton2Action(delegate
            {
                target.SetActive(true);
                string path = Application.persistentDataPath + _0g116dB(36568542) + fileName;
                if (File.Exists(path))
                {
                    File.Delete(path);
                    UnityEngine.Object.Destroy(gc);
                }

                dialog.Close();
            });
        }

        public override void OnClick()
        {
            AppSettings.extraInfo = fileName;
            GameManagerHelper.ScriptName = _0g116dB(351299154260) + ItemName;
            // A null ItemName is stored as an empty string here, while ScriptName above keeps the
            // plain concatenation, which is just the prefix in that case.
            SceneLinkButton.TargetScript = ItemName ?? "";
            if (NodeIndex != -1)
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the resource are not
                // fetched.
                xmlDocument.XmlResolver = null;
                var textAsset = (TextAsset)Resources.Load(_0g116dB(270868703076) + ItemName, typeof(TextAsset));
                xmlDocument.Load(new StringReader(textAsset.text));
                // ChildNodes includes comment nodes as well as elements, so an index of 2 picks
                // the third child node of whatever kind.
                GameManagerHelper.node = xmlDocument.SelectSingleNode(_0g116dB(118741290192)).ChildNodes[NodeIndex];
            }

            // All shared statics, including the chosen node, are assigned before the scene load
            // starts.
            UnityEngine.SceneManagement.SceneManager.LoadScene(SceneName);
        }

        public string fileName
        {
            get { return _0g116dB(9328848438) + ItemName + _0g116dB(13694644) + ItemKey + _0g116dB(328017420); }
        }
    }
}
