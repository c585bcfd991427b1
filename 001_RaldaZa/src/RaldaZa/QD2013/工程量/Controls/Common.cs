using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Excel.Core;

namespace RaldaZa.QD2013.工程量.Controls
{
    /// <summary>
    /// Rows of a material list as shown in a list box.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Each row with the text of the given fields, joined by spaces, as its display text; null for
        /// no rows.
        /// </summary>
        public static List<MatchedLabour> BuildMatchedLabours(List<CDataRow> datas, List<string> fields)
        {
            if (datas == null)
                return null;
            return datas.Select(row => new MatchedLabour(row, fields)).ToList();
        }
    }

    /// <summary>
    /// A copy of a material row that carries its display text.
    /// </summary>
    public class MatchedLabour : CDataRow
    {
        public MatchedLabour(CDataRow row, List<string> fields)
        {
            this.Ident = row.Ident;
            this.Ident2 = row.Ident2;
            this.BmGroup = row.BmGroup;
            this.FileName_Row = row.FileName_Row;
            this.objectItem = row.objectItem;
            foreach (var pair in row.Values)
                this.Values[pair.Key] = pair.Value;
            this._DisplayMember = string.Join(" ", (fields ?? new List<string>()).Select(field => row.GetValue(field)).Where(value => !string.IsNullOrEmpty(value)));
        }

        public string _DisplayMember { get; private set; }
    }
}
