namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Values are powers of two so several match types can be combined in one int, for example 1 |
    /// 4 = 5.
    /// </summary>
    public enum ElementMatchType : int
    {
        分项 = 1,
        材料 = 2,
        定额 = 4,
        清单 = 8,
        All = 9,
        CLInfo = 10,
        ClItem = 11,
        Types = 12,
        主材 = 13,
        主要机械费 = 14,
        仪器仪表 = 15,
        其他机械 = 16,
        自编机械 = 17,
    }
}
