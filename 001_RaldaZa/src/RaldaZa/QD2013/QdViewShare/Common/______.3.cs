using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using DevExpress.XtraEditors.Controls;
using RaldaZa.QD2013.QdViewShare.CombineForm;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.QdViewShare.Common
{
	public partial class 材料设置窗体 : Form, ICombineInterface
	{
		/// <summary>
		/// Materials listed in this settings step.
		/// </summary>
		private List<HLItem> _materials;
		/// <summary>
		/// Index into _materials for the current selection.
		/// </summary>
		private int _selectedIndex;
		private IContainer components;
		private Panel panelTop;
		private CheckBox chkShowAll;
		private CheckBox chkOnlySelected;
		public cxTreeList tlMaterial;
		private TreeListColumn colCode;
		private TreeListColumn colName;
		private TreeListColumn colSpecification;
		private TreeListColumn colUnit;
		private TreeListColumn colSetting;
		private RepositoryItemComboBox cboSetting;
		private RepositoryItemComboBox cboSource;
		private TreeListColumn colSource;
		private TreeListColumn colRemark;

		/// <summary>
		/// Action name this step works under within the combined wizard.
		/// </summary>
		public string ActionName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}
	}
}
