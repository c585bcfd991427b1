/*
 * Declares the state of a material search form: filter text, a workspace reference, the material
 * table and class list, a price file database, an info-price material, and the chosen class id. It
 * also holds the form's panel, button, tree, splitter, text box and timer controls. MaterialClass
 * carries a code and an id for one material category.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BrightIdeasSoftware;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.QdViewShare.其它材料价格引用;

namespace RaldaZa.QD2013.Consumption.Forms
{
    public class MaterialAllSearchFrm : Form
    {
        private string _filterText;
        private IDocumentWorkspace _workspace;
        private DataTable _materialTable;
        private readonly List<MaterialClass> _materialClasses;
        private JgFileDb _jgFileDb;
        private XXJMaterial _xxjMaterial;
        /// <summary>
        /// This is a public field, so callers read and replace the list directly, with no change
        /// notification.
        /// </summary>
        public List<IMaterialData> List;
        private int _selectedClassId;
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Button button1;
        private Button button2;
        private Panel panel3;
        private Panel panel4;
        private cxTreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private Splitter splitter1;
        private Panel panel5;
        private TreeView treeView1;
        private Panel panel6;
        private TextBox textBox1;
        private Panel panel7;
        /// <summary>
        /// Fully qualified so that it names the Windows Forms timer, which raises Tick on the UI
        /// thread.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private TreeListColumn treeListColumn10;

        /// <summary>
        /// An auto-property with its own storage, separate from the _workspace field; setting one
        /// does not set the other.
        /// </summary>
        public IDocumentWorkspace DocumentWorkspace { get; set; }
    }

    public class MaterialClass
    {
        private string _name;
        private string _parentCode;
        private int _level;
        private int _parentId;

        public string Code { get; set; }

        public int ID { get; set; }
    }
}
