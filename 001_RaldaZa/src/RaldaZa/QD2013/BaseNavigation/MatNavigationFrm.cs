using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Data.Common.Utils;

using RaldaZa.QD2013.Data.Core.Material.Model;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using RaldaZa.QD2013.TemplateCenter;

namespace RaldaZa.QD2013.BaseNavigation
{
    public partial class MatNavigationFrm : BaseNavigationViewFrom
    {

        #region 初始化
        public string RationBH;
        DataTable dtClass;
        DataTable dtDeTail;
        DataTable dtAllDeTail;
        List<TreeNodeData> treeList;
        MaterialNavigationManager operate;
        MaterialNavigationManager bcoperate;
        string _curClkName;

        /// <summary>
        /// 当前工料机定额库选中名称
        /// </summary>
        public string CurClkName
        {
            get
            {
                return _curClkName;
            }
            set
            {
                _curClkName = value;
            }
        }
        /// <summary>
        /// Raised from tlRation_DoubleClick with the picked material. Nothing is raised when there
        /// are no subscribers.
        /// </summary>
        CustomCLZC _customCLZC = null;
        public delegate void AddCustomMatHandler(CustomCLZC customClzc);
        public event AddCustomMatHandler AddCustomMat;
        /// <summary>
        /// 选择的人材机
        /// </summary>
        public CustomCLZC CustomCLZC
        {
            get
            {
                return _customCLZC;
            }
            set
            {
                _customCLZC = value;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public MatNavigationFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 反初始化
        /// </summary>
        private void UnInit()
        {
            this.CbClk.Items.Clear();
            this.tlRation.ClearNodes();
            this.tlRation.DataSource = null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            InvokeDataActionKindVisible = false;
            _cdas = new List<CustomDrawAction>();
            _cdas.Add(new CustomDrawAction());

            ProjectCache.InitCache();

            if (this.CbClk.Items.Count > 0)
            {
                this.CbClk.SelectedIndex = 0;
            }

            this.GljPageInit();
            if (this.dtClass.Rows.Count > 0)
            {
                this.GengergalClassData();
            }
        }

        /// <summary>
        /// Loads the top-level class rows: type ClkFSonType with parent code "-1".
        /// </summary>
        private void GljPageInit(string clkName = "")
        {
            this.operate = new MaterialNavigationManager();
            this.operate.Init(clkName);

            this.dtClass = this.operate.GetMainData(c => c.子父类型 == SupTypeEnm.ClkFSonType
                 && c.父工料机编码 == "-1");
        }


        private void GengergalClassData()
        {
            this.tvClass.BeginUpdate();
            this.tvClass.Nodes.Clear();
            TreeNode selectedNode = new TreeNode();
            this.GengeralClass(this.tvClass.Nodes, ref selectedNode);
            this.tvClass.SelectedNode = selectedNode;
            this.tvClass.EndUpdate();


        }
        private void GengeralClass(TreeNodeCollection nds, ref TreeNode selectedNode)
        {
            DataRow[] nodes;

            if (nds == this.tvClass.Nodes)
            {
                nodes = this.dtClass.Select("父工料机编码 is null");
            }
            else
            {
                string bh = nds.Owner.Tag.ToString();
                nodes = this.dtClass.Select("父工料机编码='" + bh.Replace("'", "''") + "'");
            }

            foreach (DataRow row in nodes)
            {
                TreeNode nd = new TreeNode();
                nd.Text = row[ChildDataName.GljtName].ToString();
                nd.Tag = row[ChildDataName.GljtId].ToString();

                nds.Add(nd);
                this.GengeralClass(nd.Nodes, ref selectedNode);
            }
        }

        /// <summary>
        /// An empty class table loads the base top level. The two named Beijing libraries query
        /// ClkSonType children of the node, and every other catalogue queries ClkFSonType children.
        /// </summary>
        private void FillDetail(TreeNode tn)
        {
            if (this.dtClass == null || dtClass.Rows.Count == 0)
            {
                this.dtDeTail = operate.operImpl.GetMainDataFromBase(i => i.子父类型 == SupTypeEnm.ClkFSonType
                   && i.父工料机编码 == "-1");
            }
            else if (CbClk.Text == "北京定额库" || CbClk.Text == "北京定额库(2026)")
                this.dtDeTail = this.operate.GetMainData(c => c.子父类型 == SupTypeEnm.ClkSonType
                    && c.父工料机编码 == tn.Tag.ToString());

            else
            {
                this.dtDeTail = this.operate.GetMainData(c => c.子父类型 == SupTypeEnm.ClkFSonType
                    && c.父工料机编码 == tn.Tag.ToString());
            }
            // IsBcCatalog is true only for the exact name "北京定额库". The "(2026)" library therefore
            // takes the other branch and uses the manager's column layout with FMoney.
            if (IsBcCatalog)
            {
                RaldaZa.QD2013.BllOfConfig.OfDatafiltManageConf.DataConfigInit("确定");
                this.treeList = RaldaZa.QD2013.BllOfConfig.OfDatafiltManageConf.GetTreeNodeData();
            }
            else
            {
                this.treeList = this.operate.GetTreeNodeData();
                foreach (var t in treeList)
                {
                    t.ColumnName = ChildDataName.FMoney;
                }
            }

            this.tlRation.BeginUnboundLoad();
            this.tlRation.ClearNodes();
            // Only the first 21 designed columns are kept. Because of the i-- step, index 21 is
            // removed over and over until 21 columns remain.
            if (tlRation.Columns.Count > 21)
            {
                for (int i = 21; i < tlRation.Columns.Count; i++)
                {
                    tlRation.Columns.RemoveAt(i);
                    i--;
                }
            }
            RaldaZa.QD2013.DataProcess.CommonOper.DBTableToTreeList(this.tlRation, this.treeList, this.dtDeTail);
            // Data columns beyond the grid's columns are appended as visible. For example, a grid
            // with 21 columns and a table with 24 gets table columns 21 to 23 added.
            if (this.dtDeTail.Columns.Count > this.tlRation.Columns.Count) // 新增自定义列的处理
            {
                for (int i = this.tlRation.Columns.Count; i < this.dtDeTail.Columns.Count; i++)
                {
                    this.tlRation.Columns.AddVisible(dtDeTail.Columns[i].ColumnName);
                }
            }

            this.tlRation.EndUnboundLoad();
        }
        #endregion 初始化


        public bool IsBcCatalog
        {
            get
            {
                switch (this.CbClk.Text)
                {
                    case "北京定额库":
                        return true;
                    default:
                        return false;
                }
            }
        }
        #region 事件处理方法
        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
           
            this.CbClk.Focus();

            this.FillDetail(e.Node);




        }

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
                    if (b) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Focuses the row whose GljBh equals pBH. With no match, or an empty grid, the focus does
        /// not change.
        /// </summary>
        private void SelectedTreeListNode(string pBH)
        {
            if (this.tlRation.Nodes.Count > 0)
            {
                var node = this.tlRation.FindNodeByFieldValue(ChildDataName.GljBh, pBH);
                if (node != null)
                {
                    tlRation.FocusedNode = node;
                }
            }
        }

        /// <summary>
        /// Focus is moved to the search box whenever the class tree is selected or left.
        /// </summary>
        private void tvClass_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            this.txtSearch.Focus();
        }

