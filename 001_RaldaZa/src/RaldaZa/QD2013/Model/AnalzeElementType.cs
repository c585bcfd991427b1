/*
 * Levels at which an enterprise analysis can be filtered, each with a Description attribute
 * holding its Chinese display text.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 企业分析条件
    /// </summary>
    public enum AnalzeElementType
    {
        /// <summary>
        /// None is 1000000, the base of the block, and each following level adds one, up to XM at
        /// 1000010.
        /// </summary>
        [Description("无")]
        None = 1000000,
        [Description("工程")]
        Doc = 1000001,
        [Description("单项")]
        Dx = 1000002,
        [Description("单位")]
        Dw = 1000003,
        [Description("分项")]
        Fx = 1000004,
        [Description("子分项")]
        ZFx = 1000005,
        [Description("清单")]
        QD = 1000006,
        [Description("定额")]
        DE = 1000007,
        [Description("消耗量")]
        Hl = 1000008,
        [Description("目录")]
        GcCatalog = 1000009,
        [Description("项目")]
        XM = 1000010,
    }
}
