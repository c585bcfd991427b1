using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程造价 of a catalog as the cost summary page (造价汇总) reads it: the total of its cost summary table,
    /// its contract price (发包价) and its client-supplied material recovery fee (甲供材料回收费).
    /// </summary>
    public class Gczj
    {
        private readonly GcCatalog _owner;

        public Gczj(GcCatalog owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// 工程造价: the amount of the cost summary table's last top row (the table sums up to it); the
        /// sub-project's own amount when its table has no rows.
        /// </summary>
        public double zj
        {
            get
            {
                FyTable table = _owner.FyTable;
                FyItem last = table == null || table.FyItems == null ? null : table.FyItems.Cast<FyItem>().LastOrDefault();
                return last == null ? _owner.HJ : last.HJ;
            }
        }

        /// <summary>
        /// 发包价, kept on the catalog.
        /// </summary>
        public string fbj
        {
            get { return _owner.Fbj; }
            set { _owner.Fbj = value; }
        }

        /// <summary>
        /// 甲供材料回收费: the amount of the cost summary's row of that name, as text; "0" without one.
        /// </summary>
        public string jgclhsf
        {
            get
            {
                FyTable table = _owner.FyTable;
                FyItem row = table == null || table.FyItems == null ? null : table.FyItems.Cast<FyItem>().FirstOrDefault(f => f.MC != null && f.MC.Contains("甲供材料回收"));
                return row == null ? "0" : row.HJ.ToString();
            }
        }
    }
}
