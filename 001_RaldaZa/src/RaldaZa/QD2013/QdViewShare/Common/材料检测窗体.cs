/*
 * Declares a dialog whose tree list shows code, name, specification and unit columns beside
 * check-item and check-rule columns, with confirm and cancel buttons underneath. Its List property
 * pairs each HLItem with a ClitemConfig, and it has a public setter, so callers can fill it or
 * read it back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.CheckElementBusiness;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QdViewShare.Common
{
	public class 材料检测窗体 : Form
	{
		private IContainer components;
		private Panel panelBottom;
		private Button btnConfirm;
		private Button btnCancel;
		/// <summary>
		/// tlMaterial is public, so code outside the form can reach the tree list directly.
		/// </summary>
		public cxTreeList tlMaterial;
		private TreeListColumn colCode;
		private TreeListColumn colName;
		private TreeListColumn colSpecification;
		private TreeListColumn colUnit;
		private TreeListColumn colCheckItem;
		private TreeListColumn colCheckRule;
		/// <summary>
		/// These are DevExpress repository editors, used as in-place editors for the cells of the
		/// columns they are assigned to.
		/// </summary>
		private RepositoryItemComboBox cboCheckItem;
		private RepositoryItemComboBox cboCheckRule;

		public Dictionary<HLItem, ClitemConfig> List
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set;
		}
	}
}
