using UnityEngine;

namespace InterfaceClass
{
    public class TextItem : InputItem
    {
        public TextItem(GameObject obj)
            : base(obj)
        {
        }
    }
}
