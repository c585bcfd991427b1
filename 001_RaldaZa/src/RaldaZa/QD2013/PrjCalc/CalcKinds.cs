namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// How an item's unit price is worked out: for the item, or only for a look (the item keeps its values).
    /// </summary>
    public enum CalcItemMode
    {
        正常计算,
        临时计算
    }

    /// <summary>
    /// Whether values are read into the calculation or written from it.
    /// </summary>
    public enum EOpType
    {
        Load,
        Save
    }

    /// <summary>
    /// The three kinds of a ration's resources: labour, material, machine.
    /// </summary>
    public enum PrjectDe
    {
        Rg,
        Cl,
        Jx
    }

    /// <summary>
    /// How a fee table's rates are taken: as given, or from the line summary (SLBXHL).
    /// </summary>
    public enum FyBlHqType
    {
        Normal,
        SLBXHL
    }

    /// <summary>
    /// The kind of a fee table's values in the calculation: none, or the total-price measures (总价措施).
    /// </summary>
    public enum InfoItemCxType
    {
        无,
        总价措施
    }

    /// <summary>
    /// How a project was converted from an older one: not at all, or the old-to-new civil-works conversion.
    /// </summary>
    public enum ProjectConvertType
    {
        无,
        四川省转土建旧转新
    }

    /// <summary>
    /// Which cells of a sheet a lookup takes: those that show the rules.
    /// </summary>
    public enum CellMapType
    {
        规则显示
    }
}

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// The values of a catalog whose special source (GcCatalog.GetDeSpecialSource) is asked: its quantity.
    /// </summary>
    public enum Gc
    {
        Sl
    }
}
