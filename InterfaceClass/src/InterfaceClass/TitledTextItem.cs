/*
 * Displays a label, an optional unit text and a value, with either an image or a title label,
 * looking each child up under objTransform on every access. InitializeItem and LoadFromNode read
 * the plain attribute names label, imagePath and value from an XML node, plus a unit attribute
 * named through StringDecoder. Its sizes differ from TextValueItem: a label over 7 characters
 * drops to 40, and a value over 10 characters drops to 36. The unit text is sized by FitUnitText,
 * and initialization hides it at the end whenever AppSettings.isShowUnit is false.
 */
using System.Xml;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class TitledTextItem : InputItem
    {
        public Text label1
        {
            get
            {
                return this.objTransform.Find("Panel/label1").GetComponent<Text>();
            }
        }
        public Text label2
        {
            get
            {
                return this.objTransform.Find(StringDecoder.eiv("1WFiZWwy")).GetComponent<Text>();
            }
        }
        public Image image
        {
            get
            {
                // The path uses a lowercase "image", unlike TextValueItem's Panel/Image, and must
                // match the prefab's child name.
                return this.objTransform.Find("Panel/image").GetComponent<Image>();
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
                return this.objTransform.Find(StringDecoder.eit("V2l0bGVMYg==")).GetComponent<Text>();
            }
        }
        public TitledTextItem(GameObject obj)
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
        /// Resets both size fields to 36 first, then lowers them to 30 only when the unit text
        /// contains a middle dot, so removing the dot restores 36.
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
        /// label is required, and without a title so is imagePath; both are read with no null
        /// check. The value attribute and the unit attribute are optional and leave their texts
        /// unchanged when absent.
        /// </summary>
        public override void InitializeItem(XmlNode attribute)
        {
            this.label1.text = attribute.Attributes["label"].Value;
            // More than 7 characters sets 40: a 9-character label gets 40, while a 7-character one
            // keeps its current size.
            if (this.label1.text.Length > 7)
            {
                this.label1.fontSize = 40;
                this.label1.resizeTextMaxSize = 40;
            }
            if (attribute.Attributes[StringDecoder.eiy("nmFiZWwy")] != null)
            {
                this.label2.text = ((XmlNode)attribute.Attributes[StringDecoder.eiy("nmFiZWwy")]).Value;
            }
            // A title hides the image and shows titleLb; otherwise the image gets the sprite at
            // XmlManager.pathUrl plus imagePath.
            if (attribute.Attributes["title"] != null)
            {
                this.image.gameObject.SetActive(false);
                this.titleLb.gameObject.SetActive(true);
                this.titleLb.text = attribute.Attributes["title"].Value;
            }
            else
            {
                this.image.sprite = CommonUtils.LoadSpriteFromResources(XmlManager.pathUrl + attribute.Attributes["imagePath"].Value);
            }
            if (attribute.Attributes["value"] != null)
            {
                this.label.text = attribute.Attributes["value"].Value;
            }
            // Checked after the unit text is written, so a disabled unit stays hidden even when
            // the node supplied one.
            if (!AppSettings.isShowUnit)
                this.label2.gameObject.SetActive(false);
        }
        public override string value
        {
            get
            {
                return this.label.text;
            }
            // More than 10 characters gives 36, otherwise 50: an 11-character value gets 36 and a
            // 10-character one gets 50. A null value throws on Length.
            set
            {
                if (value.Length > 10)
                {
                    this.label.fontSize = 36;
                    this.label.resizeTextMaxSize = 36;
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
        public Text FindUnitText()
        {
            return this.objTransform.Find(StringDecoder.eiv("1WFiZWwy")).GetComponent<Text>();
        }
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
                this.label.fontSize = 36;
                this.label.resizeTextMaxSize = 36;
            }
            else
            {
                this.label.fontSize = 50;
                this.label.resizeTextMaxSize = 50;
            }
            this.label.text = value;
        }
        public virtual void SetUnitTextValue(string info)
        {
            this.label2.text = info;
        }

        public Text FindValueText()
        {
            return this.objTransform.Find("Panel/label").GetComponent<Text>();
        }

        public Text FindTitleText()
        {
            return this.objTransform.Find(StringDecoder.eit("V2l0bGVMYg==")).GetComponent<Text>();
        }

        public Text FindLabel1Text()
        {
            return this.objTransform.Find("Panel/label1").GetComponent<Text>();
        }

        public Image FindImage()
        {
            return this.objTransform.Find("Panel/image").GetComponent<Image>();
        }

        /// <summary>
        /// Runs the same steps, with the same attribute requirements, as InitializeItem.
        /// </summary>
        public virtual void LoadFromNode(XmlNode attribute)
        {
            this.label1.text = attribute.Attributes["label"].Value;
            if (this.label1.text.Length > 7)
            {
                this.label1.fontSize = 40;
                this.label1.resizeTextMaxSize = 40;
            }
            if (attribute.Attributes[StringDecoder.eiy("nmFiZWwy")] != null)
            {
                this.label2.text = ((XmlNode)attribute.Attributes[StringDecoder.eiy("nmFiZWwy")]).Value;
            }
            if (attribute.Attributes["title"] != null)
            {
                this.image.gameObject.SetActive(false);
                this.titleLb.gameObject.SetActive(true);
                this.titleLb.text = attribute.Attributes["title"].Value;
            }
            else
            {
                this.image.sprite = CommonUtils.LoadSpriteFromResources(XmlManager.pathUrl + attribute.Attributes["imagePath"].Value);
            }
            if (attribute.Attributes["value"] != null)
            {
                this.label.text = attribute.Attributes["value"].Value;
            }
            if (!AppSettings.isShowUnit)
                this.label2.gameObject.SetActive(false);
        }
    }
}
