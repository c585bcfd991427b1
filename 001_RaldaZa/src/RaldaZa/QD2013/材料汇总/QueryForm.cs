/*
 * Declares a query form and a QueryResult type. The form holds a ClPriceVm list next to a
 * DevExpress GridControl with two GridViews and fourteen grid columns, a two-page TabControl, a
 * keyword box, four more text boxes, four labels, a combo box, a top panel, and Query and Close
 * buttons. QueryResult extends ClQueryKey with a private PriceInfo list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.材料汇总
{
	public class QueryForm : Form
	{

		/// <summary>
		/// Price view models for the form; no initializer, so null until assigned.
		/// </summary>
		private List<ClPriceVm> priceList;


		private IContainer components;

		private TextBox txtKeyword;

		private GridControl gridControl;

		private GridView gridView;

		private Panel panelTop;

		private GridColumn gridColumn1;

		private GridColumn gridColumn2;

		private GridColumn gridColumn3;

		private GridColumn gridColumn4;

		private GridColumn gridColumn5;

		private GridColumn gridColumn6;

		/// <summary>
		/// Second GridView declared next to the first, a DevExpress view type that can be attached
		/// to the same GridControl.
		/// </summary>
		private GridView gridView2;

		private GridColumn gridColumn7;

		private GridColumn gridColumn8;

		private GridColumn gridColumn9;

		private GridColumn gridColumn10;

		private GridColumn gridColumn11;

		private GridColumn gridColumn12;

		private GridColumn gridColumn13;

		private GridColumn gridColumn14;

		private TabControl tabControl;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private Label label1;

		private Label label2;

		private Label label3;

		private TextBox textBox1;

		private TextBox textBox2;

		private TextBox textBox3;

		private TextBox textBox4;

		private Label label4;

		private Button btnQuery;

		private Button btnClose;

		private ComboBox comboBox;
	}

	/// <summary>
	/// Inherits ClQueryKey's members and adds only a private PriceInfo list, which is null until
	/// assigned.
	/// </summary>
	public class QueryResult : ClQueryKey
	{
		private List<PriceInfo> priceList;
	}
}
