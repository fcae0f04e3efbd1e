using UnityEngine;

namespace InterfaceClass
{
    public class LabelItem : InputItem
    {
        public LabelItem(GameObject obj)
            : base(obj)
        {
        }
    }
}
