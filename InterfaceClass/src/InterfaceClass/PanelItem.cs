using UnityEngine;

namespace InterfaceClass
{
    public class PanelItem : InputItem
    {
        public PanelItem(GameObject obj)
            : base(obj)
        {
        }
    }
}
