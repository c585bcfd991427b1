/*
 * Maps each FyItem to one ZjHzBhItem.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common;


namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 直接费拆分编号类
    /// </summary>
    public class ZjHzBhItems
    {
        /// <summary>
        /// Dictionary keys are unique, so each FyItem has at most one entry; key equality follows
        /// FyItem's own Equals and GetHashCode.
        /// </summary>
        private Dictionary<FyItem, ZjHzBhItem> _items;
    }
}
