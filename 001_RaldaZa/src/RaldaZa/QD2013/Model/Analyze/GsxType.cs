namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The kind of an item of the formula tree (工时项) of the index analysis's detail window (XmGsForm).
    /// </summary>
    public enum GsxType
    {
        None = 0,
        /// <summary>基准: a base item.</summary>
        jz,
        /// <summary>预计: an estimated item.</summary>
        yj,
    }
}
