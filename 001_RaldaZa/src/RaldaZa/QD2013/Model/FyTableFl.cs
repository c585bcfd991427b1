namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The rates of a fee table's items (FyTable.Fl), as a catalog resets them
    /// (GcCatalog.ResetFxgcAqwmFl).
    /// </summary>
    public class FyTableFl
    {
        private readonly FyTable _table;

        public FyTableFl(FyTable table)
        {
            _table = table;
        }

        /// <summary>
        /// Takes the rates afresh from the catalog's fee-rate table (FyTable.ResetFl).
        /// </summary>
        public void Init(bool isCustomFlModify)
        {
            _table.ResetFl(null, isCustomFlModify);
        }

        /// <summary>
        /// Drops what the table keeps beside its rates: the forced keeping of its
        /// 安全文明施工费 (IsForceKeepAqwmsgf).
        /// </summary>
        public void ClearMemBer()
        {
            _table.SetIsForceKeepAqwmsgf(false);
        }
    }
}
