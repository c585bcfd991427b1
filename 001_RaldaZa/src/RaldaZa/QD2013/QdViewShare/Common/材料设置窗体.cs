/*
 * Lists a set of HLItem materials in a tree list, one row each, and lets the user pick supply and
 * price source from fixed drop-down choices and edit a remark. CombineFormInit copies the
 * materials into rows. DoAction copies the three editable cells back onto the materials by row
 * position, so it relies on the rows keeping the order in which they were appended.
 */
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
		/// <summary>
		/// Editors for the supply and price-source columns, each offering three fixed choices.
		/// </summary>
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

		/// <summary>
		/// The materials the step lists.
		/// </summary>
		public List<HLItem> Materials
		{
			get { return _materials; }
			set { _materials = value; }
		}

		public 材料设置窗体()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the materials, one a row: code, name, specification, unit, supply (设置), price
		/// source and remark; the first is selected.
		/// </summary>
		public void CombineFormInit()
		{
			tlMaterial.ClearNodes();
			// A null list gives an empty tree rather than an error.
			foreach (HLItem material in _materials ?? new List<HLItem>())
			{
				// Values follow the column order set in InitializeComponent, so Gyfs lands in the
				// supply column and BZ in the remark column; the null parent makes each row a root
				// node.
				tlMaterial.AppendNode(new object[] { material.BH, material.MC, material.GG, material.DW, material.Gyfs, material.价格来源, material.BZ }, null);
			}
			// -1 marks an empty list.
			_selectedIndex = tlMaterial.Nodes.Count > 0 ? 0 : -1;
		}

		/// <summary>
		/// Gives each material the supply, price source and remark its row holds now.
		/// </summary>
		public void DoAction()
		{
			if (_materials == null)
				return;
			// Row i is paired with material i; the loop stops at the shorter count, so any extra
			// rows or materials are skipped.
			for (int i = 0; i < _materials.Count && i < tlMaterial.Nodes.Count; i++)
			{
				TreeListNode node = tlMaterial.Nodes[i];
				// A cell holding anything other than a string gives null here.
				_materials[i].Gyfs = node.GetValue(colSetting) as string;
				_materials[i].价格来源 = node.GetValue(colSource) as string;
				_materials[i].BZ = node.GetValue(colRemark) as string;
			}
		}

		/// <summary>
		/// The tree is added before the top panel, so under WinForms docking order the panel takes
		/// the top 32 pixels first and the tree fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.panelTop = new Panel();
			this.chkShowAll = new CheckBox();
			this.chkOnlySelected = new CheckBox();
			this.tlMaterial = new cxTreeList();
			this.colCode = new TreeListColumn();
			this.colName = new TreeListColumn();
			this.colSpecification = new TreeListColumn();
			this.colUnit = new TreeListColumn();
			this.colSetting = new TreeListColumn();
			this.colSource = new TreeListColumn();
			this.colRemark = new TreeListColumn();
			this.cboSetting = new RepositoryItemComboBox();
			this.cboSource = new RepositoryItemComboBox();
			this.chkShowAll.Name = "chkShowAll";
			this.chkShowAll.Text = "显示全部材料";
			this.chkShowAll.AutoSize = true;
			this.chkShowAll.Location = new System.Drawing.Point(8, 8);
			this.chkOnlySelected.Name = "chkOnlySelected";
			this.chkOnlySelected.Text = "只显示选中材料";
			this.chkOnlySelected.AutoSize = true;
			this.chkOnlySelected.Location = new System.Drawing.Point(130, 8);
			this.panelTop.Name = "panelTop";
			this.panelTop.Dock = DockStyle.Top;
			this.panelTop.Height = 32;
			this.panelTop.Controls.Add(this.chkShowAll);
			this.panelTop.Controls.Add(this.chkOnlySelected);
			this.cboSetting.Items.AddRange(new object[] { "自行采购", "甲供材料", "甲定乙供" });
			this.cboSource.Items.AddRange(new object[] { "信息价", "市场价", "定额价" });
			this.colCode.Caption = "编码";
			this.colName.Caption = "名称";
			this.colSpecification.Caption = "规格型号";
			this.colUnit.Caption = "单位";
			this.colSetting.Caption = "供应方式";
			this.colSetting.ColumnEdit = this.cboSetting;
			this.colSource.Caption = "价格来源";
			this.colSource.ColumnEdit = this.cboSource;
			this.colRemark.Caption = "备注";
			this.tlMaterial.Name = "tlMaterial";
			this.tlMaterial.Dock = DockStyle.Fill;
			this.tlMaterial.Columns.AddRange(new TreeListColumn[] { this.colCode, this.colName, this.colSpecification, this.colUnit, this.colSetting, this.colSource, this.colRemark });
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.Controls.Add(this.tlMaterial);
			this.Controls.Add(this.panelTop);
			this.Name = "材料设置窗体";
			this.Text = "材料设置";
		}
	}
}
