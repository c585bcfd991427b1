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
    }
}
