/*
 * An abstract builder of NPOI cell styles. Each subclass, such as DefaultCellStyleBuilder,
 * implements CreateStyle.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraSpreadsheet;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using DevExpress.Spreadsheet;

namespace App.Styling
{
	internal abstract class CellStyleBuilder
	{ 
		/// <summary>
		/// Being static, this one workbook is shared by every builder instance and subclass.
		/// </summary>
		private static NPOI.SS.UserModel.IWorkbook workbook;

		/// <summary>
		/// Makes a new ICellStyle from the given source style.
		/// </summary>
		internal abstract ICellStyle CreateStyle(ICellStyle source);
	}
}
