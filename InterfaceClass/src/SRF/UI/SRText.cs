/*
 * A UI Text that notifies subscribers, passing itself, whenever its layout is marked dirty.
 */
using UnityEngine.UI;

namespace SRF.UI
{
    using System;
    using UnityEngine;

    [AddComponentMenu("SRF/UI/SRText")]
    public class SRText : Text
    {
        public override void SetLayoutDirty()
        {
            base.SetLayoutDirty();
            if (this.LayoutDirty != null)
            {
                // Listeners run only after the base has marked the layout dirty.
                this.LayoutDirty.Invoke(this);
            }
        }

        public event Action<SRText> LayoutDirty;
    }
}
