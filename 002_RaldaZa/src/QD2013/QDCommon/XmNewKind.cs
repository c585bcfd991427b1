/*
 * How a new item is created: automatic, add, insert before, insert after or Repalce, numbered 0 to
 * 4, each with a Description label.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 新建方式
    /// </summary>
    public enum XmNewKind
    {
        [Description("自动")]
        Auto = 0,
        [Description("增加")]
        Add = 1,
        [Description("插入在前")]
        InsertBefore = 2,
        [Description("插入在后")]
        InsertAfter = 3,
        [Description("替换")]
        Repalce = 4,
    }
}
