using UnityEngine;

namespace InterfaceClass
{
    public class GridItem : InputItem
    {
        public GridItem(GameObject obj)
            : base(obj)
        {
        }
    }
}
