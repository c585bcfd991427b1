using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料工料机类别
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
}
