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
        GcCatalog = 256,
        Catalog = 257,
        DBQD = 258,
        DE = 259,
        DXGC = 260,
        Dxgc = 261,
        FBFX = 262,
        FeeGatherItem = 263,
        FeeValueClsItem = 264,
        FeeValueItem = 265,
        Fxgc = 266,
        GCFYB = 267,
        GLF = 268,
        GcxnsAndGlfcb = 269,
        GetDataPrintType = 270,
        GetExportOrPrintType = 271,
        HbdxGcxns = 272,
        HbxmBlfy = 273,
        HbxmDwgcgzl = 274,
        HbxmGcdzltz = 275,
        HbxmGcxnsAndGlfcb = 276,
        HbxmPdgcgzl = 277,
        HbxmQita = 278,
        HbxmZjhzb = 279,
        Jg = 280,
        LX_COMMON = 281,
        LX_DE_GLJ = 282,
        LX_DO = 283,
        LX_GF = 284,
        LX_GLJ = 285,
        List = 286,
        MaterialQuotetion = 287,
        Ration = 288,
        SJFYX = 289,
        ShdxGcxns = 290,
        Unknown = 291,
        XM = 292,
        Xmzzyhzb = 293,
        YYZX = 294,
        element_Dwgc = 295,
        element_Dxgc = 296,
        单价属性项 = 297,
        基本元素 = 298,
        基础单价 = 299,
        子目 = 300,
        定额标题 = 301,
        材料 = 302,
        材料列表 = 303,
        细项 = 304,
        补子目 = 305,
        /// <summary>
        /// 商品 line and its 商品明细 lines (HLItem)
        /// </summary>
        Sp = 306,
        Spmx = 307,
        Fy = 308,
        /// <summary>
        /// 材料汇总项
        /// </summary>
        [System.ComponentModel.Description("材料汇总")]
        ClHz = 309,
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
        Fy = 4,
        CommonType = 5,
        DeptTraversal = 6,
        Element = 7,
        FyTable = 8,
        GCFY = 9,
        HLItem = 10,
        // The lists whose elements hold their children in Childs (HLList, XmList, FyList) are
        // walked as OfList by ElementList.ForEachElements.
        List = OfList,
        OfList = 12,
        QTFY = 13,
        WidthTraversal = 14,
        XMFY = 15,
        无 = 16,
        清单 = OfList,
        虚拟对象 = OfList,
    }
}
