using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class LabelPanel : InputItem
    {
        public Text label1
        {
            get
            {
                return this.objTransform.Find("label1").GetComponent<Text>();
            }
        }
        public Text label2
        {
            get
            {
                return this.objTransform.Find("label2").GetComponent<Text>();
            }
        }
        public Text titleLb
        {
            get
            {
                return this.objTransform.Find("titleLb").GetComponent<Text>();
            }
        }
        public LabelPanel(GameObject obj)
            : base(obj)
        {
        }
    }
}
