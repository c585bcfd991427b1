using DevExpress.Spreadsheet;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSpreadsheet;
using QdAnalyze;
using RaldaZa.Framework.Extension;

namespace QdAnalyzeReport
{
    /// <summary>
    /// Works out a value or expression of the analysis sheet: a number as it is; a text starting with "=" by the
    /// analysis's expression parser (its variables the analysis's values); other text as it is.
    /// </summary>
    public class SheetCalculator
    {
        public ExpParse Parse { get; set; }

        public string Calculate(CellValue value)
        {
            if (value == null || value.IsEmpty)
                return "";
            return value.IsNumeric ? value.NumericValue.ToString() : Calculate(value.TextValue);
        }

        public string Calculate(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return "";
            if (Parse != null && (text.StartsWith("=") || text.Contains("$")))
                return Parse.Evaluate(text);
            return text.TrimStart('=').CalcExpression();
        }
    }

    /// <summary>The analysis sheet shown (its control) and its calculator.</summary>
    public class SheetGridControl
    {
        public SpreadsheetControl Control { get; set; }
        public SheetCalculator ActiveSheet { get; } = new SheetCalculator();
    }

    /// <summary>
    /// The events of the analysis sheet: the sheet the index analysis window shows (WorkbookHelper sets it).
    /// </summary>
    public class ExcelEventHanlder
    {
        public static ExcelEventHanlder Singleton { get; } = new ExcelEventHanlder();

        public SheetGridControl SheetGridControl { get; } = new SheetGridControl();
    }

    /// <summary>The editor of an expression (公式) of the analysis's formula list.</summary>
    public class RepositoryItemExpressionEdit : RepositoryItemTextEdit
    {
    }

    /// <summary>The editor of a list of values (数组) of the analysis's pre-items.</summary>
    public class RepositoryItemArrayEdit : RepositoryItemTextEdit
    {
    }
}
