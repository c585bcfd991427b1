/*
 * Ration-selection form derived from BaseNavigationViewFrom and implementing IRationNavigation.
 * Its state is held in fields: tables for catalogs and rations, a list of tree nodes, a
 * RationNavigationManager, the selected index and code, the ration data, and flags for loading and
 * filtering. The rest are designer controls: a TreeView, a DevExpress TreeList with six columns,
 * two text boxes, a combo box, two split containers and a two-page tab control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Dictionarys;
using RaldaZa.QD2013.LogSystem;
using RaldaZa.QD2013.TemplateCenter;

namespace RaldaZa.QD2013.BaseNavigation
{
    public class SelectRationFrm : BaseNavigationViewFrom, IRationNavigation
    {
        private int selectedIndex;

        /// <summary>
        /// Both tables start null, so any code using them must allow for that until they are
        /// filled.
        /// </summary>
        private DataTable catalogTable = null;

        private DataTable rationTable = null;

        private List<TreeNodeData> treeNodes; 

        private RationNavigationManager navigationManager;

        private string selectedCode;

        private bool isLoading = false;
        private RationData rationData;

        private bool isFiltering = false;

        private IContainer components;
        private TreeView treeView1;
        private DataActionHost.InvokeDataActionHost invokeDataActionHost1;
        private TextBox textBox1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private SplitContainer splitContainer1;
        /// <summary>
        /// TabDe is the only public control field here, so code outside the form can reach this tab
        /// control directly.
        /// </summary>
        public TabControl TabDe;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private SplitContainer splitContainer2;
        private TextBox textBox2;
        private Label label1;
    }
}
