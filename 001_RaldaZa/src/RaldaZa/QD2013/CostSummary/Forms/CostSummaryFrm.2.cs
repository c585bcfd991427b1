/*
 * Summary form derived from BaseFeeForm and implementing ISysVarPopup. Its own state is a
 * non-generic table of column states, a sequence of IInfoItem entries, a popup container control
 * and a SysVarsPopForm. The rest are designer fields: a DevExpress bar manager and popup menu, a
 * context menu, a tool strip with buttons, a tab control, two cxTreeList controls, thirteen tree
 * list columns, twelve bands and many repository editors.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.CostSummary.Infos;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using RaldaZa.QD2013.UIControl.元素与资源价格位置;
using RaldaZa.QD2013.UIControl.元素与资源价格位置.额外单位工程金额;
using RaldaZa.QD2013.费用编辑.Forms.Shared;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.CostSummary.Forms
{
    /// <summary>
    /// Several members are public (PopControl, edt发包价系数, tlCostSummary, both btn buttons, lbl百分比,
    /// checkStateImages), so code outside the form can reach them directly; renaming them or making
    /// them private changes what callers can use.
    /// </summary>
    public class CostSummaryFrm : BaseFeeForm, ISysVarPopup
    {
        /// <summary>
        /// Hashtable keys and values are object, so reads need a cast, and a missing key returns
        /// null rather than throwing.
        /// </summary>
        private Hashtable columnStates;
        
        /// <summary>
        /// Typed as IEnumerable, so it may be lazy, and enumerating it twice can redo the work
        /// behind it.
        /// </summary>
        private IEnumerable<IInfoItem> infoItems;

        /// <summary>
        /// Public and null from the start, so users must check it before use.
        /// </summary>
        public PopupContainerControl PopControl = null;

        private SysVarsPopForm sysVarsPopForm;

        private IContainer components;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private Panel panel1;
        private Panel panel2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        /// <summary>
        /// A BarManager paired with its four BarDockControls, one for each edge of the form, and
        /// two bar button items.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private RaldaZa.UIControl.cxTreeList cxTreeList1;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private RepositoryItemComboBox repositoryItemComboBox1;
        /// <summary>
        /// Context menu with five numbered menu items.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private ToolStrip toolStrip1;
        /// <summary>
        /// Thirteen numbered ToolStripButton fields and seven separators are spread through this
        /// list, beside the public btn buttons near the end.
        /// </summary>
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton9;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// The text box holds a string, so any number read from it has to be parsed and bad input
        /// handled.
        /// </summary>
        public ToolStripTextBox edt发包价系数;
        /// <summary>
        /// RepositoryItemTextEdit fields run from 1 to 10 here; number 11 is declared further down.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private RepositoryItemTextEdit repositoryItemTextEdit6;
        private RepositoryItemTextEdit repositoryItemTextEdit7;
        private RepositoryItemTextEdit repositoryItemTextEdit8;
        private RepositoryItemTextEdit repositoryItemTextEdit9;
        private RepositoryItemTextEdit repositoryItemTextEdit10;
        private ToolStripButton toolStripButton12;
        private ToolStripSeparator toolStripSeparator6;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemTextEdit repositoryItemTextEdit11;
        /// <summary>
        /// Thirteen TreeListColumn fields are declared, 1 to 11 here and 12 and 13 below, followed
        /// by twelve TreeListBand fields.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        /// <summary>
        /// A second cxTreeList beside the private cxTreeList1, and the only public one.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlCostSummary;
        private ToolStripButton toolStripButton13;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private ToolStripSeparator toolStripSeparator7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        public ToolStripButton btn仅应用本单位工程;
        public ToolStripButton btn执行发包价;
        public ToolStripLabel lbl百分比;
        /// <summary>
        /// ImageList images are looked up by index or key, so their order matters to any code using
        /// indices.
        /// </summary>
        public ImageList checkStateImages;
    }
}
