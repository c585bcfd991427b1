/*
 * Shows a ration catalogue: a class tree on the left and, for the selected class, a tree list of
 * its rations. A double-click hands the focused ration's data and the chosen add kind to the host.
 * Init loads classes through a RationNavigationManager, using a filter on the first two type
 * values of each record, and builds the tree. Setting the tree's selected node raises AfterSelect,
 * which runs FillDetail. FillDetail loads the class's rations and focuses the code the manager
 * names as its first ration. Through IRationNavigation the host can ask for a ration code, a font
 * size, or a repeat call of the focused ration.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using RaldaZa.QD2013.DataProcess;

using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using RaldaZa.Data;
using RaldaZa;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.BaseNavigation
{
    public partial class RationNavigationFrm : BaseNavigationViewFrom, IRationNavigation
    {

        #region InitText
        /// <summary>
        /// Copied into every RationData that the double-click sends.
        /// </summary>
        public string SpecialtyName;
        /// <summary>
        /// The last code set through CategoryFilterStr.
        /// </summary>
        public string RationBH;
        /// <summary>
        /// Class rows kept by Init's two filters. GengeralClass links them through DingE_BH and
        /// GCType_BH.
        /// </summary>
        DataTable dtClass;
        DataTable dtDeTail;
        List<TreeNodeData> treeList;
        RationNavigationManager operate;

        /// <summary>
        /// 初始化配置
        /// </summary>
        public RationNavigationFrm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化配置
        /// </summary>
        public override void Init()
        {
            this.InvokeDataActionKindVisible = false;
            this.operate = new RationNavigationManager();
            this.operate.Init();
            // A record with fewer than two values is kept. When the first value is RationSonType
            // or RationFSonType, the record is kept only if the second is RationSonType. When the
            // first is PersSonType or PersFSonType, it is kept only if the second is PersSonType
            // and its shown text is not 否. A record with any other first type is kept.
            this.dtClass = this.operate.GetMainData(delegate(VirtualDataForBasics[] dfbArray)
            {
                if (dfbArray.Length < 2) return true;
                SupTypeEnm supTypeEnmFirst = (SupTypeEnm)dfbArray[0].FmtDataSameAsPyh();
                SupTypeEnm supTypeEnmSecend = (SupTypeEnm)dfbArray[1].FmtDataSameAsPyh();
                if (supTypeEnmFirst == SupTypeEnm.RationSonType || supTypeEnmFirst == SupTypeEnm.RationFSonType)
                {
                    if (supTypeEnmSecend == SupTypeEnm.RationSonType)
                        return true;
                    else return false;
                }
                else if (supTypeEnmFirst == SupTypeEnm.PersSonType || supTypeEnmFirst == SupTypeEnm.PersFSonType)
                {
                    if ((supTypeEnmSecend == SupTypeEnm.PersSonType) && (dfbArray[1].FmtVirDtToShow() != "否"))
                        return true;
                    else return false;
                }
                else
                {
                    return true;
                }
            }, c => c.父定额编码 == "-1");
            if (dtClass.Rows.Count > 0)
            {
                this.GengergalClassData();
                if (dtClass.Rows.Count <= 2)
                {
                    this.GengergalClassData();
                }
            }
        }

        /// <summary>
        /// 填充类别信息
        /// </summary>
        private void GengergalClassData()
        {
            // If GengeralClass picks no node, the first root is selected. Init calls this only
            // when dtClass has rows.
            this.tvClass.BeginUpdate();
            this.tvClass.Nodes.Clear();
            TreeNode selectedNode = null;
            this.GengeralClass(this.tvClass.Nodes, ref selectedNode);
            if (selectedNode == null) tvClass.SelectedNode = tvClass.Nodes[0]; else this.tvClass.SelectedNode = selectedNode;
            this.tvClass.EndUpdate();
        }

        /// <summary>
        /// Roots are rows with a null DingE_BH, and a node's children are the rows whose DingE_BH
        /// equals its Tag (the GCType_BH of its row). Only the last row of dtClass can set
        /// selectedNode: its node is chosen when its GCType_BH equals its own DingE_BH.
        /// </summary>
        private void GengeralClass(TreeNodeCollection nds, ref TreeNode selectedNode)
        {
            DataRow[] nodes;

            if (nds == this.tvClass.Nodes)
            {
                nodes = this.dtClass.Select(ChildDataName.DingE_BH + " is null");
            }
            else
            {
                string bh = OwnerOf(this.tvClass.Nodes, nds).Tag.ToString();
                // Quotes are doubled so the code stays inside the filter's string literal.
                nodes = this.dtClass.Select(ChildDataName.DingE_BH + " = '" + bh.Replace("'", "''") + "'");
            }

            foreach (DataRow row in nodes)
            {
                TreeNode nd = new TreeNode();
                nd.Text = row[ChildDataName.GCType].ToString();
                nd.Tag = row[ChildDataName.GCType_BH].ToString();
                //自动定位到选择的节点下面
                if (this.dtClass.Rows.Count - 1 <= this.dtClass.Rows.IndexOf(row))
                {
                    if (nd.Tag != null && nd.Tag.ToString() == dtClass.Rows[dtClass.Rows.Count - 1][ChildDataName.DingE_BH].ToString())
                        selectedNode = nd;
                }
                nds.Add(nd);
                // The node is added before recursing so that OwnerOf, which searches from
                // tvClass.Nodes, can find it as the owner of its children.
                GengeralClass(nd.Nodes, ref selectedNode);
            }
        }

        /// <summary>
        /// 持有节点集合 nds 的节点（nds 为某节点的下级集合时），在 nodes 及其下级中找
        /// </summary>
        private static TreeNode OwnerOf(TreeNodeCollection nodes, TreeNodeCollection nds)
        {
            // Recursion depth follows the tree depth, and the first owner found is returned.
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes == nds)
                    return node;
                TreeNode owner = OwnerOf(node.Nodes, nds);
                if (owner != null)
                    return owner;
            }
            return null;
        }

        /// <summary>
        /// 填充数据信息
        /// </summary>
        /// <param name="tn"></param>
        private void FillDetail(TreeNode tn)
        {
            // With no classes, the base data's root rows are shown and tn is not read. Otherwise
            // the rations whose parent code equals tn's Tag are shown.
            if (this.dtClass == null || dtClass.Rows.Count == 0)
            {
                this.dtDeTail = operate.OperImpl.GetMainDataFromBase(c => c.父定额编码 == "-1");
            }
            else
            {
                dtDeTail = operate.GetMainData(c => c.父定额编码 == tn.Tag.ToString());
            }

            this.treeList = operate.GetTreeNodeData();
            tlRation.BeginUnboundLoad();
            tlRation.ClearNodes();

            CommonOper.DBTableToTreeList(this.tlRation, this.treeList, this.dtDeTail);
            tlRation.EndUnboundLoad();
            // Opens nodes down to level 99.
            tlRation.ExpandToLevel(99);
            // Focuses the code the manager reports as the first ration. No match leaves the focus
            // where the reload put it.
            SelectedTreeListNode(operate.SelectDeFirstNodeBH);
        }
        #endregion InitText

        #region 数据流程
        private bool GetClassBH(string pString, string pCondition)
        {
            for (int i = 0; i < this.tvClass.Nodes.Count; i++)
            {
                if (this.tvClass.Nodes.Find(pString, true)[0].Tag.ToString() == pCondition)
                {
                    this.tvClass.SelectedNode = this.tvClass.Nodes.Find(pString, true)[0];
                    return true;
                }
                else if (this.tvClass.Nodes[i].Nodes.Count > 0)
                {
                    bool b = GetClassBH(this.tvClass.Nodes[i].Nodes[0].Text, pCondition);
                    if (b == true) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Focuses the ration whose DeBh equals pBH. An empty list or no match changes nothing.
        /// </summary>
        private void SelectedTreeListNode(string pBH)
        {
            if (this.tlRation.Nodes.Count > 0)
            {
                var node = this.tlRation.FindNodeByFieldValue(ChildDataName.DeBh, pBH);
                if (node != null)
                {
                    tlRation.FocusedNode = node;
                }
            }
        }
        /// <summary>
        /// Focus goes to the search box before the class's rations are loaded.
        /// </summary>
        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.txtSearch.Focus();

            this.FillDetail(e.Node);
        }

        private void tvClass_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }
        private void tvClass_Leave(object sender, EventArgs e)
        {
        }
        #region 显示附属标记
        private void tlRation_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            TreeListHitInfo hitInfo = this.tlRation.CalcHitInfo(this.tlRation.PointToClient(Control.MousePosition));
            if (hitInfo.HitInfoType == HitInfoType.RowIndicator && hitInfo.Node == e.Node)
            {
                e.Appearance.BackColor = Color.FromKnownColor(KnownColor.Info);
            }
        }
        #endregion

        #region ——响应双击事件——

        /// <summary>
        /// 响应双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlRation_DoubleClick(object sender, EventArgs e)
        {
            // The focused ration goes to the host as the data to call, with the kind of action chosen.
            if (this.tlRation.FocusedNode == null)
                return;
            // A node without a row, or with a deleted row, sends nothing.
            DataRow dr = this.RowOf(this.tlRation.FocusedNode);
            if (dr == null || dr.RowState == DataRowState.Deleted)
                return;
            // The manager builds the RationData from the library row. The add kind is read from
            // pnlAddKind at the moment of the call.
            RationData data = this.operate.GetRationData(dr);
            data.SpecialtyName = this.SpecialtyName;
            this.InvokeDataHandler(this, new RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>(new RaldaZa.QD2013.QDCommon.InvokeDataObj(data, this.pnlAddKind.Kind)));
        }

        /// <summary>
        /// The library row a node of the ration list shows (the list holds it as a row view).
        /// </summary>
        private DataRow RowOf(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            object record = this.tlRation.GetDataRecordByNode(node);
            DataRowView view = record as DataRowView;
            // A record of neither type gives null, which the double-click checks.
            return view != null ? view.Row : record as DataRow;
        }
        #endregion
        #endregion 数据流程

        /// <summary>
        /// 组合搜索定额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Each text change focuses the node whose 基价人工费 value equals the whole text. A partial
            // or unmatched text leaves no node found.
            tlRation.FocusedNode = tlRation.FindNodeByFieldValue("基价人工费", txtSearch.Text);
        }

        private void tlRation_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }

        /// <summary>
        /// The hit node's sys_Id is parsed as an int and matched against the parentId column. Only
        /// a right double or triple click on a node with a child acts, and that child's expanded
        /// state decides whether the focused node is collapsed or expanded.
        /// </summary>
        private void MouseEventHandler(object sender, MouseEventArgs e)
        {
            var htInfo = tlRation.CalcHitInfo(e.Location);
            if (htInfo.Node == null) return;

            int id = int.Parse(htInfo.Node.GetValue(TreeColumnName.sys_Id).ToString());
            var node = tlRation.FindNodeByFieldValue("parentId", id);
            if (node != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    if ((e.Clicks == 2) || (e.Clicks == 3))
                    {
                        if (node.Expanded == true)
                            tlRation.FocusedNode.Collapse();//折叠
                        else
                            tlRation.FocusedNode.Expand();//扩展
                    }
                }
            }
        }

        public bool InvokeDataActionKindVisible
        {
            set
            {
                pnlAddKind.Visible = value;
            }
            get
            {
                return pnlAddKind.Visible;
            }
        }

        /// <summary>
        /// In the code column, nodes of type 2 are drawn with a light-blue fill and border, the
        /// summary highlight font and left-aligned black text. Other types keep the default
        /// drawing, and deleted rows are skipped.
        /// </summary>
        private void tlRation_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == this.treeListColumn1)
            {
                DataRow dr = this.RowOf(e.Node);
                if (dr.RowState != System.Data.DataRowState.Deleted)
                {
                    switch (e.Node.GetValue(TreeColumnName.sys_nodeType).ToString())
                    {
                        case "2":
                            //定额编码，工料机的编码黑色
                            e.Cache.FillRectangle(e.Cache.GetSolidBrush(Color.FromArgb(200, 240, 250)), e.Bounds);
                            e.Cache.DrawRectangle(e.Cache.GetPen(Color.FromArgb(184, 214, 251)), e.Bounds);
                            e.Appearance.ForeColor = Color.Black;
                            e.Appearance.Font = DXFonts.SummaryHilightFont;
                            e.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                            e.Appearance.DrawString(e.Cache, e.CellText, e.Bounds);
                            e.Handled = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The catalog tree (left, with its title) and the search box above the ration list (right),
        /// with the panel that chooses how a called ration is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlRation = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlLeftTop = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlLeftBottom = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlAddKind = new InvokeDataActionKindPanle();
            this.SuspendLayout();
            //
            // tlRation
            //
            this.treeListColumn1.Caption = "编号";
            this.treeListColumn1.FieldName = ChildDataName.DeBh;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.Width = 90;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = ChildDataName.DeMc;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.Width = 200;
            this.treeListColumn3.Caption = "单位";
            this.treeListColumn3.FieldName = ChildDataName.DeDw;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.Width = 50;
            this.treeListColumn4.Caption = "基价";
            this.treeListColumn4.FieldName = ChildDataName.DeJj;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.Width = 70;
            this.treeListColumn5.Caption = "人工费";
            this.treeListColumn5.FieldName = ChildDataName.DeRgf;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.Width = 70;
            this.treeListColumn6.Caption = "材料费";
            this.treeListColumn6.FieldName = ChildDataName.DeClf;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.Width = 70;
            this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumn1, this.treeListColumn2, this.treeListColumn3,
                this.treeListColumn4, this.treeListColumn5, this.treeListColumn6 });
            this.tlRation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlRation.Name = "tlRation";
            this.tlRation.OptionsBehavior.Editable = false;
            this.tlRation.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlRation_CustomDrawNodeIndicator);
            this.tlRation.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.tlRation_CustomDrawColumnHeader);
            this.tlRation.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlRation_CustomDrawNodeCell);
            this.tlRation.DoubleClick += new System.EventHandler(this.tlRation_DoubleClick);
            this.tlRation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseEventHandler);
            //
            // search box above the list
            //
            this.lblSearch.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Text = "查找";
            this.lblSearch.Width = 40;
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.panel6.Controls.Add(this.txtSearch);
            this.panel6.Controls.Add(this.lblSearch);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Height = 24;
            this.panel6.Name = "panel6";
            this.pnlAddKind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddKind.Name = "pnlAddKind";
            this.panel4.Controls.Add(this.tlRation);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.pnlMain.Controls.Add(this.panel4);
            this.pnlMain.Controls.Add(this.pnlAddKind);
            this.pnlMain.Controls.Add(this.panel6);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            //
            // catalog tree on the left
            //
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Height = 22;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "定额类别";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            this.tvClass.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvClass_BeforeSelect);
            this.tvClass.Leave += new System.EventHandler(this.tvClass_Leave);
            this.panel5.Controls.Add(this.tvClass);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.pnlLeftTop.Controls.Add(this.panel5);
            this.pnlLeftTop.Controls.Add(this.lblTitle);
            this.pnlLeftTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeftTop.Name = "pnlLeftTop";
            this.pnlLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLeftBottom.Height = 0;
            this.pnlLeftBottom.Name = "pnlLeftBottom";
            this.pnlLeft.Controls.Add(this.pnlLeftTop);
            this.pnlLeft.Controls.Add(this.pnlLeftBottom);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Width = 180;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter1.Name = "splitter1";
            this.panel2.Controls.Add(this.pnlMain);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.pnlLeft);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            //
            // RationNavigationFrm
            //
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.panel2);
            this.Name = "RationNavigationFrm";
            this.Text = "定额导航";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The ration to find: the list focuses the row of that code when the shown class holds it.
        /// </summary>
        public string CategoryFilterStr
        {
            get { return this.RationBH; }
            set
            {
                this.RationBH = value;
                // An empty value only clears the stored code; the focus stays where it is.
                if (!string.IsNullOrEmpty(value))
                    this.SelectedTreeListNode(value);
            }
        }

        /// <summary>
        /// The catalog tree and the ration list are written in the given size.
        /// </summary>
        public void SetFontSize(int size)
        {
            // Sizes of zero or below are ignored. The font family is kept and the style becomes
            // regular.
            if (size <= 0)
                return;
            this.tvClass.Font = new Font(this.tvClass.Font.FontFamily, size);
            this.tlRation.Font = new Font(this.tlRation.Font.FontFamily, size);
        }

        /// <summary>
        /// Calls the focused ration again, as a double click on it does.
        /// </summary>
        public override void RaiseInvokeDataEvent(bool isReplace, bool isAuto)
        {
            // isReplace and isAuto are not read, and the add kind still comes from pnlAddKind.
            this.tlRation_DoubleClick(this, EventArgs.Empty);
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList tlRation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlLeftTop;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TreeView tvClass;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlLeftBottom;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlMain;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private InvokeDataActionKindPanle pnlAddKind;
    }
}
