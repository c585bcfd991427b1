namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 变更费率: the fee-rate choice of a catalog's properties (GcPropList.BGFL).
    /// </summary>
    public class GcPropBgfl
    {
        /// <summary>
        /// 使用项: the rate use chosen.
        /// </summary>
        public GcPropSyx SYX { get; set; } = new GcPropSyx();
    }

    /// <summary>
    /// A rate use (使用项) by its key.
    /// </summary>
    public class GcPropSyx
    {
        /// <summary>
        /// Key (索引) of the rate use; 0 when none is chosen.
        /// </summary>
        public long SY { get; set; }
    }
}
