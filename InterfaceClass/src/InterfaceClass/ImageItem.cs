using UnityEngine;

namespace InterfaceClass
{
    public class ImageItem : InputItem
    {
        public ImageItem(GameObject obj)
            : base(obj)
        {
        }
    }
}
