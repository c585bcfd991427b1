/*
 * Declares a Windows Forms window whose fields are state plus designer controls. The state is a
 * database helper, a string, a list of ZcCatalog entries and two lists of ZcItem. The controls are
 * three panels, three tool strips full of buttons, a tree view, and two cxTreeList grids whose
 * columns can use DevExpress combo-box editors. No methods are declared here, so how the lists
 * reach the grids and which buttons act on which list are not set in this code.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList.Columns;
    using Microsoft.Win32;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Manager form with two item lists, _ZcItemList and _ZcItemListDL, each shown in its own tree
    /// list with its own toolbar; edits to one list do not touch the other.
    /// </summary>
    public class DlZjMangerFrm : Form
    {
        /// <summary>
        /// The helper's type implements IDisposable, so whatever code creates or assigns this field
        /// decides when it is disposed.
        /// </summary>
        private ZjDataDbHeleper _CatalogHelper;
        private string dlCGCZM;
        /// <summary>
        /// Holds ZcCatalog entries under the name as it stands; nothing in this code fills it or
        /// reads it.
        /// </summary>
        private List<ZcCatalog> 地栏主材类型;
        /// <summary>
        /// One of the two separate ZcItem lists; the second list has the same element type but is a
        /// distinct field.
        /// </summary>
        private List<ZcItem> _ZcItemList;
        private List<ZcItem> _ZcItemListDL;
        /// <summary>
        /// The usual designer container for components that need disposal along with the form; it
        /// is null until something assigns it.
        /// </summary>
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
        /// First tree-list grid; treeListColumn1 to treeListColumn16 and repositoryItemComboBox1 to
        /// repositoryItemComboBox4 are declared alongside it.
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
        /// DevExpress repository items are in-place editors that a column can use for editing its
        /// cells; one repository item can serve more than one column.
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
        /// <summary>
        /// Third tool strip; its buttons toolStripButton12 to toolStripButton18 are declared next
        /// to the second grid.
        /// </summary>
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton15;
        private ToolStripButton toolStripButton16;
        private ToolStripButton toolStripButton17;
        private ToolStripButton toolStripButton18;
        /// <summary>
        /// Second tree-list grid; its columns run from treeListColumn17 to treeListColumn33, with
        /// combo-box editors 5 to 8 declared between them.
        /// </summary>
        private cxTreeList cxTreeList2;
        private TreeListColumn treeListColumn17;
        private TreeListColumn treeListColumn18;
        private TreeListColumn treeListColumn19;
        private TreeListColumn treeListColumn20;
        private TreeListColumn treeListColumn21;
        private TreeListColumn treeListColumn22;
        private TreeListColumn treeListColumn23;
        private TreeListColumn treeListColumn24;
        private TreeListColumn treeListColumn25;
        private RepositoryItemComboBox repositoryItemComboBox5;
        private TreeListColumn treeListColumn26;
        private RepositoryItemComboBox repositoryItemComboBox6;
        private TreeListColumn treeListColumn27;
        private RepositoryItemComboBox repositoryItemComboBox7;
        private TreeListColumn treeListColumn28;
        private TreeListColumn treeListColumn29;
        private TreeListColumn treeListColumn30;
        private TreeListColumn treeListColumn31;
        private RepositoryItemComboBox repositoryItemComboBox8;
        private TreeListColumn treeListColumn32;
        private TreeListColumn treeListColumn33;
    }
}
