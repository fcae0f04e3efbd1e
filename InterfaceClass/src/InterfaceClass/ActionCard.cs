/*
 * Builds a tappable card from an XML node and runs one of several actions when it is tapped. The
 * constructor fills the inherited title, content and image from node attributes and keeps the
 * action string. OnClick logs an analytics event, then shows an image overlay, copies text with a
 * toast, or opens the action string as a URL.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class ActionCard : Card
    {
        public string ActionCode;

        public ActionCard(GameObject gameObject, XmlNode xmlNode) : base(gameObject)
        {
            titleLb.text = xmlNode.Attributes[_0g116dB(353660904825)].Value;
            string[] array = xmlNode.Attributes[_0g116dB(284551939707)].Value.Split('/');
            int num = 0;
            // Each slash-separated piece is appended with the separator string between pieces, so
            // "a/b" gives a, separator, b; because += is used, any text already in the label stays
            // in front.
            foreach (string text in array)
            {
                if (num != 0)
                {
                    contentLb.text+=_0g116dB(284551936753);
                }
                contentLb.text += text;
                num++;
            }
            image.sprite =CommonUtils.LoadSpriteFromResources(_0g116dB(351577876075) + xmlNode.Attributes[_0g116dB(284551807012)].Value);
            ActionCode= xmlNode.Attributes[_0g116dB(331802908732)].Value;
        }
        public override void OnClick()
        {
            Umeng.Analytics.Event(_0g116dB(9331760006));
            if (ActionCode == _0g116dB(9331765832))
            {
                // GameObject.Find only finds active objects, while transform.Find also reaches
                // inactive children, so the overlay child can start hidden and be switched on
                // here.
                GameObject.Find(_0g116dB(266118383)).transform.Find(_0g116dB(21518897)).gameObject.SetActive(true);
                GameObject.Find(_0g116dB(266118383)).transform.Find(_0g116dB(21518897)).transform.GetComponent<Image>().sprite =
                    CommonUtils.LoadSpriteFromResources(_0g116dB(351577878772));
            }
            else if (ActionCode == _0g116dB(9331769149))
            {
                GUIUtility.systemCopyBuffer = _0g116dB(266649415);
                new Toast(_0g116dB(351577875883), false);
            }
            else if (ActionCode == _0g116dB(9331769276))
            {
                GameObject.Find(_0g116dB(266118383)).transform.Find(_0g116dB(21518897)).gameObject.SetActive(true);
                GameObject.Find(_0g116dB(266118383)).transform.Find(_0g116dB(21518897)).transform.GetComponent<Image>().sprite =
                    CommonUtils.LoadSpriteFromResources(_0g116dB(776043324));
            }
            else
            {
                // Any action string that matches none of the three codes is handed to the platform
                // as a URL.
                Application.OpenURL(ActionCode);
            }
        }
    }
}
