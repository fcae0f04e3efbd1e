/*
 * Holds per-state colors and a sprite in a copyable Style, plus a StyleSheet asset that maps names
 * to styles through two parallel lists. A lookup that misses falls back up a chain of parent
 * sheets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SRF.UI
{
    [Serializable]
    public class Style
    {
        public Color ActiveColor = Color.white;
        public Color DisabledColor = Color.white;
        public Color HoverColor = Color.white;

        public Sprite Image;
        public Color NormalColor = Color.white;

        public Style()
        {
        }

        public Style Copy()
        {
            var other = new Style();
            other.CopyFrom(this);
            return other;
        }

        /// <summary>
        /// The Sprite reference ends up shared with the source rather than duplicated.
        /// </summary>
        public void CopyFrom(Style a)
        {
            this.Image = a.Image;
            this.NormalColor = a.NormalColor;
            this.HoverColor = a.HoverColor;
            this.ActiveColor = a.ActiveColor;
            this.DisabledColor = a.DisabledColor;
        }
    }

    [Serializable]
    public class StyleSheet : ScriptableObject
    {
        /// <summary>
        /// Parallel to _styles: the key at index i names the style at index i.
        /// </summary>
        [SerializeField] private List<String> _keys = new List<string>();
        [SerializeField] private List<Style> _styles = new List<Style>();
        [SerializeField] public StyleSheet Parent;

        public Style GetStyle(String name, bool searchinheritance = true)
        {
            var idx = this._keys.IndexOf(name);

            // A miss returns null when inheritance is off or there is no parent; otherwise the
            // parent searches its own chain.
            if (idx < 0)
            {
                if (searchinheritance && this.Parent != null)
                {
                    return this.Parent.GetStyle(name, true);
                }

                return null;
            }

            return this._styles[idx];
        }
    }
}
