/*
 * Marker attribute without data for properties or fields, allowed several times on one member and
 * not inherited by derived members.
 */
using System;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 表示树的叶子结点
    /// *仅对非IEnumerable类型且不是内部结点类型的属性有效* 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
        AllowMultiple = true, Inherited = false)]
    public class TreeLeafNodeAttribute : Attribute
    {
        public TreeLeafNodeAttribute()
        {
        }
    }
}
