using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料机械人工类型
    /// </summary>
    public enum ClRcjType
    {
        /// <summary>
        /// 材料
        /// </summary>
        [Description("材料")]
        Cl = 1,
        /// <summary>
        /// 人工
        /// </summary>
        [Description("人工")]
        Rg = 2,
        /// <summary>
        /// 机械
        /// </summary>
        [Description("机械")]
        Jx = 3
    }

    /// <summary>
    /// 材料机械设备类型。
    /// </summary>
    public enum ClType2
    {
        /// <summary>
        /// 材料
        /// </summary>
        [Description("材料")]
        Cl = 1,
        /// <summary>
        /// 人工
        /// </summary>
        [Description("人工")]
        Rg = 2,
        /// <summary>
        /// 机械
        /// </summary>
        [Description("机械")]
        Jx = 3,
        /// <summary>
        /// 设备
        /// </summary>
        [Description("设备")]
        Sb = 4
    }

    /// <summary>
    /// 材料机械设备类型。
    /// </summary>
    public enum ClType3
    {
        /// <summary>
        /// 材料
        /// </summary>
        [Description("材料")]
        Cl = 1,
        /// <summary>
        /// 人工
        /// </summary>
        [Description("人工")]
        Rg = 2,
        /// <summary>
        /// 机械
        /// </summary>
        [Description("机械")]
        Jx = 3,
        /// <summary>
        /// 设备
        /// </summary>
        [Description("设备")]
        Sb = 4,
        /// <summary>
        /// 主材
        /// </summary>
        [Description("主材")]
        Zc = 5,
        /// <summary>
        /// 辅材
        /// </summary>
        [Description("辅材")]
        Fc = 6
    }
    

    /// <summary>
    /// 材料工具类
    /// </summary>
    public abstract class ClUtils 
    {
        /// <summary>
        /// 内部材料列表名称
        /// </summary>
        public const string ClClLb = "材料";

        /// <summary>
        /// 内部人工列表名称
        /// </summary>
        public const string RgClLb = "人工";

        /// <summary>
        /// 内部机械列表名称
        /// </summary>
        public const string JxClLb = "机械";

        /// <summary>
        /// 内部设备列表名称
        /// </summary>
        public const string SbClLb = "设备";

        /// <summary>
        /// 内部主材列表名称
        /// </summary>
        public const string ZcClLb = "主材";

        /// <summary>
        /// 内部基价列表名称
        /// </summary>
        public const string JjClLb = "基价";

        /// <summary>
        /// 内部辅材列表名称
        /// </summary>
        public const string FcClLb = "辅材";

        /// <summary>
        /// 默认的材料列表
        /// </summary>
        public const string EmptyClLb = ClUtils.ClClLb;

        /// <summary>
        /// ClUtils is abstract, so this field can only hold an instance of a derived type, and it
        /// stays null until something assigns it. The list names above are const, so their strings
        /// are compiled into every calling assembly; after changing one, callers keep the old text
        /// until they are rebuilt. EmptyClLb is defined as ClClLb, so the default list is the
        /// material list, and changing ClClLb moves the default with it.
        /// </summary>
        private static ClUtils instance;
    }

    /// <summary>
    /// 材料分析基数类型
    /// </summary>
    public enum ClHashType
    {
        /// <summary>
        /// 编码分析
        /// </summary>
        [Description("编码")]
        YBm = 1,
        /// <summary>
        /// 全编码分析
        /// </summary>
        [Description("全编码")]
        FullBm = 2,
        /// <summary>
        /// 名称单位规格
        /// </summary>
        [Description("名称单位规格")]
        McDwGg = 3,
        /// <summary>
        /// 名称单位规格单价
        /// </summary>
        [Description("名称单位规格单价")]
        McDwGgDj = 4,
        /// <summary>
        /// 名称单位规格单价非0
        /// </summary>
        [Description("名称单位规格单价0")]
        McDwGgDj0 = 5
    }
}
