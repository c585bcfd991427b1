/*
 * Holds a double running total and a list of XmItem bill items as its only state.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using DevExpress.XtraTreeList.Columns;
using App.CellStyles;

namespace App.Budget
{
	internal class BudgetCalculator
	{ 
		private double total;
		private List<XmItem> items;
	}
}
