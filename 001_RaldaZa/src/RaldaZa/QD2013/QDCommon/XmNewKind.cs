/*
 * Five ways to place a new item, each with a Description attribute; values run 0 to 4 in declared
 * order.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 调整费用的时候，新费用与原费用之间的关联方式
    /// </summary>
    public enum XmNewKind
    {
        /// <summary>
        /// Auto is 0, the default of an unset value.
        /// </summary>
        [Description("自动")]
            Auto,
        [Description("增加")]
            Add,
        [Description("插入在前")]
            InsertBefore,
        [Description("插入在后")]
            InsertAfter,
        [Description("替换")]
            Repalce,
    }
}
