/*
 * Material navigation panel built on BaseNavigationViewFrom, with a tree view, a DevExpress tree
 * list of eight columns, a search text box and an InvokeDataActionHost. It keeps three DataTables,
 * a tree node data list and two MaterialNavigationManager instances, one held as Manager and one
 * as _search_mng. Callers can subscribe to AddCustomMat, whose handlers receive a CustomCLZC.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    using RaldaZa.Framework.Core.NORDAVEL;
    using RaldaZa.QD2013.Common;
    using RaldaZa.QD2013.Data.Core.Material.Model;
    using RaldaZa.QD2013.Data.LocalNetwork;
    using RaldaZa.QD2013.Data.Net;
    using RaldaZa.QD2013.DataProcess;
    using RaldaZa.QD2013.Forms;
    using RaldaZa.QD2013.QdViewShare;
    using RaldaZa.QD2013.QdViewShare.Common;
    using RaldaZa.QD2013.TemplateCenter;
    using RaldaZa.QD2013.WorkSpace.Dockings;
    using RaldaZa.QD2013.WorkSpace.Dockings.MaterialLib;
    using DataActionHost;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public class MatNavigationFrm : BaseNavigationViewFrom
    {
        public string RationBH = null;
        private DataTable DsWhole;
        private DataTable localAreaDataTable;
        private DataTable dsSearch;
        private List<TreeNodeData> treeViewNodeDataList;
        private MaterialNavigationManager Manager;
        private MaterialNavigationManager _search_mng;
        private CustomCLZC _custom;
        /// <summary>
        /// Same delegate type as AddCustomMat but a separate field; subscribing to the event does
        /// not set it.
        /// </summary>
        private AddCustomMatHandler _listener;
        private IContainer components;
        private TreeList treeList2;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel6;
        private TreeView treeView1;
        private Label label2;
        private Panel panel12;
        private Panel panel5;
        private TextBox textBox1;
        private Label label3;
        private Splitter splitter2;
        private Panel panel13;
        private TreeListColumn treeListColumn6;
        private InvokeDataActionHost invokeDataActionHost1;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        /// <summary>
        /// Static, so one reference is shared by every MatNavigationFrm; it stays null until some
        /// code assigns it.
        /// </summary>
        internal static MatNavigationFrm instance = null;

        public bool IsBcCatalog { get; }

        /// <summary>
        /// Field-like event: it is null until a handler subscribes, so raising it needs a null
        /// check.
        /// </summary>
        public event AddCustomMatHandler AddCustomMat;

        public delegate void AddCustomMatHandler(CustomCLZC customClzc);
    }
}
