namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分析元素类型
    /// </summary>
    public enum AnalzeElementType
    {
        /// <summary>
        /// 无
        /// </summary>
        [System.ComponentModel.Description("无")]
        None = 1000000,
        /// <summary>
        /// The type of an element whose analysis library entry gives none (ElementGroupFilter): as None.
        /// </summary>
        Default = None,
        /// <summary>
        /// 造价文件
        /// </summary>
        [System.ComponentModel.Description("工程")]
        Doc = 1000001,
        /// <summary>
        /// 单项工程
        /// </summary>
        [System.ComponentModel.Description("单项")]
        Dx = 1000002,
        /// <summary>
        /// 单位工程
        /// </summary>
        [System.ComponentModel.Description("单位")]
        Dw = 1000003,
        /// <summary>
        /// 分部工程
        /// </summary>
        [System.ComponentModel.Description("分项")]
        Fx = 1000004,
        /// <summary>
        /// 子分部工程
        /// </summary>
        [System.ComponentModel.Description("子分项")]
        ZFx = 1000005,
        /// <summary>
        /// 分项工程清单
        /// </summary>
        [System.ComponentModel.Description("清单")]
        QD = 1000006,
        /// <summary>
        /// 分项工程定额
        /// </summary>
        [System.ComponentModel.Description("定额")]
        DE = 1000007,
        /// <summary>
        /// 消耗量
        /// </summary>
        [System.ComponentModel.Description("消耗量")]
        Hl = 1000008,
        /// <summary>
        /// 目录
        /// </summary>
        [System.ComponentModel.Description("目录")]
        GcCatalog = 1000009,
        /// <summary>
        /// 项目
        /// </summary>
        [System.ComponentModel.Description("项目")]
        XM = 1000010,
        CJC = 1000011,
        ConstructFy = 1000012,
        ConstructHj = 1000013,
        DWGC = 1000014,
        ExpendXm = 1000015,
        Fxgc = 1000016,
        HBXMGC = 1000017,
        HL = 1000018,
        HLProject = 1000019,
        Invalid = 1000020,
        Pf = 1000021,
        Qdxm = 1000022,
        Undefined = 1000023,
        WDGC = 1000024,
        XmItem = 1000025,
        Yg = 1000026,
        体系1 = 1000027,
        体系2 = 1000028,
        体系3 = 1000029,
        体系4 = 1000030,
        体系5 = 1000031,
        体系6 = 1000032,
        体系7 = 1000033,
        体系8 = 1000034,
        体系9 = 1000035,
        规费 = 1000036,
        
    }

}