        private void tvClass_Leave(object sender, EventArgs e)
        {
            this.txtSearch.Focus();
        }

        private void tlRation_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            TreeListHitInfo hitInfo = this.tlRation.CalcHitInfo(this.tlRation.PointToClient(Control.MousePosition));
            if (hitInfo.HitInfoType == HitInfoType.RowIndicator && hitInfo.Node == e.Node)
            {
                e.Appearance.BackColor = Color.FromKnownColor(KnownColor.Info);
            }
        }
        #endregion 事件处理方法

        #region 自定义委托方法
        /// <summary>
        /// Does nothing without a focused row and column. The price is passed for both price
        /// arguments with quantity 1. The project's revised ratio is set from AdjustCoefficient
        /// before the panel click, even when the add is not carried out.
        /// </summary>
        private void tlRation_DoubleClick(object sender, EventArgs e)
        {
            CustomDrawAction cda = (CustomDrawAction)_cdas[0];
            if (tlRation.FocusedColumn == null || tlRation.FocusedNode == null)
            {
                return;
            }
            string gljtBh = tlRation.FocusedNode.GetValue(ChildDataName.GljBh).ToString(); //工料机编号
            string gljtMc = tlRation.FocusedNode.GetValue(ChildDataName.GljName).ToString();  //工料机名称
            string gljtDw = tlRation.FocusedNode.GetValue(ChildDataName.GljDw).ToString();  //工料机单位
            decimal gljtZsdj = Convert.ToDecimal(tlRation.FocusedNode.GetValue(ChildDataName.FMoney));   //工料机单价

            ProjectCache.Instance.ProjectRevisedRatio = decimal.Parse(tlRation.FocusedNode.GetValue("AdjustCoefficient").ToString());//指定材料调整系数
            pnlAddKind.PnKindBtnClick(RaldaZa.QD2013.Model.InvokeResultKind.AddClzcRow);
            // cda.InvokeRes is checked after the panel click, and any result other than AddClzcRow
            // ends the handler.
            if (cda.InvokeRes != RaldaZa.QD2013.Model.InvokeResultKind.AddClzcRow)
            {
                return;
            }
            if (cda.InvokeRes == RaldaZa.QD2013.Model.InvokeResultKind.AddClzcRow)
            {
                _customCLZC = new CustomCLZC(gljtBh, gljtMc, gljtDw, gljtZsdj, gljtZsdj, 1);
            }
            if (this.AddCustomMat != null)
            {
                this.AddCustomMat(_customCLZC);
            }
        }

