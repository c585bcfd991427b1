/*
 * Level choice enum whose Description attributes give each value a Chinese display label.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 层级
    /// </summary>
    public enum XmLevel
    {
        [Description("自动")]
        Auto = 0,
        [Description("顶级")]
        Top = 1,
    }
}
