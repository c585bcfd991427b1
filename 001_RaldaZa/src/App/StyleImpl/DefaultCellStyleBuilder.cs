using System.Windows.Forms;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using DevExpress.Spreadsheet;
using App.Styling;

namespace App.StyleImpl
{
	internal partial class DefaultCellStyleBuilder : CellStyleBuilder
	{ 
	}
}
