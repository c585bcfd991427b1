namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 内置模型类型
    /// </summary>
    public enum BuiltInCategory
    {
        /// <summary>
        /// 空
        /// </summary>
        [System.ComponentModel.Description("")]
        OST_None = 0,

        /// <summary>
        /// 目录
        /// </summary>
        [System.ComponentModel.Description("目录")]
        OST_GcCategory = 1000001,

        /// <summary>
        /// 项目
        /// </summary>
        [System.ComponentModel.Description("项目")]
        OST_XmElement = 1000002,

        /// <summary>
        /// 含量
        /// </summary>
        [System.ComponentModel.Description("含量")]
        OST_HLElement = 1000003,
    }
}
