/*
 * Holds the state and designer controls of the supplementary ration navigation view, a
 * BaseNavigationViewFrom that a host reaches through the IBaseDataNavigation members of
 * ICustomRationNavigation. Its data state is three DataTables, a list of TreeNodeData, a
 * RationNavigationManager and a loading flag. Its controls are a TextBox, a TreeView, a DevExpress
 * TreeList with six columns and six bands, a data action host and a SplitContainer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;

namespace RaldaZa.QD2013.BaseNavigation
{
    public class AdditionalRationsFrm : BaseNavigationViewFrom, ICustomRationNavigation
    {
        private DataTable catalogTable;

        private DataTable rationTable;
        
        /// <summary>
        /// Starts explicitly null, while the catalog and ration tables have no initializer.
        /// </summary>
        private DataTable filterTable = null;

        private List<TreeNodeData> treeNodes;
        private RationNavigationManager navigationManager;

        private bool isLoading = false;

        private IContainer components;
        private TextBox textBox1;
        private TreeView treeView1;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DataActionHost.InvokeDataActionHost invokeDataActionHost1;
        private SplitContainer splitContainer1;
    }
}
