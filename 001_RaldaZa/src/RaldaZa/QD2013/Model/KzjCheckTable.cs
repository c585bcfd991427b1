using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A result table of the fee adjustment's check: one row per item found without a match.
    /// </summary>
    public class KzjCheckTable
    {
        public KzjCheckRowCollection Rows { get; } = new KzjCheckRowCollection();
    }

    /// <summary>
    /// The rows of a check table.
    /// </summary>
    public class KzjCheckRowCollection : List<KzjCheckRow>
    {
        /// <summary>
        /// Adds a row of the values in order: the quantity file, the first and second numbers, the
        /// remark and the kind of difference.
        /// </summary>
        public KzjCheckRow Add(params object[] values)
        {
            var row = new KzjCheckRow
            {
                XmFile = values.Length > 0 ? values[0] as string : null,
                No1 = values.Length > 1 ? values[1] : null,
                No2 = values.Length > 2 ? values[2] : null,
                Remark = values.Length > 3 ? values[3] : null,
                DiffType = values.Length > 4 ? values[4] : null,
            };
            base.Add(row);
            return row;
        }
    }

    /// <summary>
    /// A row of a check table.
    /// </summary>
    public class KzjCheckRow
    {
        public string XmFile { get; set; }
        public object No1 { get; set; }
        public object No2 { get; set; }
        public object Remark { get; set; }
        public object DiffType { get; set; }
    }
}
