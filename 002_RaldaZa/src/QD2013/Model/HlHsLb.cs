using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 含量换算类别
    /// </summary>
    public enum HlHsLb
    {
        /// <summary>
        /// 定额基价
        /// </summary>
        [Description("基价")]
        Jj = 0,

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
        /// 主材
        /// </summary>
        [Description("主材")]
        Zc = 4,

        /// <summary>
        /// 设备
        /// </summary>
        [Description("设备")]
        Sb = 5,

        /// <summary>
        /// 辅材
        /// </summary>
        [Description("辅材")]
        Fc = 6,

        /// <summary>
        /// 基价不含主材
        /// </summary>
        JjBhzc = 7,

        /// <summary>
        /// 材料不含主材
        /// </summary>
        ClBhzc = 8,

        /// <summary>
        /// 无
        /// </summary>
        None = 9,

        /// <summary>
        /// 基价不含设备
        /// </summary>
        JjBhSb = 10,

        /// <summary>
        /// 基价不含设备且不含主材
        /// </summary>
        JjBhZcSb = 11,

        /// <summary>
        /// 材料不含设备
        /// </summary>
        ClBhSb = 12,

        /// <summary>
        /// 材料不含设备且不含主材
        /// </summary>
        ClBhZcSb = 13
    }

    /// <summary>
    /// 操作换算定额运算式的结果
    /// </summary>
    public struct HlHsOpr
    {
        /// <summary>
        ///     换算类型
        /// </summary>
        public HlHsLb HsLb;

        /// <summary>
        /// 换算运算式
        /// </summary>
        public string Exp;

        /// <summary>
        /// Static, so one object is shared by every HlHsOpr value and is not part of any value's
        /// state; copying the struct copies only HsLb and Exp. It has no initializer and stays null
        /// until assigned, and locking on it while null throws ArgumentNullException.
        /// </summary>
        internal static object LockObject;
    }
}
