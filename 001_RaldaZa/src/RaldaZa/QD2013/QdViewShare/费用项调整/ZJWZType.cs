namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Where a fee item stands in the cost make-up (FyItem.ZJWZ): the composed price's parts
    /// (组价: total, labour and material, machines, materials, other, management) and the added
    /// fees (报费) the measure page puts back.
    /// </summary>
    public enum ZJWZType
    {
        Gczj_Zuju_Zj = 1,
        Gczj_Zuju_RGClf = 2,
        Gczj_Zuju_JXCLF = 3,
        Gczj_Zuju_ZLF = 4,
        Gczj_Zuju_QTFY = 5,
        Gczj_Zuju_GLF = 6,
        Gljs_Baofei = 10
    }
}
