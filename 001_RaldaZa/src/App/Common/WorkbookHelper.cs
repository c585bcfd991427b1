using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel.math;
using Aspose.Cells;
using Aspose.Cells.Charts;

namespace App.Common
{
	/// <summary>
	/// Static helper for working with Aspose.Cells workbooks and charts.
	/// </summary>
	internal static class WorkbookHelper
	{ 
	}
}
