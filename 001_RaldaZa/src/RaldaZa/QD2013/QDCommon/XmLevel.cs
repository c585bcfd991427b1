/*
 * Two levels, Auto (0) and Top (1), each with a Description.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 调整文件的层级
    /// </summary>
    public enum XmLevel
    {
        [Description("自动")]
            Auto,
        [Description("顶级")]
            Top,
    }
}
