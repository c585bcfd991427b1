/*
 * Marker attribute without data for properties or fields, allowed several times on one member and
 * not inherited.
 */
using System;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 表示树的内部结点
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
        AllowMultiple = true, Inherited = false)]
    public class TreeInternalNodeAttribute : Attribute
    {
        public TreeInternalNodeAttribute()
        {
        }
    }

}
