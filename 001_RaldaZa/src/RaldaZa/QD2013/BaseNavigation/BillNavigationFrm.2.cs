/*
 * Holds the state and controls of a navigation window that derives from BaseNavigationViewFrom and
 * also implements IBillNavigation. Its fields cover listing and ration data tables, navigation and
 * guide managers, a current id, catalog, listing and guide codes, search text and loading and
 * searching flags. The controls include a tree view, a tree list, data grids and two rich text
 * boxes, spread across tab pages and split containers. Two InvokeDataActionHost components sit
 * beside these controls.
 */
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DataActionHost;
using RaldaZa.UIControl;

#nullable disable
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// View and OnInvokeDataHandler come from BaseNavigationViewFrom; this class adds
    /// SpecialtyName.
    /// </summary>
    public class BillNavigationFrm : BaseNavigationViewFrom, IBillNavigation, IBaseDataNavigation
    {
        private int _currentId;
        private DataTable _listingTable;
        private DataTable _rationTable;
        private ListingNavigationManager _navigationManager;
        /// <summary>
        /// Static and public, so every instance of this form shares one workspace, and any code can
        /// replace it.
        /// </summary>
        public static IDocumentWorkspace _workspace;
        private ListingData _listingData;
        private ListtingCatalog _catalog;
        private int _catalogId;
        private string _listingCode;
        private string _searchText;
        private ListingGuideManager _guideManager;
        private string _guideCode;
        private bool _isLoading;
        private bool _isSearching;
        /// <summary>
        /// In designer-built forms, this container collects the components that are disposed along
        /// with the form.
        /// </summary>
        private IContainer components;
        private TreeView treeView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox1;
        private TreeListBand treeListBand1;
        private InvokeDataActionHost invokeDataActionHost1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        /// <summary>
        /// Unlike the other controls, this grid is public, so code outside the form can reach it
        /// directly.
        /// </summary>
        public DataGridView grdRation;
        private TabPage tabPage2;
        private RichTextBox richTextBox1;
        private TabPage tabPage3;
        private RichTextBox richTextBox2;
        private InvokeDataActionHost invokeDataActionHost2;
        private TreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private TreeListColumn treeListColumn4;

        public string SpecialtyName { get; set; }
    }
}
