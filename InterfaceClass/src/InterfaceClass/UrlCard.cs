/*
 * Builds a card from an XML node that opens a link when tapped. The constructor fills the
 * inherited title, the slash-separated content joined with a separator, the image and Url, and
 * OnClick logs an analytics event before passing Url to Application.OpenURL.
 */
using System.Xml;
using UnityEngine;

namespace InterfaceClass
{
    public class UrlCard : Card
    {
        public string Url;

        public UrlCard(GameObject gameObject, XmlNode xmlNode) : base(gameObject)
        {
            titleLb.text = xmlNode.Attributes[_0g116dB(319516910436)].Value;
            string[] array = xmlNode.Attributes[_0g116dB(351593814249)].Value.Split('/');
            int num = 0;
            foreach (string text in array)
            {
                if (num != 0)
                {
                    contentLb.text += _0g116dB(351593811293);
                }

                contentLb.text += text;
                num++;
            }

            image.sprite =
                CommonUtils.LoadSpriteFromResources(_0g116dB(351593869481) + xmlNode.Attributes[_0g116dB(351593929721)].Value);
            Url = xmlNode.Attributes[_0g116dB(527430001564)].Value;
        }

        public override void OnClick()
        {
            Umeng.Analytics.Event(_0g116dB(9330504214));
            Application.OpenURL(Url);
        }
    }
}
