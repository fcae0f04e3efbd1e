/*
 * Builds a card that opens a URL when tapped, filled either from an XML node or from a positional
 * string array. Both constructors set the inherited title, joined content and image, and cap the
 * title's best-fit font size at 50 when a flag value matches. OnClick logs an analytics event and
 * opens Url.
 */
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class LinkCard : Card
    {
        public string Url;

        public LinkCard(GameObject gameObject, XmlNode xmlNode) : base(gameObject)
        {
            titleLb.text = xmlNode.Attributes[_0g116dB(351595001401)].Value;
            string[] array = xmlNode.Attributes[_0g116dB(351595003379)].Value.Split('/');
            int num = 0;
            foreach (string text in array)
            {
                if (num != 0)
                {
                    contentLb.text += _0g116dB(351595006292);
                }
                contentLb.text += text;
                num++;
            }

            image.sprite = CommonUtils.LoadSpriteFromResources(_0g116dB(351595012188) + xmlNode.Attributes[_0g116dB(351595018835)].Value);
            string value = xmlNode.Attributes[_0g116dB(351595024399)].Value;
            if (value == _0g116dB(351595025951))
            {
                titleLb.resizeTextMaxSize = 50;
            }

            if (xmlNode.Attributes[_0g116dB(351595029023)] != null)
            {
                Url = xmlNode.Attributes[_0g116dB(351595034679)].Value;
            }
            else
            {
                Url = null;
            }
        }

        /// <summary>
        /// strs needs at least nine entries: 0 title, 1 sprite suffix, 2 pipe-separated content, 3
        /// title-size flag, 4 optional sibling index, 8 URL; entries 5 to 7 are not read here.
        /// </summary>
        public LinkCard(GameObject gameObject, string[] strs) : base(gameObject)
        {
            titleLb.text = strs[0];
            // An empty suffix loads the sprite from the bare base path.
            if (strs[1] != "")
            {
                image.sprite =
                    CommonUtils.LoadSpriteFromResources(_0g116dB(351575841505) + strs[1]);
            }
            else
            {
                image.sprite =
                    CommonUtils.LoadSpriteFromResources(_0g116dB(351575841505));
            }

            string[] array = strs[2].Split('|');
            int num = 0;
            foreach (string text in array)
            {
                if (num != 0)
                {
                    contentLb.text += _0g116dB(351575839927);
                }
                contentLb.text += text;
                num++;
            }

            string value = strs[3];
            if (value == _0g116dB(351575839137))
            {
                titleLb.resizeTextMaxSize = 50;
            }

            Url = strs[8];

            // A numeric strs[4] moves the card to that position among its siblings, so 0 puts it
            // first; any other value leaves its order unchanged.
            if (int.TryParse(strs[4], out int result))
            {
                gameObject.transform.SetSiblingIndex(result);
            }
        }

        public override void OnClick()
        {
            Umeng.Analytics.Event(_0g116dB(351594996007));
            Application.OpenURL(Url);
        }
    }
}
