using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Values 0 to 6 carry descriptions. Values 7 to 13 are combined categories without
    /// descriptions, so a description lookup on them finds nothing. Values 14 to 20 are the
    /// kinds of adjustment that HLList replays when an adjustment is undone; they carry no
    /// description either.
    /// </summary>
    public enum HlHsLb : int
    {
        [Description("基价")]
        Jj = 0,
        [Description("材料")]
        Cl = 1,
        [Description("人工")]
        Rg = 2,
        [Description("机械")]
        Jx = 3,
        [Description("主材")]
        Zc = 4,
        [Description("设备")]
        Sb = 5,
        [Description("辅材")]
        Fc = 6,
        JjBhzc = 7,
        ClBhzc = 8,
        None = 9,
        JjBhSb = 10,
        JjBhZcSb = 11,
        ClBhSb = 12,
        ClBhZcSb = 13,
        JrSr = 14,
        Dj = 15,
        Gc = 16,
        DrCr = 17,
        ZrCr = 18,
        Sc = 19,
        Sr = 20,
    }
}
