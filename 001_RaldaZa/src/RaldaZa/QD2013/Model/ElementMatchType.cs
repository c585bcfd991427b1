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
        // The kinds of the automatic price adjustment (其他, 清单, 措施, 人工, 设备, 规费, 造价, 清标价, ...),
        // one bit each so that they combine.
        QT = 1 << 5,
        QD = 1 << 6,
        SG = 1 << 7,
        JGCS = 1 << 8,
        CLFHJ = 1 << 9,
        RGF = 1 << 10,
        RGF2 = 1 << 11,
        SB = 1 << 12,
        GF = 1 << 13,
        ZJF = 1 << 14,
        QBJ = 1 << 15,
        BJGC = 1 << 16,
        NBZJF = 1 << 17,
        CLJ = 1 << 18,
        BHSRGBFX = 1 << 19,
        CJCS = 1 << 20,
        SXGF = 1 << 21,
        ZJ = 1 << 22,
        CL = 1 << 23,
        DE = 1 << 24,
        XLHJ = 1 << 25,
        aqwmsgf = 1 << 26,
        JY = 1 << 27,
    }
}
