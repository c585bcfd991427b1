/*
 * Keeps NPOI cell styles in a dictionary keyed by string, as its only state.
 */
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.Model;
using Dapper;
using App.Styling;

namespace App.CellStyles
{
	internal class CellStyleCache
	{ 
		private Dictionary<string, NPOI.SS.UserModel.ICellStyle> styles;
	}
}
