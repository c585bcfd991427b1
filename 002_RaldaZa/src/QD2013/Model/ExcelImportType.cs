using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Excel导入的状态
    /// </summary>
    public enum ExcelImportType
    {
        /// <summary>
        /// 未导入
        /// </summary>
        [Description("未导入数据")]
        None = 0,
        /// <summary>
        /// 已导入措施项目
        /// </summary>
        [Description("已导入措施项目")]
        Cs = 1,
        /// <summary>
        /// 已导入分项项目
        /// </summary>
        [Description("已导入分项项目")]
        Fx = 2,
        /// <summary>
        /// 均导入
        /// </summary>
        [Description("两者均已导入")]
        Both = 3
    }
}
