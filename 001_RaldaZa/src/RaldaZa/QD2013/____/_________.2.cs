using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ClHzItem = RaldaZa.QD2013.Model.工具类.ClHz.ClHzItem;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 相关项目一共有***项工程
    /// </summary>
    public partial class 相关项目合计窗体 : Form
    {
        private List<ClHzItem> _selectItems;
        /// <summary>
        /// 选择的项目
        /// </summary>
        public List<ClHzItem> SelectItems
        {
            get { return _selectItems; }
            set { _selectItems = value; }
        }

        private List<CbFxClItem> _cbFxClItems;
        /// <summary>
        /// 承包方主持材料及相关项目
        /// </summary>
        internal List<CbFxClItem> CbFxClItems
        {
            get { return _cbFxClItems; }
            set 
            {
                // Only stores the list. Nothing is rebound until Band runs.
                _cbFxClItems = value;
            }
        }

        /// <summary>
        /// One material summary line together with the projects that use it.
        /// </summary>
        internal class CbFxClItem
        {
            private double _hj = 0;
            private ClHzItem _clHzItem;
            private List<CbFxXmItem> _cbFxXmItems;
            private bool _check;

            internal CbFxClItem()
            {
            }

            /// <summary>
            /// 合计
            /// </summary>
            public double HJ
            {
                get { return _hj; }
                set { _hj = value; }
            }
            /// <summary>
            /// 材料
            /// </summary>
            public ClHzItem ClHzItem
            {
                get
                {
                    return _clHzItem;
                }
                set
                {
                    _clHzItem = value;
                }
            }
            /// <summary>
            /// 相关项目
            /// </summary>
            public List<CbFxXmItem> CbFxXmItems
            {
                get { return _cbFxXmItems; }
                set { _cbFxXmItems = value; }
            }
            /// <summary>
            /// 是否选中  没有在界面选择判断说明有选择相应的行并复制材料
            /// </summary>
            public bool Check
            {
                get { return _check; }
                set { _check = value; }
            }

        }

        /// <summary>
        /// One related project and how much of the parent line's material it uses.
        /// </summary>
        internal class CbFxXmItem
        {
            private RaldaZa.QD2013.Model.XmItem _xmItem;
            private double _clyl;
            private bool _check;
            /// <summary>
            /// 工程
            /// </summary>
            public RaldaZa.QD2013.Model.XmItem XmItem
            {
                get { return _xmItem; }
                set { _xmItem = value; }
            }
            /// <summary>
            /// 材料含量
            /// </summary>
            public double Clyl
            {
                get { return _clyl; }
                set { _clyl = value; }
            }
            public bool Check
            {
                get { return _check; }
                set { _check = value; }
            }

        }//cbfxxmitem

        public 相关项目合计窗体()
        {
            InitializeComponent();
        }
        int _lockCheckEvent = 0;//锁定复选框事件
        private static 相关项目合计窗体  _form = null;
        void ChkIsOnlyShowCheckEvent(object sender, EventArgs e)
        {
        }
        protected void DoGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            if (e.Node.RootNode == null)
            {
                // A node with no root node shows no field data. Only the last visible one gets the
                // total label; every other such row stays blank.
                e.Value = (e.Node.NextVisibleNode == null ? "，合计" : "");//加上这个判断的原因是最后一行合计在显示时会因为过于与上一行接近而出现分割线无法区分 
            }
            else
            {
                // Rows under a root node show the root's value for the column, so every row under
                // one material repeats that material's fields.
                e.Value = e.Node.RootNode.GetValue(e.Column.FieldName);
            }
        }
        public void Init()
        {
            // Gives SelectItems a fresh empty list. CbFxClItems is left as it is.
            SelectItems = new List<ClHzItem>();
        }

        public void Band()
        {
            // Binds the list as it is now. Setting CbFxClItems later does not refresh the tree, so
            // Band must be called again. A null list shows no rows.
            tlItems.DataSource = CbFxClItems;
        }

        #region 批量复制
        private void tlItems_AfterCheckNode(object sender, NodeEventArgs e)
        {
        }
        /// <summary>
        /// 选中全部的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 全不选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNotSelect_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 上下反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpSelect_Click(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Creates the shared form on first use and returns the same instance until it is closed.
        /// </summary>
        public static 相关项目合计窗体 GetInstance()
        {
            if (_form == null)
            {
                _form = new 相关项目合计窗体();
            }
            return _form;
        }



        private void 相关项目合计窗体_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared instance here makes the next GetInstance call build a new form,
            // because a form closed after Show is disposed and cannot be shown again. The new form
            // starts with no items, so callers must set CbFxClItems and call Band again.
            _form = null;
        }
        /// <summary>
        /// 添加总计行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlItems_CustomDrawFooterCell(object sender, DevExpress.XtraTreeList.CustomDrawFooterCellEventArgs e)
        {
            // Every footer cell gets the same label whatever its column. No sum is worked out
            // here.
            e.Info.DisplayText = ",合计";
        }

        public IDocumentWorkspace DocumentWorkspace
        {
            get { return _documentWorkspace; }
            set { _documentWorkspace = value; }
        }
        private void tlItems_DoubleClick(object sender, EventArgs e)
        {
        }
        #region 释放函数
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        private IDocumentWorkspace _documentWorkspace;
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ckbXz;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private ToolStripButton btnUpSelect;
        private ToolStripButton btnNotSelect;
        private ToolStripButton btnAllSelect;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private RaldaZa.UIControl.cxTreeList tlItems;
    }
}
