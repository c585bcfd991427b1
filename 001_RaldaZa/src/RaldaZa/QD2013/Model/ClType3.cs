using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Keeps ClType2's values 1 to 4 and adds 主材 as 5 and 辅材 as 6.
    /// </summary>
    public enum ClType3
    {
        [Description("材料")]
        Cl = 1,
        [Description("人工")]
        Rg = 2,
        [Description("机械")]
        Jx = 3,
        [Description("设备")]
        Sb = 4,
        [Description("主材")]
        Zc = 5,
        [Description("辅材")]
        Fc = 6
    }
}
