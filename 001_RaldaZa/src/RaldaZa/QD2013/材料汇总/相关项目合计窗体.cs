/*
 * Shows material summary lines and the projects that use them in a banded DevExpress tree list.
 * Callers get the one shared window from GetInstance and may call Init for an empty SelectItems
 * list. They then set CbFxClItems and call Band, which makes that list the data source of tlItems.
 * Each cell under a root node takes its value from the root through DoGetNodeValue, and the footer
 * draws a fixed label. Closing the window clears the shared instance, so the next GetInstance call
 * starts over with a new window and no data.
 */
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
        /// <summary>
        /// Backing field for SelectItems. It stays null until Init or the setter gives it a list.
        /// </summary>
        private List<ClHzItem> _selectItems;
        /// <summary>
        /// 选择的项目
        /// </summary>
        public List<ClHzItem> SelectItems
        {
            get { return _selectItems; }
            set { _selectItems = value; }
        }

        /// <summary>
        /// Backing field for CbFxClItems. Band reads it, and it is handed to tlItems as its data
        /// source.
        /// </summary>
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
            /// <summary>
            /// Starts at 0 and changes only through the HJ setter. Nothing in this class adds up
            /// the project amounts into it.
            /// </summary>
            private double _hj = 0;
            private ClHzItem _clHzItem;
            /// <summary>
            /// Null until a list is assigned, so code that walks CbFxXmItems has to handle the null
            /// case.
            /// </summary>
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
        /// <summary>
        /// Static, so one window is shared by every caller in the process. GetInstance fills it,
        /// and the FormClosed handler sets it back to null.
        /// </summary>
        private static 相关项目合计窗体  _form = null;
        void ChkIsOnlyShowCheckEvent(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Assigned to tlItems.GetNodeValue in InitializeComponent, so it runs for each cell the
        /// tree list asks about. e.Column.FieldName names the field read from the root node.
        /// </summary>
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
            // Only a null check, so repeated calls return the same window while it is open. For
            // example, GetInstance, then close, then GetInstance gives a second, new window,
            // because FormClosed reset _form in between.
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

        /// <summary>
        /// Plain get and set over _documentWorkspace, which is null until a caller assigns it.
        /// </summary>
        public IDocumentWorkspace DocumentWorkspace
        {
            get { return _documentWorkspace; }
            set { _documentWorkspace = value; }
        }
        private void tlItems_DoubleClick(object sender, EventArgs e)
        {
        }
        #region 释放函数
        /// <summary>
        /// Disposes the designer's components container first, then lets the base form dispose
        /// itself and the child controls in its Controls collection.
        /// </summary>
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

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Builds the toolbar and seven bands that hold one column each. Each column's FieldName is
        /// the property the tree list reads, and VisibleIndex 0 to 6 fixes their order from left to
        /// right. It also wires the toolbar Click handlers, the tree list events, the GetNodeValue
        /// delegate and FormClosed. The toolbar comes second in Controls, after the tree list, so
        /// it docks at the top and the Fill-docked tree list takes the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAllSelect = new System.Windows.Forms.ToolStripButton();
            this.btnNotSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUpSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tlItems = new RaldaZa.UIControl.cxTreeList();
            this.ckbXz = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAllSelect,
            this.btnNotSelect,
            this.toolStripSeparator1,
            this.btnUpSelect,
            this.toolStripSeparator2,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(760, 25);
            this.toolStrip1.TabIndex = 0;
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Text = "全选";
            this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
            this.btnNotSelect.Name = "btnNotSelect";
            this.btnNotSelect.Text = "全不选";
            this.btnNotSelect.Click += new System.EventHandler(this.btnNotSelect_Click);
            this.btnUpSelect.Name = "btnUpSelect";
            this.btnUpSelect.Text = "上下反选";
            this.btnUpSelect.Click += new System.EventHandler(this.btnUpSelect_Click);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "仅显示选中";
            this.toolStripButton1.Click += new System.EventHandler(this.ChkIsOnlyShowCheckEvent);
            // 
            // ckbXz
            // 
            this.ckbXz.Name = "ckbXz";
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "编码";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListBand1.Caption = "编码";
            this.treeListBand1.Columns.Add(this.treeListColumn1);
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListBand2.Caption = "名称";
            this.treeListBand2.Columns.Add(this.treeListColumn2);
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "规格型号";
            this.treeListColumn3.FieldName = "GG";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListBand3.Caption = "规格型号";
            this.treeListBand3.Columns.Add(this.treeListColumn3);
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "单位";
            this.treeListColumn4.FieldName = "DW";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            this.treeListBand4.Caption = "单位";
            this.treeListBand4.Columns.Add(this.treeListColumn4);
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = "合计";
            this.treeListColumn5.FieldName = "HJ";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            this.treeListBand5.Caption = "合计";
            this.treeListBand5.Columns.Add(this.treeListColumn5);
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Caption = "相关项目";
            this.treeListColumn6.FieldName = "XmItem";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 5;
            this.treeListBand6.Caption = "相关项目";
            this.treeListBand6.Columns.Add(this.treeListColumn6);
            // 
            // treeListColumn7
            // 
            this.treeListColumn7.Caption = "材料含量";
            this.treeListColumn7.FieldName = "Clyl";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 6;
            this.treeListBand7.Caption = "材料含量";
            this.treeListBand7.Columns.Add(this.treeListColumn7);
            // 
            // tlItems
            // 
            this.tlItems.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBand1, this.treeListBand2, this.treeListBand3, this.treeListBand4,
            this.treeListBand5, this.treeListBand6, this.treeListBand7});
            this.tlItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4,
            this.treeListColumn5, this.treeListColumn6, this.treeListColumn7});
            this.tlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlItems.Name = "tlItems";
            this.tlItems.TabIndex = 1;
            this.tlItems.GetNodeValue = this.DoGetNodeValue;
            this.tlItems.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tlItems_AfterCheckNode);
            this.tlItems.CustomDrawFooterCell += new DevExpress.XtraTreeList.CustomDrawFooterCellEventHandler(this.tlItems_CustomDrawFooterCell);
            this.tlItems.DoubleClick += new System.EventHandler(this.tlItems_DoubleClick);
            // 
            // 相关项目合计窗体
            // 
            this.ClientSize = new System.Drawing.Size(760, 460);
            this.Controls.Add(this.tlItems);
            this.Controls.Add(this.toolStrip1);
            this.Name = "相关项目合计窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "相关项目合计";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.相关项目合计窗体_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
