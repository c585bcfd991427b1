using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Uses the same values as ClRcjType for 材料, 人工 and 机械, and adds 设备 as 4.
    /// </summary>
    public enum ClType2
    {
        [Description("材料")]
        Cl = 1,
        [Description("人工")]
        Rg = 2,
        [Description("机械")]
        Jx = 3,
        [Description("设备")]
        Sb = 4,
    }
}
