/*
 * Holds process-wide static state for the bid section: the currently selected sub-lot item and a
 * by-number map of audited-quantity items, shared by every caller until reset.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 标段：当前选中的小标（项目）及其清单、审核工程量编号
    /// </summary>
    public static class BdHelper
    {
        /// <summary>
        /// 当前选中的小标
        /// </summary>
        public static XmItem SelectedXiaoBiao { get; set; }

        /// <summary>
        /// 审核工程量的项目，按编号
        /// </summary>
        public static Dictionary<string, XmItem> ShgclArrayBh { get; } = new Dictionary<string, XmItem>();

        /// <summary>
        /// 小标下的清单项目
        /// </summary>
        public static XmList GetQdXmList(XmItem xiaoBiao)
        {
            // The sub-lot must not be null, or this throws a NullReferenceException.
            return xiaoBiao.XmItems;
        }
    }
}
