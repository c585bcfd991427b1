/*
 * WinForms form that combines a TreeView with a cxTreeList grid, each under its own tool strip,
 * inside three panels. Its data state is a ZjDataDbHeleper, a string CGCZM, a List<ZcCatalog> and
 * a List<ZcItem>. All other fields are controls: eleven tool strip buttons, sixteen tree list
 * columns and four repository combo boxes.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList.Columns;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class CustomZcMangerFrm : Form
    {
        /// <summary>
        /// ZjDataDbHeleper implements IDisposable, so the code that creates the instance held here
        /// must also dispose it.
        /// </summary>
        private ZjDataDbHeleper _CatalogHelper;
        private string CGCZM;
        /// <summary>
        /// Neither list has an initializer, so both are null until assigned.
        /// </summary>
        private List<ZcCatalog> 用户主材类型;
        private List<ZcItem> _ZcItemList;
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private TreeView treeView1;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        /// <summary>
        /// The grid's sixteen columns are DevExpress TreeListColumn objects.
        /// </summary>
        private cxTreeList cxTreeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private TreeListColumn treeListColumn16;
        /// <summary>
        /// DevExpress repository items are editor templates. One instance can serve as the
        /// ColumnEdit of several columns, so a change to it reaches every column that shares it.
        /// </summary>
        private RepositoryItemComboBox repositoryItemComboBox1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemComboBox repositoryItemComboBox3;
        private RepositoryItemComboBox repositoryItemComboBox4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
    }
}
