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

namespace RaldaZa.QD2013.BaseNavigation
{
    public partial class RationNavigationFrm : BaseNavigationViewFrom, IRationNavigation
    {

        #region InitText
        public string SpecialtyName;
        public string RationBH;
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
            this.tvClass.BeginUpdate();
            this.tvClass.Nodes.Clear();
            TreeNode selectedNode = null;
            this.GengeralClass(this.tvClass.Nodes, ref selectedNode);
            if (selectedNode == null) tvClass.SelectedNode = tvClass.Nodes[0]; else this.tvClass.SelectedNode = selectedNode;
            this.tvClass.EndUpdate();
        }

        /// <summary>
        /// Root rows have a null DingE_BH, and the children of a node are the rows whose DingE_BH
        /// equals its Tag (GCType_BH). The DingE_BH links must form a tree, or the recursion never
        /// ends.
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
                string bh = nds.Owner.Tag.ToString();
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
                GengeralClass(nd.Nodes, ref selectedNode);
            }
        }

        /// <summary>
        /// 填充数据信息
        /// </summary>
        /// <param name="tn"></param>
        private void FillDetail(TreeNode tn)
        {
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
            tlRation.ExpandToLevel(99);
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
        /// Focuses the row whose DeBh equals pBH. With no match, or an empty grid, the focus does
        /// not change.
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
            // The search text must match the 基价人工费 value exactly. When nothing matches, null is
            // assigned and the grid is left with no focused row.
            tlRation.FocusedNode = tlRation.FindNodeByFieldValue("基价人工费", txtSearch.Text);
        }

        private void tlRation_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }

        /// <summary>
        /// sys_Id must be numeric text, because it is parsed to int before looking for a child with
        /// that parentId. The toggle acts on the focused node and only for a right-button double or
        /// triple click.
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

        /// <summary>
        /// Shows or hides the add-kind panel. Init always hides it.
        /// </summary>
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
        /// Only the first column is drawn here, and only for node type "2". Handled=true suppresses
        /// the default drawing of that cell.
        /// </summary>
        private void tlRation_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == this.treeListColumn1)
            {
                DataRow dr = (DataRow)this.tlRation.GetDataRecordByNode(e.Node);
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
