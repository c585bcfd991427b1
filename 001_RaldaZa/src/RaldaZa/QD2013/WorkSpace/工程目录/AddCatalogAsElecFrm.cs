/*
 * A view derived from BaseExpansionView, with two combo boxes, a check box, a two-column
 * cxTreeList, buttons and a CatalogBandHelper.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.VisualBasic.CompilerServices;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
	public class AddCatalogAsElecFrm : BaseExpansionView
	{
		private CatalogBandHelper _方案类别;

		private IContainer components;

		private Label label3;

		private Label label6;

		private Label label5;

		private Button btnOk;

		private Button button1;

		private ComboBox cmbGroup;

		private ComboBox cmbSpec;

		private cxTreeList dataTable2;

		private TreeListColumn treeListColumn3;

		private TreeListColumn treeListColumn4;

		private CheckBox chkDelSame;

		/// <summary>
		/// Public and mutable, so callers may read the list or swap it out.
		/// </summary>
		public List<TreeListNode> CheckNodeLst;

		/// <summary>
		/// A get-only auto-property, so only a constructor can set it; otherwise it reads false.
		/// </summary>
		public bool Covered
		{
			get;
		}
	}
}
