/*
 * Partial WorkbookHelper that keeps an NPOI IWorkbook in a private field.
 */
using NPOI.SS.UserModel;

namespace RaldaZa.QD2013.Excel.Core
{
    public partial class WorkbookHelper
    {
        private IWorkbook _workbook;
    }
}
