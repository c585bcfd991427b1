namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The width of one column of a catalog's print table (GcCatalog.GetTblWcWidths).
    /// </summary>
    public class xmRowColTblWidth
    {
        /// <summary>The column's width.</summary>
        public double Width { get; set; }
    }

    /// <summary>
    /// The print style of a catalog's tables (GcCatalog.GetPFfx).
    /// </summary>
    public class printStyle
    {
    }
}
