/*
 * Displays a labelled value with an optional unit text and either a picture or a title. Each part
 * is found as a child of objTransform on every property access rather than cached. InitializeItem,
 * and its copy LoadFromNode, fill these from an XML node: the primary label attribute, named
 * through StringDecoder, is required, while the unit and value texts are optional, and a title
 * attribute swaps the picture for the title label. Font sizes follow text length when the primary
 * or value text is set, and the unit text shrinks when it contains a middle dot.
 * AppSettings.isShowUnit is checked last, so it can hide the unit whatever the node supplied.
 */
using System.Xml;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class TextValueItem : InputItem
    {
        /// <summary>
        /// Resolved under Panel each time it is read; the property keeps no reference.
        /// </summary>
        public Text label1
        {
            get
            {
                return this.objTransform.Find("Panel/label1").GetComponent<Text>();
            }
        }
        /// <summary>
        /// Unit text; its child path comes from StringDecoder, and every unit setter and sizing
        /// method goes through this lookup.
        /// </summary>
        public Text label2
        {
            get
            {
                return this.objTransform.Find(StringDecoder.eip("PGFiZWwy")).GetComponent<Text>();
            }
        }
        public Image image
        {
            get
            {
                return this.objTransform.Find("Panel/Image").GetComponent<Image>();
            }
        }
        public Text label
        {
            get
            {
                return this.objTransform.Find("Panel/label").GetComponent<Text>();
            }
        }
        public Text titleLb
        {
            get
            {
                return this.objTransform.Find(StringDecoder.ein("jWl0bGVMYg==")).GetComponent<Text>();
            }
        }
        public TextValueItem(GameObject obj)
            : base(obj)
        {
        }
        public override void SetTitle(string text)
        {
            this.titleLb.text = text;
        }
        public override void SetUnitText(string value)
        {
            this.label2.text = value;
        }
        public override void SetUnitVisible(bool isShow)
        {
            this.label2.gameObject.SetActive(isShow);
        }
        /// <summary>
        /// Resets both size fields to 36 before testing, so text that no longer contains a middle
        /// dot goes back to 36; with a middle dot both drop to 30. resizeTextMaxSize is set as well
        /// because it caps the size when best fit is on.
        /// </summary>
        public override void FitUnitText()
        {
            this.label2.fontSize = 36;
            this.label2.resizeTextMaxSize = 36;
            if (CommonUtils.ContainsMiddleDot(this.label2.text))
            {
                this.label2.fontSize = 30;
                this.label2.resizeTextMaxSize = 30;
            }
        }
        /// <summary>
        /// The primary attribute must exist, and when there is no title attribute Picture must
        /// exist, since both are read without a null check. The optional unit text is written
        /// before the isShowUnit check, so that check can still hide label2.
        /// </summary>
        public override void InitializeItem(XmlNode attribute)
        {
            this.label1.text = ((XmlNode)attribute.Attributes[StringDecoder.eis("RWFiZWwx")]).Value;
            // Only texts longer than 7 characters change size, to 50; shorter ones keep whatever
            // size the prefab or an earlier call left. For example, an 8-character label gets 50
            // and a 7-character one is untouched.
            if (this.label1.text.Length > 7)
            {
                this.label1.fontSize = 50;
                this.label1.resizeTextMaxSize = 50;
            }
            if (attribute.Attributes[StringDecoder.eis("RWFiZWwy")] != null)
            {
                this.label2.text = ((XmlNode)attribute.Attributes[StringDecoder.eis("RWFiZWwy")]).Value;
            }
            // A title hides the image and shows titleLb; without one, the image gets the Picture
            // sprite loaded from XmlManager.pathUrl plus the attribute value.
            if (attribute.Attributes["title"] != null)
            {
                this.image.gameObject.SetActive(false);
                this.titleLb.gameObject.SetActive(true);
                this.titleLb.text = attribute.Attributes["title"].Value;
            }
            else
            {
                this.image.sprite = CommonUtils.LoadSpriteFromResources(XmlManager.pathUrl + attribute.Attributes["Picture"].Value);
            }
            if (attribute.Attributes[StringDecoder.eis("XWV4dA==")] != null)
            {
                this.label.text = ((XmlNode)attribute.Attributes[StringDecoder.eis("XWV4dA==")]).Value;
            }
            if (!AppSettings.isShowUnit)
                this.label2.gameObject.SetActive(false);
        }
        /// <summary>
        /// Reads and writes label; the setter sizes the font before assigning the text.
        /// </summary>
        public override string value
        {
            get
            {
                return this.label.text;
            }
            set
            {
                // More than 10 characters gives 40, otherwise 50: "12345678901" (11 characters)
                // gets 40 and "1234567890" gets 50. A null value throws here on Length.
                if (value.Length > 10)
                {
                    this.label.fontSize = 40;
                    this.label.resizeTextMaxSize = 40;
                }
                else
                {
                    this.label.fontSize = 50;
                    this.label.resizeTextMaxSize = 50;
                }
                this.label.text = value;
            }
        }
        public virtual void SetTitleText(string value)
        {
            this.titleLb.text = value;
        }

        public virtual void SetUnitTextValue(string info)
        {
            this.label2.text = info;
        }

        public Text FindUnitText()
        {
            return this.objTransform.Find(StringDecoder.eip("PGFiZWwy")).GetComponent<Text>();
        }
        /// <summary>
        /// Shows or hides the unit text, the same as SetUnitVisible.
        /// </summary>
        public virtual void SetLabel2Active(bool temp_bool)
        {
            this.label2.gameObject.SetActive(temp_bool);
        }
        public virtual string GetValueText()
        {
            return this.label.text;
        }
        /// <summary>
        /// Repeats the value setter's sizing and assignment.
        /// </summary>
        public virtual void ApplyValueText(string value)
        {
            if (value.Length > 10)
            {
                this.label.fontSize = 40;
                this.label.resizeTextMaxSize = 40;
            }
            else
            {
                this.label.fontSize = 50;
                this.label.resizeTextMaxSize = 50;
            }
            this.label.text = value;
        }

        public Text FindValueText()
        {
            return this.objTransform.Find("Panel/label").GetComponent<Text>();
        }

        public Text FindTitleText()
        {
            return this.objTransform.Find(StringDecoder.ein("jWl0bGVMYg==")).GetComponent<Text>();
        }

        public Text FindPrimaryText()
        {
            return this.objTransform.Find("Panel/label1").GetComponent<Text>();
        }

        public Image FindImage()
        {
            return this.objTransform.Find("Panel/Image").GetComponent<Image>();
        }

        /// <summary>
        /// Applies the same sizing as FitUnitText.
        /// </summary>
        public virtual void ApplyUnitFontSize()
        {
            this.label2.fontSize = 36;
            this.label2.resizeTextMaxSize = 36;
            if (CommonUtils.ContainsMiddleDot(this.label2.text))
            {
                this.label2.fontSize = 30;
                this.label2.resizeTextMaxSize = 30;
            }
        }

        /// <summary>
        /// Runs the same steps, with the same attribute requirements, as InitializeItem.
        /// </summary>
        public virtual void LoadFromNode(XmlNode attribute)
        {
            this.label1.text = ((XmlNode)attribute.Attributes[StringDecoder.eis("RWFiZWwx")]).Value;
            if (this.label1.text.Length > 7)
            {
                this.label1.fontSize = 50;
                this.label1.resizeTextMaxSize = 50;
            }
            if (attribute.Attributes[StringDecoder.eis("RWFiZWwy")] != null)
            {
                this.label2.text = ((XmlNode)attribute.Attributes[StringDecoder.eis("RWFiZWwy")]).Value;
            }
            if (attribute.Attributes["title"] != null)
            {
                this.image.gameObject.SetActive(false);
                this.titleLb.gameObject.SetActive(true);
                this.titleLb.text = attribute.Attributes["title"].Value;
            }
            else
            {
                this.image.sprite = CommonUtils.LoadSpriteFromResources(XmlManager.pathUrl + attribute.Attributes["Picture"].Value);
            }
            if (attribute.Attributes[StringDecoder.eis("XWV4dA==")] != null)
            {
                this.label.text = ((XmlNode)attribute.Attributes[StringDecoder.eis("XWV4dA==")]).Value;
            }
            if (!AppSettings.isShowUnit)
                this.label2.gameObject.SetActive(false);
        }
    }
}
