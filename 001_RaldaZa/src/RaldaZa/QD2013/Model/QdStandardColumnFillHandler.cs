namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Fills the library columns of a bill item or ration (XmItem.QdStandardColumnFillHandler).
    /// </summary>
    public class QdStandardColumnFillHandler
    {
        public static readonly QdStandardColumnFillHandler Instance = new QdStandardColumnFillHandler();

        /// <summary>
        /// The ration takes the library ration's code, name and unit; a null name or unit leaves its own.
        /// </summary>
        public void SetRationAttribute(XmItem de, string bh, object libraryRow, string mc, string dw)
        {
            de.BH = bh;
            if (mc != null) de.MC = mc;
            if (dw != null) de.DW = dw;
        }
    }
}
