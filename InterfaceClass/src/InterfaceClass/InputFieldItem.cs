/*
 * Binds a row of text inputs to XML, reading either the SuperInputField array or the
 * KeyboardInputField array depending on the static KeyboardInputField.isEnabled flag. Both arrays
 * are indexed in parallel, and every loop runs to superInputFields.Length, so keyboardInputFields
 * must hold at least that many entries while keyboard mode is on. LoadXml fills the active fields
 * from attributes named by a decoded prefix plus the index. SaveXml writes them back through
 * GetInputValue, and InitializeItem sets the image sprite from the node's imagePath. The paired
 * Load, Save, Apply and Find methods repeat the same steps as separate entry points.
 */
using System.Xml;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    /// <summary>
    /// 输入框
    /// </summary>
    public class InputFieldItem : InputItem
    {
        /// <summary>
        /// Not assigned by the constructor; its length sets how many inputs every loop handles and
        /// what inputsLength and GetInputCount report.
        /// </summary>
        public SuperInputField[] superInputFields;
        /// <summary>
        /// Read only while KeyboardInputField.isEnabled is true, using the same positions as
        /// superInputFields.
        /// </summary>
        public KeyboardInputField[] keyboardInputFields;
        /// <summary>
        /// Looks the child up on every access; if the child is missing, Transform.Find returns null
        /// and the GetComponent call throws.
        /// </summary>
        public Text label1
        {
            get
            {
                return this.objTransform.Find(StringDecoder.ejf("GWFiZWw=")).GetComponent<Text>();
            }
        }
        public Image image
        {
            get
            {
                return this.objTransform.Find("Image").GetComponent<Image>();
            }
        }
        public InputFieldItem(GameObject obj)
            : base(obj)
        {
        }
        public int inputsLength
        {
            get
            {
                return this.superInputFields.Length;
            }
        }
        public string GetInputValue(int index)
        {
            if (KeyboardInputField.isEnabled)
            {
                return NumberParser.ToDouble(this.keyboardInputFields[index].Text).ToString();
            }
            return this.superInputFields[index].text;
        }
        /// <summary>
        /// Unlike GetInputValue, a parse result of 0 returns the typed text unchanged, so input
        /// such as "0.00", if it parses to 0, is shown as typed rather than as "0"; any non-zero
        /// result is shown in double.ToString form.
        /// </summary>
        public string GetInputDisplayText(int index)
        {
            if (KeyboardInputField.isEnabled)
            {
                double keyText = NumberParser.ToDouble(this.keyboardInputFields[index].Text);
                if (keyText == 0)
                {
                    return keyboardInputFields[index].Text;
                }
                return keyText.ToString();
            }
            return this.superInputFields[index].text;
        }
        /// <summary>
        /// Gives the same result as GetInputValue.
        /// </summary>
        public string GetInputText(int index)
        {
            if (KeyboardInputField.isEnabled)
            {
                return NumberParser.ToDouble(this.keyboardInputFields[index].Text).ToString();
            }
            return this.superInputFields[index].text;
        }
        /// <summary>
        /// Each index i reads the attribute named prefix + i; XmlAttributeCollection returns null
        /// for an absent name, so a node missing any index from 0 to superInputFields.Length - 1
        /// throws at .Value.
        /// </summary>
        public override void LoadXml(XmlNode value)
        {
            for (int i = 0; i < this.superInputFields.Length; i++)
            {
                if (KeyboardInputField.isEnabled)
                {
                    this.keyboardInputFields[i].Text = ((XmlNode)value.Attributes[StringDecoder.ejj("PG5wdXQ=") + i]).Value;
                }
                else
                {
                    this.superInputFields[i].text = ((XmlNode)value.Attributes[StringDecoder.ejj("PG5wdXQ=") + i]).Value;
                }
            }
        }
        /// <summary>
        /// Writes one attribute per input, named by the decoded prefix plus the index (index 2
        /// gives the prefix followed by "2") and valued by GetInputValue; SetAttribute overwrites
        /// an existing attribute of the same name.
        /// </summary>
        public override XmlElement SaveXml(XmlElement element)
        {
            for (int i = 0; i < this.superInputFields.Length; i++)
            {
                element.SetAttribute(StringDecoder.eji("4G5wdXQ=") + i, this.GetInputValue(i));
            }
            return element;
        }
        /// <summary>
        /// imagePath is required: it is appended to XmlManager.pathUrl and loaded as a section
        /// image, and an absent attribute throws.
        /// </summary>
        public override void InitializeItem(XmlNode attribute)
        {
            this.image.sprite = CommonUtils.LoadSpriteByKind(XmlManager.pathUrl + attribute.Attributes["imagePath"].Value,AppResources.SectionImage);
        }

        public Image FindImage()
        {
            return this.objTransform.Find("Image").GetComponent<Image>();
        }

        public Text FindLabel1Text()
        {
            return this.objTransform.Find(StringDecoder.ejf("GWFiZWw=")).GetComponent<Text>();
        }
        /// <summary>
        /// Performs the same per-index fill as LoadXml, with the same requirement that every index
        /// attribute exists.
        /// </summary>
        public virtual void LoadInputs(XmlNode node)
        {
            for (int i = 0; i < this.superInputFields.Length; i++)
            {
                if (KeyboardInputField.isEnabled)
                {
                    this.keyboardInputFields[i].Text = ((XmlNode)node.Attributes[StringDecoder.ejj("PG5wdXQ=") + i]).Value;
                }
                else
                {
                    this.superInputFields[i].text = ((XmlNode)node.Attributes[StringDecoder.ejj("PG5wdXQ=") + i]).Value;
                }
            }
        }

        public virtual void ApplyImage(XmlNode attribute)
        {
            this.image.sprite = CommonUtils.LoadSpriteByKind(XmlManager.pathUrl + attribute.Attributes["imagePath"].Value,AppResources.SectionImage);
        }
        /// <summary>
        /// Returns the same result as GetInputDisplayText.
        /// </summary>
        public string GetNumericInputText(int index)
        {
            if (KeyboardInputField.isEnabled)
            {
                double keyText = NumberParser.ToDouble(this.keyboardInputFields[index].Text);
                if (keyText == 0)
                {
                    return keyboardInputFields[index].Text;
                }
                return keyText.ToString();
            }
            else
            {
                return this.superInputFields[index].text;
            }
        }

        public int GetInputCount()
        {
            return this.superInputFields.Length;
        }

        /// <summary>
        /// Writes the same attributes as SaveXml.
        /// </summary>
        public virtual XmlElement SaveInputs(XmlElement element)
        {
            for (int i = 0; i < this.superInputFields.Length; i++)
            {
                element.SetAttribute(StringDecoder.eji("4G5wdXQ=") + i, this.GetInputValue(i));
            }
            return element;
        }
    }
}
