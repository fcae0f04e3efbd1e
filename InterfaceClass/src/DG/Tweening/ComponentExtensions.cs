/*<start>*/using DG.Tweening;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// 拓展工具
    /// </summary>
    public static class ComponentExtensions
    {
        /// <summary>
        /// Component类扩展：判断组件是否为指定类型
        /// </summary>
        public static bool IsComponentOfType<T>(this Component component)
        {
            // False for a null component; true when T is the runtime type, a base class or an
            // interface.
            return component is T;
        }
    }
}/*<end>*/
