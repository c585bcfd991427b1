/*
 * Declares the abstract ImportExcelUtils class, which cannot be instantiated itself.
 */
using System.Windows.Forms;

using DevExpress.Spreadsheet;
using DevExpress.Utils;

namespace RaldaZa.QD2013.QdViewShare.Excel导入
{
    public abstract class ImportExcelUtils
    {
    }
}