        /// <summary>
        /// The header of the column captioned 工料机单价 turns red when any row of the bound table has a
        /// non-null gljflag.
        /// </summary>
        private void tlRation_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            if (e.Column != null && e.Column.Caption == "工料机单价" && e.Column.Visible)
            {
                DataRow[] rowAry = (this.tlRation.DataSource as DataTable).Select("gljflag is not null");
                if (rowAry.Length > 0)
                {
                    e.Appearance.BackColor = Color.Red;


                    e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), e.Bounds);

                    e.Appearance.TextOptions.VAlignment = VertAlignment.Center;//上下
                    e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;//左右
                    e.Appearance.DrawString(e.Cache, "工料机单价", e.Bounds);
                    e.Handled = true;

                }
            }
        }
        #endregion 自定义委托方法

        #region 组合检索工料机
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Acts only when the row under the mouse has a child row (one whose sys_pId equals its
        /// sys_Id). It reacts only to a right-button double or triple click, and it toggles the
        /// focused node.
        /// </summary>
        private void MouseEventHandler(object sender, MouseEventArgs e)
        {
            var htInfo = tlRation.CalcHitInfo(e.Location);
            if (htInfo.Node == null) return;

            var id = htInfo.Node.GetValue(TreeColumnName.sys_Id);
            var node = tlRation.FindNodeByFieldValue(TreeColumnName.sys_pId, id);
            if (node != null)
            {
                if (e.Button != MouseButtons.Right || (e.Clicks != 2) && (e.Clicks != 3)) return;
                if (node.Expanded)
                    tlRation.FocusedNode.Collapse();
                else
                    tlRation.FocusedNode.Expand();
            }
        }



        /// <summary>
        /// Changing the catalogue rebuilds the whole view: UnInit, then Init.
        /// </summary>
        private void CbClk_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UnInit();
            this.Init();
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
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox CbClk;
    }
}
