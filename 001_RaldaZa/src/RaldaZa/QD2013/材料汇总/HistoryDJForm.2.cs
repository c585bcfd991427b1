/*
 * Declares a form holding a list of PriceInfo entries next to a six-column DevExpress grid, a top
 * panel and a combo box.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
namespace RaldaZa.QD2013.材料汇总
{
	public class HistoryDJForm : Form
	{

		private List<PriceInfo> priceList;

		/// <summary>
		/// Plain int, so it starts at 0 rather than a "no selection" value until assigned.
		/// </summary>
		private int selectedIndex;

		private IContainer components;

		private GridControl gridControl;

		private GridView gridView;

		private GridColumn gridColumn1;

		private GridColumn gridColumn2;

		private GridColumn gridColumn3;

		private GridColumn gridColumn4;

		private GridColumn gridColumn5;

		private GridColumn gridColumn6;

		private Panel panelTop;

		private ComboBox comboBox;
	}
}
