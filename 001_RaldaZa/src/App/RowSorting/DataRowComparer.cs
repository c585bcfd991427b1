/*
 * A Comparer of CDataRow that holds a sheet, a ClOrder and two flags named descending and
 * ignoreEmpty.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace App.RowSorting
{
	internal partial class DataRowComparer : Comparer<CDataRow>
	{ 
		private object sheet;
		private ClOrder order;
		private bool descending;
		private bool ignoreEmpty;
	}
}
