/*
 * A panel that shows and edits the formula lines of one work item. treeList1 is the editable list,
 * with columns for Desc, Exp, Result and an IsAdd check box. cxTreeList1, in a 120-pixel bottom
 * panel below a splitter, shows Desc, Exp and Result. Init builds the band helper with the
 * workspace and follows the workspace's active item. Setting XmItem rebinds both lists through
 * RefreshData and BandActions. Toolbar buttons run the command name stored in their Tag. The 计算式
 * expansion creates this panel, and its factory returns that expansion.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Common;
using DevExpress.XtraEditors.Repository;
using RaldaZa.UIControl;
using 计算式.Action;
using RaldaZa.QD2013.Model.项目;
using DevExpress.XtraGrid;

namespace 计算式
{
    public class ExpressionForm : BaseGclExpansionView
    {
        private int FontSize = 10;
        public XmItem _xmitem = null;
        private ExpressionBandHelper _bandhelper;
        private IContainer components = null;
        private ToolStrip toolStrip1;
        private cxTreeList treeList1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private ToolStripSeparator toolStripSeparator1;
        private TreeListBand treeListBind1;
        private TreeListBand treeListBind2;
        private TreeListBand treeListBind3;
        private TreeListBand treeListBind4;
        private TreeListBand treeListBind5;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel rslResult;
        private ToolStripButton tsbOpenCalcLib;
        private cxTreeList cxTreeList1;
        private TreeListBand treeListBand1;
        private TreeListColumn treeListColumn6;
        private TreeListBand treeListBand2;
        private TreeListColumn treeListColumn7;
        private TreeListBand treeListBand3;
        private TreeListColumn treeListColumn8;
        private TreeListBand treeListBand4;
        private TreeListColumn treeListColumn9;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private TreeListBand treeListBand5;
        private TreeListColumn treeListColumn10;
        private Panel panel1;
        private Panel panel2;
        private ToolStrip toolStrip2;
        private cxSplitter cxSplitter1;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem 当前项目ToolStripMenuItem;
        private ToolStripMenuItem 整个工程ToolStripMenuItem;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator3;
        private RepositoryItemMemoEdit _JSS_;
        private RepositoryItemMemoEdit _EXP_;

        public ExpressionForm()
        {
            InitializeComponent();
            // This first helper has no workspace, so until Init runs DoAfterSet neither marks the
            // document modified nor refreshes the workspace view.
            _bandhelper = new ExpressionBandHelper(null, this);
        }

        /// <summary>
        /// Shows the formula lines of the workspace's active work item from now on.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            _bandhelper = new ExpressionBandHelper(workspace, this);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            // Only a DocumentWorkspace raises ActiveXmItemChanged. Dispose removes this handler
            // again, using the same cast.
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += this.Workspace_ActiveXmItemChanged;
        }

        private void Workspace_ActiveXmItemChanged(object sender, EventArgs<XmItem> e)
        {
            // Each change of the active item reloads the panel. A null item gives the helper null
            // Lines, so both lists are bound to null.
            this.XmItem = e.Arg;
        }

        /// <summary>
        /// The work item whose formula lines the panel shows; setting it shows them.
        /// </summary>
        public XmItem XmItem
        {
            get { return _xmitem; }
            set
            {
                _xmitem = value;
                // Rebinds even when the same item is set again.
                RefreshData();
            }
        }

        /// <summary>
        /// The panel's band helper (the lines it shows).
        /// </summary>
        public ExpressionBandHelper BandHelper
        {
            get { return _bandhelper; }
        }

        /// <summary>
        /// The toolbar's buttons carry their command names; a click runs the command on this panel.
        /// </summary>
        private void toolStripCommand_Click(object sender, EventArgs e)
        {
            // The Tag is the command name. For example, the 插入 button runs "计算式.插入".
            this.InvokeAction(((ToolStripItem)sender).Tag);
        }

        /// <summary>
        /// Controls are added in the order fill, splitter, bottom panel, toolbar. WinForms docks
        /// the last-added control first, so the toolbar takes the top, panel2 the bottom, the
        /// splitter sits just above it and panel1 fills the rest. The field names given to
        /// AddColumn are the ExpLine properties the helper reads and writes; only Desc, Exp and
        /// IsAdd are stored on edit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton { Text = "插入", Tag = "计算式.插入" };
            this.toolStripButton2 = new ToolStripButton { Text = "追加", Tag = "计算式.追加" };
            this.toolStripButton3 = new ToolStripButton { Text = "删除", Tag = "计算式.删除" };
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton4 = new ToolStripButton { Text = "复制", Tag = "计算式.复制" };
            this.toolStripButton5 = new ToolStripButton { Text = "粘贴", Tag = "计算式.粘贴" };
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsbOpenCalcLib = new ToolStripButton { Text = "图形计算式", Tag = "计算式.追加图形计算式" };
            this.rslResult = new ToolStripLabel();
            foreach (ToolStripItem button in new ToolStripItem[] { toolStripButton1, toolStripButton2, toolStripButton3, toolStripButton4, toolStripButton5, tsbOpenCalcLib })
                button.Click += this.toolStripCommand_Click;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButton1, toolStripButton2, toolStripButton3, toolStripSeparator1, toolStripButton4, toolStripButton5, toolStripSeparator2, tsbOpenCalcLib, rslResult });
            this.toolStrip1.Dock = DockStyle.Top;

            this.treeList1 = new cxTreeList();
            this.treeList1.Name = "treeList1";
            this.treeList1.Dock = DockStyle.Fill;
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1.CheckStateChanged += this.repositoryItemCheckEdit1_CheckStateChanged;
            this.treeListColumn1 = this.treeList1.AddColumn("说明", "Desc", 160, false, true);
            this.treeListColumn2 = this.treeList1.AddColumn("计算式", "Exp", 260, false, true);
            this.treeListColumn3 = this.treeList1.AddColumn("结果", "Result", 90, false);
            this.treeListColumn4 = this.treeList1.AddColumn("累加", "IsAdd", 50, false, true);
            this.treeListColumn4.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeList1.CellValueChanged += this.treeList1_CellValueChanged;
            this.treeList1.ShowingEditor += this.treeList1_ShowingEditor;
            this.treeList1.CustomDrawNodeCell += this.treeList1_CustomDrawNodeCell;
            this.treeList1.NodeCellStyle += this.treeList1_NodeCellStyle;

            this.cxTreeList1 = new cxTreeList();
            this.cxTreeList1.Name = "cxTreeList1";
            this.cxTreeList1.Dock = DockStyle.Fill;
            this.treeListColumn6 = this.cxTreeList1.AddColumn("说明", "Desc", 160, false);
            this.treeListColumn7 = this.cxTreeList1.AddColumn("计算式", "Exp", 260, false);
            this.treeListColumn8 = this.cxTreeList1.AddColumn("结果", "Result", 90, false);

            this.panel1 = new Panel { Dock = DockStyle.Fill };
            this.panel2 = new Panel { Dock = DockStyle.Bottom, Height = 120 };
            this.cxSplitter1 = new cxSplitter { Dock = DockStyle.Bottom };
            this.panel1.Controls.Add(this.treeList1);
            this.panel2.Controls.Add(this.cxTreeList1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cxSplitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.Text = "计算式";
        }

        public override void ShowGridLayoutDesigner()
        {
            return;
        }

        /// <summary>
        /// Returns the bottom list, not the editable treeList1.
        /// </summary>
        public cxTreeList OperatingTreeList
        {
            get
            {
                return cxTreeList1;
             }
        }

        protected override void RepaintControl()
        {
            // Only the editable list is invalidated; cxTreeList1 is not.
            treeList1.Invalidate();
        }

        public override void RefreshData()
        {
            BandActions();
        }

        internal void RefushExpResult()
        {
            // Called by the helper's DoAfterSet after results change. Only treeList1 is rebound
            // here.
            treeList1.Bind();
        }

        /// <summary>
        /// Both lists show the item's lines; BandJss attaches its handlers to a list only once.
        /// </summary>
        public override void BandActions()
        {
            // The bottom list is bound first and treeList1 last, so the helper's current list
            // after this call is treeList1.
            _bandhelper.BandJss(cxTreeList1);
            _bandhelper.BandJss(treeList1);
            

            return;

        }

        private void treeList1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            
        }


        public void DoAfterSetValue()
        {
            
        }

        private void treeList1_ShowingEditor(object sender, CancelEventArgs e)
        {
        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
        }

        private void repositoryItemCheckEdit1_CheckStateChanged(object sender, EventArgs e)
        {
            
        }


        #region RichEXP
        public override void SetFontSize(int size)
        {
            // The new size is only stored; an equal size returns without change.
            if (size==FontSize)
            {
                return;
            }
            FontSize = size;
        }
        public override void SetEditState(bool readOnly)
        {
            // Does nothing, so the panel does not change with the edit state.
            return;
        }

        private void 当前项目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
             
        }

        private void 整个工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
             

          
        }

        /// <summary>
        /// Was to run the workspace command ShowProjectIn, which nothing here defines; the button is
        /// not made, and this does nothing.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
        }

        #endregion

        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
             
        }

        protected override void Dispose(bool disposing)
        {
            // Read before base.Dispose, while the workspace is still reachable for unsubscribing.
            DocumentWorkspace documentWorkspace = this.Workspace as DocumentWorkspace;
            if (disposing && documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged -= this.Workspace_ActiveXmItemChanged;
            base.Dispose(disposing);
        }
    }

    public class 计算式 : XmViewExpansion
    {
        /// <summary>
        /// Each call makes a new panel.
        /// </summary>
        public override Control GenerateControl()
        {
            return new ExpressionForm();
        }
    }
    public class 计算式Expansions : IExpansionFactory<IXmViewExpansion>
    {
        /// <summary>
        /// A single shared expansion instance, created once for the type. Every
        /// GetExpansionInstances call returns this same array.
        /// </summary>
        private static readonly IXmViewExpansion[] expansions = new IXmViewExpansion[]
        {
          new 计算式()
        };

        public IXmViewExpansion[] GetExpansionInstances()
        {
            return expansions;
        }
    }
}
