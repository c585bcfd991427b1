/*
 * Shows, in a navigation pane, the conversion log names of the item that the workspace makes
 * active. 换算信息 builds a NavigationBar whose page group holds a GclHsInfoNavigationForm. Init
 * subscribes that form to the DocumentWorkspace's ActiveXmItemChanged event, and each change
 * stores the item and refills the grid. RefreshData refills the grid from the stored item without
 * waiting for an event. Dispose removes the subscription again.
 */
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.清单定额导航.Base;

namespace RaldaZa.QD2013.清单定额导航.换算信息
{
    public class 换算信息 : XmViewExpansion
    {
        public override System.Windows.Forms.Control GenerateControl()
        {
            NavigationBar bar = new NavigationBar();
            // The form is created here, before any workspace exists, and is bound to one only when
            // Init runs.
            bar.AddPageGroup(2, "换算信息", new GclHsInfoNavigationForm());
            return bar;
        }
    }
    /// <summary>
    /// Lists the conversion log entries of the quota that is current in the workspace.
    /// </summary>
    public class GclHsInfoNavigationForm : BaseGclNavigationForm
    {
        #region 窗体设计器默认构造函数
        public GclHsInfoNavigationForm()
        {
            InitializeComponent();
        }
        #endregion
        #region 初始化 action
        public override void Init(IDocumentWorkspace xmWorkspace)
        {
            base.Init(xmWorkspace);
            // Only a DocumentWorkspace raises ActiveXmItemChanged. Under any other
            // IDocumentWorkspace no item is ever stored, so ShowDeHsLogs returns at once and the
            // grid is never filled.
            DocumentWorkspace documentWorkspace = xmWorkspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
        }

        private void Workspace_ActiveXmItemChanged(object sender, RaldaZa.Framework.Core.EventArgs<XmItem> e)
        {
            // The argument is stored as it is, even when null, so later RefreshData calls see the
            // same item the event delivered.
            _deItem = e.Arg;
            ShowDeHsLogs();
        }
        #endregion
        #region 属性
        private XmItem _deItem;
        /// <summary>
        /// The quota that is current in the workspace (the item the bill page last made active); it can be null.
        /// </summary>
        XmItem DeItem
        {
            get
            {
                return _deItem;
            }
        }
        #endregion
        #region 显示当前定额的换算记录
        public void ShowDeHsLogs()
        {
            // With no current quota the grid keeps its old rows. A quota without conversion logs
            // clears the grid and leaves it empty.
            if (DeItem == null) return;
            grdLogs.Rows.Clear();
            if (DeItem.DeHs == null || DeItem.DeHs.DePubHsLogs == null) return;
            foreach (DePubHsLog log in DeItem.DeHs.DePubHsLogs)
            {
                // Only the name of each conversion is shown, one grid row per log entry.
                grdLogs.Rows.Add(log.HsName);
            }
        }
        #endregion
        #region 刷新
        public override void RefreshData()
        {
            ShowDeHsLogs();
        }
        #endregion
        #region 窗体关闭事件：仅Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (components != null) { components.Dispose(); }
            }
            // The handler is removed from the same workspace that Init attached it to. After that,
            // the disposed form gets no more item changes and the workspace's event no longer
            // holds a reference to it.
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged -= this.Workspace_ActiveXmItemChanged;
            base.Dispose(disposing);

        }
        #endregion
        #region 窗体控件设计器安排
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds a read-only, full-row-select grid with one text column inside a docked panel.
        /// ShowDeHsLogs adds rows by value, so that single column receives each log's HsName by
        /// position.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grdLogs = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLogs)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grdLogs);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(272, 584);
            this.panel1.TabIndex = 0;
            // 
            // grdLogs
            // 
            this.grdLogs.AutoGenerateColumns = false;
            this.grdLogs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName});
            this.grdLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLogs.Location = new System.Drawing.Point(0, 0);
            this.grdLogs.Name = "grdLogs";
            this.grdLogs.ReadOnly = true;
            this.grdLogs.RowTemplate.Height = 23;
            this.grdLogs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdLogs.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdLogs.Size = new System.Drawing.Size(272, 584);
            this.grdLogs.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "换算日志";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // GclHsInfoNavigationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Name = "GclHsInfoNavigationForm";
            this.Size = new System.Drawing.Size(272, 584);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLogs)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Panel panel1;
        public DataGridView grdLogs;
        private DataGridViewTextBoxColumn colName;
    }
}
