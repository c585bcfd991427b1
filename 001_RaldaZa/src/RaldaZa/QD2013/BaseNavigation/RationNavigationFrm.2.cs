/*
 * Ration navigation panel built on BaseNavigationViewFrom and declared partial; it serves as
 * IRationNavigation and IBaseDataNavigation and is disposable. It lays out a tree view, a
 * DevExpress tree list of six columns, a search text box and an InvokeDataActionHost. It keeps a
 * DataTable, a local-area DataTable, a tree node data list and a RationNavigationManager.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    using RaldaZa.Framework.Core.NORDAVEL;
    using RaldaZa.QD2013.Common;
    using RaldaZa.QD2013.Core.Services;
    using RaldaZa.QD2013.Data.Common.Inter;
    using RaldaZa.QD2013.Data.Database;
    using RaldaZa.QD2013.Data.LocalNetwork;
    using RaldaZa.QD2013.Data.Net;
    using RaldaZa.QD2013.Data.ObjectModels.RationPackage;
    using RaldaZa.QD2013.DataProcess;
    using RaldaZa.QD2013.QDCommon;
    using RaldaZa.QD2013.QdViewShare;
    using RaldaZa.QD2013.QdViewShare.Common;
    using RaldaZa.QD2013.TemplateCenter;
    using RaldaZa.QD2013.WorkSpace.Dockings;
    using DataActionHost;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public partial class RationNavigationFrm : BaseNavigationViewFrom, IRationNavigation, IBaseDataNavigation, IDisposable
    {
        /// <summary>
        /// Public fields that both start null; callers may set them directly on the form.
        /// </summary>
        public string SpecialtyName = null;
        public string RationBH = null;
        /// <summary>
        /// ds and localAreaDataTable are separate tables, and both stay null until assigned.
        /// </summary>
        private DataTable ds;
        private DataTable localAreaDataTable;
        private List<TreeNodeData> treeViewNodeDataList;
        private RationNavigationManager manager;
        private IContainer components;
        private TreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private TreeView treeView1;
        private Label label1;
        private Panel panel12;
        private Panel panel13;
        private TextBox textBox1;
        private Label label2;
        private Splitter splitter1;
        private Panel panel14;
        private TreeListColumn treeListColumn6;
        private InvokeDataActionHost invokeDataActionHost1;

        /// <summary>
        /// Auto-property with its own storage, false by default; setting it does not by itself
        /// change invokeDataActionHost1, since no code runs in its accessors.
        /// </summary>
        public bool InvokeDataActionKindVisible { get; set; }
    }
}
