using UnityEngine;

namespace InterfaceClass
{
    public class ScrollItem : InputItem
    {
        public ScrollItem(GameObject obj)
            : base(obj)
        {
        }
    }
}
