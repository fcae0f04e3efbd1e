/*
 * Presents a two-way choice as two Toggles found under objTransform, with their captions and a
 * title taken from an XML node. InitializeItem or InitializeToggles must run first, because they
 * create the toggles array that label1, label2, LoadXml and SaveXml all index into. SaveXml stores
 * one encoded value under inputValue only when the first toggle is active, and LoadXml reads it
 * back, hiding both toggles when the attribute is absent. An item whose toggles were hidden
 * therefore saves nothing and stays hidden on reload.
 */
using System;
using System.Xml;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class ToggleItem : InputItem
    {
        /// <summary>
        /// Caption of the first toggle, found under toggles[0], so reading it throws until toggles
        /// has been assigned.
        /// </summary>
        public Text label1
        {
            get
            {
                return this.toggles[0].transform.Find("Label1").GetComponent<Text>();
            }
        }
        /// <summary>
        /// Caption of the second toggle, found under toggles[1]; the same ordering requirement
        /// applies.
        /// </summary>
        public Text label2
        {
            get
            {
                return this.toggles[1].transform.Find("Label2").GetComponent<Text>();
            }
        }
        /// <summary>
        /// Filled only by InitializeItem or InitializeToggles, always with exactly two entries.
        /// </summary>
        public Toggle[] toggles;
        public ToggleItem(GameObject obj)
            : base(obj)
        {
        }

        public Text label
        {
            get
            {
                return this.objTransform.Find(StringDecoder.eiz("imFiZWw=")).GetComponent<Text>();
            }
        }


        /// <summary>
        /// Records nothing when toggles[0] is inactive in the hierarchy, whether through its own
        /// state or a parent's, leaving inputValue absent. Otherwise it writes one of two decoded
        /// strings depending on whether the first toggle is on.
        /// </summary>
        public override XmlElement SaveXml(XmlElement element)
        {
            if (this.toggles[0].gameObject.activeInHierarchy)
            {
                if (this.toggles[0].isOn)
                {
                    element.SetAttribute("inputValue", StringDecoder.ejd("+Q=="));
                }
                else
                {
                    element.SetAttribute("inputValue", StringDecoder.ejd("+A=="));
                }
            }
            return element;
        }
        /// <summary>
        /// Rebuilds the array on every call, then either hides both toggles when there is no value
        /// attribute or splits value into the two captions.
        /// </summary>
        public override void InitializeItem(XmlNode attribute)
        {
            this.toggles = new Toggle[2];
            this.toggles[0] = objTransform.Find("Toggle1").GetComponent<Toggle>();
            this.toggles[1] = objTransform.Find("Toggle2").GetComponent<Toggle>();
            if (attribute.Attributes["value"] == null)
            {
                this.toggles[0].gameObject.SetActive(false);
                this.toggles[1].gameObject.SetActive(false);
            }
            else
            {
                // value needs at least one '|': "Yes|No" gives "Yes" and "No", "A|B|C" ignores
                // "C", and "Yes" alone throws IndexOutOfRangeException at temp[1].
                string[] temp = attribute.Attributes["value"].Value.Split('|');
                this.label1.text = temp[0];
                this.label2.text = temp[1];
            }
            // title is optional; when it is absent, the label keeps its existing text.
            if (attribute.Attributes["title"] == null)
            {
                return;
            }
            this.label.text = attribute.Attributes["title"].Value;
        }

        public Text FindLabelText()
        {
            return this.objTransform.Find(StringDecoder.eiz("imFiZWw=")).GetComponent<Text>();
        }

        public Text FindToggle0Text()
        {
            return this.toggles[0].transform.Find("Label1").GetComponent<Text>();
        }
        public Text FindToggle1Text()
        {
            return this.toggles[1].transform.Find("Label2").GetComponent<Text>();
        }
        /// <summary>
        /// Performs the same setup as InitializeItem.
        /// </summary>
        public virtual void InitializeToggles(XmlNode attribute)
        {
            this.toggles = new Toggle[2];
            this.toggles[0] = objTransform.Find("Toggle1").GetComponent<Toggle>();
            this.toggles[1] = objTransform.Find("Toggle2").GetComponent<Toggle>();
            if (attribute.Attributes["value"] == null)
            {
                this.toggles[0].gameObject.SetActive(false);
                this.toggles[1].gameObject.SetActive(false);
            }
            else
            {
                string[] temp = attribute.Attributes["value"].Value.Split('|');
                this.label1.text = temp[0];
                this.label2.text = temp[1];
            }
            if (attribute.Attributes["title"] == null)
            {
                return;
            }
            this.label.text = attribute.Attributes["title"].Value;
        }

        /// <summary>
        /// Applies the same state as LoadXml.
        /// </summary>
        public virtual void ApplyToggleState(XmlNode node)
        {
            if (node.Attributes["inputValue"] == null)
            {
                this.toggles[0].gameObject.SetActive(false);
                this.toggles[1].gameObject.SetActive(false);
            }
            else
            {
                if (node.Attributes["inputValue"].Value == StringDecoder.eje("4Q=="))
                {
                    this.toggles[0].isOn = true;
                }
                else
                {
                    this.toggles[1].isOn = true;
                }
            }
        }

        /// <summary>
        /// Writes the same attribute as SaveXml.
        /// </summary>
        public virtual XmlElement SaveToggleState(XmlElement element)
        {
            if (this.toggles[0].gameObject.activeInHierarchy)
            {
                if (this.toggles[0].isOn)
                {
                    element.SetAttribute("inputValue", StringDecoder.ejd("+Q=="));
                }
                else
                {
                    element.SetAttribute("inputValue", StringDecoder.ejd("+A=="));
                }
            }
            return element;
        }

        /// <summary>
        /// Requires toggles from InitializeItem. An absent inputValue hides both toggles, a value
        /// equal to the decoded string turns the first toggle on, and any other value turns the
        /// second on. Only the chosen toggle's isOn is set to true; the other is not set to false
        /// here.
        /// </summary>
        public override void LoadXml(XmlNode node)
        {
            if (node.Attributes["inputValue"] == null)
            {
                this.toggles[0].gameObject.SetActive(false);
                this.toggles[1].gameObject.SetActive(false);
            }
            else
            {
                if (node.Attributes["inputValue"].Value == StringDecoder.eje("4Q=="))
                {
                    this.toggles[0].isOn = true;
                }
                else
                {
                    this.toggles[1].isOn = true;
                }
            }
        }
    }
}
