// Stands in for the DevExpress library (DevExpress.Data, DevExpress.Data.Filtering): the called members only,
// written from the program's callers.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter condition kept as its text.</summary>
    public class CriteriaOperator
    {
        private readonly string text;

        protected CriteriaOperator(string text) { this.text = text; }

        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            return string.IsNullOrEmpty(criteria) ? null : new CriteriaOperator(parameters == null || parameters.Length == 0 ? criteria : string.Format(criteria, parameters));
        }

        public static string ToString(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? string.Empty : criteria.text; }

        public override string ToString() { return text; }
    }
}
