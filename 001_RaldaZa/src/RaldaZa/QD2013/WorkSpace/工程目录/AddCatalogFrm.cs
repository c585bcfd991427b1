/*
 * Fields of a view built on BaseExpansionView for adding or editing catalogue entries. It holds a
 * DevExpress tree list with three columns, five combo boxes, labels, panels, a flow layout panel
 * and a check box. Its state is the GcCatalog being worked on, an edit flag, a list of
 * CatalogModel items and a string-keyed map of check flags. CheckNodeLst and categoryComboBox are
 * public, so code outside the view can read the collected tree nodes and the category choice
 * directly.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    public class AddCatalogFrm : BaseExpansionView
    {
        public List<TreeListNode> CheckNodeLst;
        private GcCatalog _catalog;
        private IDocumentWorkspace _app;
        private bool _isEdit;
        private List<CatalogModel> _catalogModels;
        /// <summary>
        /// Maps string keys to a checked flag; the key format is not fixed by these declarations.
        /// </summary>
        private Dictionary<string, bool> _checkStates;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button btnOk;
        private Button btnCancel;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private cxTreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private ComboBox comboBox3;
        private Label label4;
        private Panel panel1;
        private Panel panel2;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel3;
        private Panel panel4;
        private TreeListColumn treeListColumn3;
        private ComboBox comboBox4;
        public ComboBox categoryComboBox;
        private Label label5;
        private Label label6;
        private Panel panel5;
        private CheckBox checkBox1;
    }
}
