namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    /// <summary>
    /// Internal to this assembly; Unknown is 0 and the default.
    /// </summary>
    internal enum QBContentType
    {
        Unknown,
        ResultSum,
        StructureCopare,
        PriceOffset,
        ArithmeticCorrect,
        PriceUniform,
        UnCompeteFee,
        BillCheck,
        NegativePrice,
        MainItem,
        MainMaterial,
        /// <summary>清单序号: a bill item's line of the result.</summary>
        Qd_xh,
    }
}
