using UnityEngine;

namespace InterfaceClass
{
    public class ListItem : InputItem
    {
        public ListItem(GameObject obj)
            : base(obj)
        {
        }
    }
}
