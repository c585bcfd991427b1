/*
 * Gives each column of the market price tree its zero-based position. The header text comes from
 * the Description attribute; for example, Sjbj sits at position 4.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 市场价设置窗体：导入的 Excel 表头各列的名称（Description），及树中的列号（市场价为第 4 列）
    /// </summary>
    public enum TreeListSetValueColumn
    {
        [Description("序号")]
        Xh = 0,
        [Description("人材机")]
        Bm = 1,
        [Description("预算编号")]
        YsBzh = 2,
        [Description("名称及规格")]
        Mcjgg = 3,
        [Description("市场价（市场安装价）")]
        Sjbj = 4,
        [Description("工料机数量")]
        Sl = 5,
    }
}
