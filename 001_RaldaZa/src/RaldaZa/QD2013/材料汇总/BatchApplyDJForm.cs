/*
 * Declares a WinForms form that works with material summary items (ClHzItem) and query view models
 * (ClQueryVm) through DevExpress grids. One GridControl sits alongside two GridViews, sixteen grid
 * columns and a RepositoryItemPopupContainerEdit, with a PopupContainerControl and a ListView held
 * next to them. A top panel area supplies an apply button, a date picker, three radio buttons and
 * two labels.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
	public class BatchApplyDJForm : Form
	{

		private PopupContainerControl popupContainerControl;

		private ListView listView;

		/// <summary>
		/// Summary items the form works on; the field has no initializer, so it stays null until
		/// assigned.
		/// </summary>
		private List<ClHzItem> hzItems;

		/// <summary>
		/// Plain bool flag, so it starts false until code sets it.
		/// </summary>
		private bool isDirty;

		/// <summary>
		/// Query view models kept beside the summary items; also null until assigned.
		/// </summary>
		private List<ClQueryVm> queryList;


		private IContainer components;

		private GridControl gridControl;

		private GridView gridView;

		private GridColumn gridColumn1;

		private GridColumn gridColumn2;

		private GridColumn gridColumn3;

		private GridColumn gridColumn4;

		private GridColumn gridColumn5;

		private GridColumn gridColumn6;

		private GridColumn gridColumn7;

		private GridColumn gridColumn8;

		private GridColumn gridColumn9;

		private GridColumn gridColumn10;

		/// <summary>
		/// A second GridView declared next to the first; both are DevExpress view types that can be
		/// attached to the same GridControl.
		/// </summary>
		private GridView gridView2;

		private GridColumn gridColumn11;

		private GridColumn gridColumn12;

		private GridColumn gridColumn13;

		private GridColumn gridColumn14;

		/// <summary>
		/// Repository item for a popup container editor, the DevExpress editor kind that opens a
		/// PopupContainerControl when a cell is edited.
		/// </summary>
		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;

		private GridColumn gridColumn15;

		private GridColumn gridColumn16;

		private Panel panelTop;

		private Button btnApply;

		private DateTimePicker dateTimePicker;

		private RadioButton radioButton1;

		private Label label1;

		private RadioButton radioButton2;

		private RadioButton radioButton3;

		private Label label2;
	}
}
