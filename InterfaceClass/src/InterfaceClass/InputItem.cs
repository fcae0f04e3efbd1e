using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
    public abstract class InputItem
    {
        public GameObject gc;
        public Transform objTransform;

        public InputItem(GameObject obj)
        {
            this.gc = obj;
            this.objTransform = obj.transform;
        }

        public virtual string value { get; set; }

        public virtual int selectedIndex
        {
            get
            {
                return this.objTransform.GetComponentInChildren<Dropdown>().value;
            }
        }

        public virtual void SetVisible(bool isShow)
        {
            this.gc.SetActive(isShow);
        }

        public virtual void AddDropdownListener(UnityAction<int> call)
        {
            this.objTransform.GetComponentInChildren<Dropdown>().onValueChanged.AddListener(call);
        }

        public virtual void AddInputListener(UnityAction<string> call)
        {
            this.objTransform.GetComponentInChildren<InputField>().onValueChanged.AddListener(call);
        }

        public virtual void InitializeItem(XmlNode attribute)
        {
        }

        public virtual void SetTitle(string text)
        {
        }

        public virtual void SetUnitText(string value)
        {
        }

        public virtual void SetUnitVisible(bool isShow)
        {
        }

        public virtual void FitUnitText()
        {
        }

        public virtual XmlElement SaveXml(XmlElement element)
        {
            return element;
        }

        public virtual void LoadXml(XmlNode node)
        {
        }
    }
}
