using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.取费设置;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;


namespace RaldaZa.QD2013.FeeConfig
{
    /// <summary>
    /// Fee table setup form. It derives from BaseFeeConfigForm and replaces the base table, point
    /// and tree-list properties with get-only overrides.
    /// </summary>
    public class FeeConfigForm : BaseFeeConfigForm
    {
        /// <summary>
        /// Get-only auto-property with no initializer, so it stays null unless a constructor
        /// assigns it.
        /// </summary>
        public override RaldaZa.QD2013.Model.FyTable FeeTable
        { get; }
        /// <summary>
        /// Same rule as FeeTable: get-only, so only a constructor can set it.
        /// </summary>
        public override RaldaZa.QD2013.Model.FlTable FlTable
        { get; }
        /// <summary>
        /// This override hides the base getter. Callers that go through a BaseFeeConfigForm
        /// reference read this value, not the base one.
        /// </summary>
        public override RaldaZa.UIControl.cxTreeList OperatingTreeListForZhdj
        { get; }
        /// <summary>
        /// The property is a Point, not a form, despite its name.
        /// </summary>
        public override System.Drawing.Point ShowManangerForm
        { get; }

        /// <summary>
        /// Designer-style container for components; it stays null until something creates it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Label label1;
        private Label label2;
        private TreeListColumn column1;
        private TreeListColumn column2;
        private TreeListColumn column3;
        private Panel panel6;
        private TreeListColumn column4;
        private TreeListColumn column5;
        private TreeListColumn column6;
        private TreeListColumn column7;
        private Panel panel7;
        private ComboBox comboBox1;
        private Label label3;
        private TreeListColumn column8;
        private TreeListColumn column9;
        private TreeListColumn column10;
        private TreeListColumn column11;
        private TreeListColumn column12;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private Panel panel8;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        /// <summary>
        /// The three fee tree lists are public, so other classes can reach them directly. Renaming
        /// or hiding them breaks those callers.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList treeListQGF;
        public RaldaZa.UIControl.cxTreeList treeListTYQF;
        public RaldaZa.UIControl.cxTreeList treeListFYTJ;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton9;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripButton toolStripButton10;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private ToolStrip toolStrip3;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton15;
        private ToolStripButton toolStripButton16;
        private Button button1;
        /// <summary>
        /// Public label, reachable from outside the form in the same way as the tree lists.
        /// </summary>
        public System.Windows.Forms.Label lblExtProps;
        private TreeListBand band1;
        private TreeListBand band2;
        private TreeListBand band3;
        private TreeListBand band4;
        private TreeListBand band5;
        private TreeListBand band6;
        private TreeListBand band7;
        private TreeListBand band8;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem4;
        /// <summary>
        /// Two cxSplitter instances separate the panels. Their order in Controls decides which
        /// panel docks first.
        /// </summary>
        private cxSplitter splitter1;
        private cxSplitter splitter2;
        private ToolStripSeparator toolStripSeparator7;
        private TreeListBand band9;
        private TreeListBand band10;
        private TreeListBand band11;
        private TreeListBand band12;
    }
}
