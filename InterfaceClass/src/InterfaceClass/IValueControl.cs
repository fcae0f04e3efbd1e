using UnityEngine;

namespace InterfaceClass
{
    public class IValueControl : InputItem
    {
        public IValueControl(GameObject obj)
            : base(obj)
        {
        }
    }
}
