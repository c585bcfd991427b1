namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Kind of a catalog as GcCatalog.GType reports it: WORK for a unit work (Dwgc, whose
    /// calculations are cast to Dwgc), GCLITEM for a work item (Fxgc and ZFxgc, which hold the fee
    /// tables); None for the other catalogs.
    /// </summary>
    public enum GcType
    {
        None = 0,
        WORK = 1,
        GCLITEM = 2,
    }
}
