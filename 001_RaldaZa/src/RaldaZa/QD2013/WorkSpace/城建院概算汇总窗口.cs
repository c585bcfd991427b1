/*
 * Declares the state and control fields of a Windows Forms dialog that acts as an IPopupHost and
 * summarises an estimate over sub-projects shown in a banded tree list. The toolbar, menu,
 * bar-manager, editor, column and band fields are held here so the rest of the partial class can
 * wire and read them, and none of them is created in these lines. Two pieces of state last beyond
 * a single event. One is the document workspace passed in through Workspace. The other is the
 * summary info read through EstimateInfo, which is not stored on the form but taken from
 * subProjectTreeList on every read, so subProjectTreeList must be assigned before anyone reads
 * EstimateInfo.
 */
using System.Collections;
using System.Windows.Forms;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.QDCommon.Interface;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Grid;

namespace RaldaZa.QD2013.WorkSpace
{
    public partial class 城建院概算汇总窗口 : Form, IPopupHost
    {
        /// <summary>
        /// Untyped table; its keys and values are not checked here.
        /// </summary>
        private Hashtable hashTable;
        /// <summary>
        /// As a bool field it starts as false and keeps that value until something assigns it;
        /// nothing in these lines does.
        /// </summary>
        private bool flag;
        /// <summary>
        /// Helper used to build the estimate summary.
        /// </summary>
        private EstimateSummaryHelper summaryHelper;
        /// <summary>
        /// Backing field for Workspace; it stays null until the setter runs, and the getter returns
        /// exactly what was last stored, null included.
        /// </summary>
        private IDocumentWorkspace dalrenorGshzWorkspace;
        /// <summary>
        /// Public popup container for dropdown editing in the sub-project tree.
        /// </summary>
        public PopupContainerControl PopControl;
        /// <summary>
        /// Fee standard editor hosted inside this form.
        /// </summary>
        private UctrlFyBz bzDetailControl;

        /// <summary>
        /// Container of the type the Windows Forms designer uses to collect non-visual components
        /// so they can be disposed together with the form; it is null until assigned.
        /// </summary>
        private IContainer components;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private Panel panel1;
        private PopupMenu popupMenu1;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Eleven buttons, four separators, three labels, two combo boxes and a text box follow as
        /// toolbar fields; their declaration order does not set their order on the strip.
        /// </summary>
        private ToolStrip toolStrip1;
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
        private RepositoryItemComboBox repositoryItemComboBox1;
        private RepositoryItemTextEdit repositoryItemTextEdit11;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        /// <summary>
        /// Popup-container editor for tree cells, the kind of repository item that shows a
        /// PopupContainerControl such as PopControl as a cell's dropdown.
        /// </summary>
        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        /// <summary>
        /// Public so other classes can reach the sub-project rows and the summary info they carry.
        /// </summary>
        public cxTreeList subProjectTreeList;
        private TreeListColumn treeListColumn10;
        /// <summary>
        /// Public, so code outside the form can read or replace the image list directly; nothing
        /// here fills it.
        /// </summary>
        public ImageList checkStateImages;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private TreeListColumn treeListColumn16;
        private TreeListColumn treeListColumn17;
        private TreeListColumn treeListColumn18;
        private TreeListColumn treeListColumn19;
        private TreeListColumn treeListColumn20;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox toolStripComboBox2;
        private TreeListColumn treeListColumn21;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripLabel toolStripLabel3;
        /// <summary>
        /// Twenty-three band fields; in a DevExpress TreeList, bands group columns under shared
        /// header cells, so the column-to-band layout has to be kept in step when columns are added
        /// or moved.
        /// </summary>
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand14;
        private TreeListBand treeListBand15;
        private TreeListBand treeListBand16;
        private TreeListBand treeListBand17;
        private TreeListBand treeListBand18;
        private TreeListBand treeListBand19;
        private TreeListBand treeListBand20;
        private TreeListBand treeListBand21;
        private TreeListBand treeListBand22;
        private TreeListBand treeListBand23;

        /// <summary>
        /// 当前文档工作区。
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            // Returns null if the setter has never been called, so callers must check before using
            // the workspace.
            get { return dalrenorGshzWorkspace; }
            set
            {
                // Stored with no type check, unlike the print window's Workspace setter.
                dalrenorGshzWorkspace = value;
            }
        }

        /// <summary>
        /// There is no setter, so the summary info can only be changed through subProjectTreeList;
        /// reading this property throws a NullReferenceException while subProjectTreeList is still
        /// null.
        /// </summary>
        public DalrenorGsHzInfo EstimateInfo
        {
            // Reads the summary info straight from the tree list, so it follows whatever
            // subProjectTreeList is showing at the moment and has no copy kept on this form.
            get { return subProjectTreeList.dalrenorGsHzInfo; }
        }

    }
}
