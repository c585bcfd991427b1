/*
 * Navigation panel built on BaseNavigationViewFrom. Its layout nests panels, splitters and two tab
 * controls around a tree view, two DevExpress tree lists, an ObjectListView with three columns, a
 * DataGridView with two text columns, four buttons and a labelled combo box. Alongside the
 * controls it keeps working state: a list of XmItem, two DataTables, a listing navigation manager,
 * a listing guide manager, a ration navigation manager, the document workspace, and a current code
 * and name pair. The public CallModel and Manager properties are auto-properties, so their values
 * are stored apart from the lowercase fields of the same names.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    using RaldaZa.Framework.Core.NORDAVEL;
    using RaldaZa.QD2013.Common;
    using RaldaZa.QD2013.DataProcess;
    using RaldaZa.QD2013.Excel;
    using RaldaZa.QD2013.Forms;
    using RaldaZa.QD2013.IO;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QdViewShare;
    using RaldaZa.QD2013.Services;
    using RaldaZa.QD2013.WorkSpace.Dockings;
    using RaldaZa.QD2013.WorkSpace.Template;
    using RaldaZa.QD2013.工程量.Forms;
    using DevExpress.Spreadsheet;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using NPOI.XSSF.UserModel;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Management;
    using System.Windows.Forms;

    public class BillRationNavigationFrm : BaseNavigationViewFrom
    {
        private string castCode;
        private IDocumentWorkspace _Workspace;
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Splitter splitter1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel4;
        private Splitter splitter2;
        private Panel panel7;
        private Panel panel8;
        private Splitter splitter3;
        private Panel panel9;
        private TabControl tabControl2;
        private TabPage tabPage4;
        private TreeView treeView3;
        private TreeList treeList1;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private Splitter splitter4;
        private Panel panel10;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton3;
        private SimpleButton simpleButton4;
        private Panel panel12;
        private Panel panel13;
        private DataGridView dataGridView1;
        private TreeList treeList2;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn1;

        private List<XmItem> xmItems;
        private ListingNavigationManager navigationManager;
        /// <summary>
        /// Separate from the CallModel property: assigning this field leaves CallModel unchanged,
        /// and setting CallModel does not update this field.
        /// </summary>
        private CallModel callModel;
        private DataTable dataTable1;
        private DataTable dataTable2;
        private BrightIdeasSoftware.ObjectListView objectListView1;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        /// <summary>
        /// Likewise distinct from the get-only Manager property, which can be assigned only in a
        /// constructor; writing this field later does not change what Manager returns.
        /// </summary>
        private ListingGuideManager manager;
        /// <summary>
        /// currentCode and currentName both start null until something assigns them.
        /// </summary>
        private string currentCode;
        private string currentName;
        private Label label1;
        private ComboBox comboBox1;
        private RationNavigationManager rationManager;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        /// <summary>
        /// An int field, so it reads 0 until something assigns it.
        /// </summary>
        private int typtx_key;

        public CallModel CallModel { get; set; }
        public ListingGuideManager Manager { get; }
    }
}
