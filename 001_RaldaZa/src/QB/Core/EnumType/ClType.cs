namespace QB.Core.EnumType
{
    /// <summary>
    /// Kind of a material or bill row (ClItem.ClType, XmItem.ClType). The Z… and RXF… members are the
    /// main-material classes the main-item export picks; the QD… members are bill rows whose main price
    /// is the partial total (ZYBFHJ); QbInvalid rows are left out of the evaluation.
    /// </summary>
    public enum ClType
    {
        QbInvalid,
        HZDY,
        FBFX,
        CSXM,
        QDXM,
        QDSDXM,
        QDAZXM,
        QDXXFXM,
        QDBQCHARGEXM,
        RXF4,
        Z5,
        Z30,
        Z74,
        Z76,
        Z119,
        Z122,
        Z155,
        Z208,
        Z264,
        Z459,
        Z518,
        Z521,
        Z526,
        Z528,
        Z530,
        Z602,
        Z794
    }
}
