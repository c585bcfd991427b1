namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 元素类型
    /// </summary>
    public enum ElementType
    {
        /// <summary>
        /// Zero is the default of an unassigned ElementType field.
        /// </summary>
        [System.ComponentModel.Description("")]
        None = 0,
        /// <summary>
        /// All is the single value 1, not the OR of the other members, so masking against All
        /// matches only All.
        /// </summary>
        [System.ComponentModel.Description("所有")]
        All = 1,

        /// <summary>
        /// 文档
        /// </summary>
        [System.ComponentModel.Description("工程文档")]
        Doc = 2,
        /// <summary>
        /// 单项工程
        /// </summary>
        [System.ComponentModel.Description("单项工程")]
        Dx = 4,
        /// <summary>
        /// 单位工程
        /// </summary>
        [System.ComponentModel.Description("单位工程")]
        Dw = 8,
        /// <summary>
        /// 分项工程
        /// </summary>
        [System.ComponentModel.Description("分项工程")]
        Fx = 16,
        /// <summary>
        /// 子分项工程
        /// </summary>
        [System.ComponentModel.Description("子分项工程")]
        ZFx = 32,
        /// <summary>
        /// 清单
        /// </summary>
        [System.ComponentModel.Description("清单/定额")]
        Xm = 64,
        /// <summary>
        /// 定额
        /// </summary>
        [System.ComponentModel.Description("消耗量")]
        Hl = 128,
        /// <summary>
        /// Each value from Doc on is a distinct power of two, so members can be combined by OR and
        /// tested by mask. The next member would take 512. Without the Flags attribute, ToString on
        /// a combination prints the number.
        /// </summary>
        [System.ComponentModel.Description("目录")]
        GcCatalog = 256
    }

    /// <summary>
    /// 数据可枚举类型
    /// </summary>
    public enum EnumerableType
    {
        /// <summary>
        /// 空
        /// </summary>
        [System.ComponentModel.Description("")]
        None = 0,
        /// <summary>
        /// 目录
        /// </summary>
        [System.ComponentModel.Description("目录")]
        Catalog = 1,
        /// <summary>
        /// 项目
        /// </summary>
        [System.ComponentModel.Description("项目")]
        Xm = 2,
        /// <summary>
        /// 含量
        /// </summary>
        [System.ComponentModel.Description("含量")]
        Hl = 3,
        /// <summary>
        /// 费用
        /// </summary>
        [System.ComponentModel.Description("费用")]
        Fy = 4
    }
}
