/*
 * Holds the state of the valuation basis view, a document expansion view: the list of projects,
 * the project id of the file picked in the tree, the list category codes it accepts, and a zoom
 * scale kept per tree node. Beside these are the designer-made controls: two tree lists
 * (tlAdjustFile and tvCatalogsInfo), toolbars with buttons, a split button and a drop-down of menu
 * items, and a group box with a city combo box, labels, a text box and a check box. Panels hold
 * these parts, and a splitter divides two of them. The two tree lists, the image list and the city
 * combo box are public, so code outside the class can reach them directly.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.Document;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Math;
using RaldaZa.QD2013.Math.Razor;
using RaldaZa.QD2013.WorkSpace;
using RaldaZa.Framework.Core.Utility;
 using RaldaZa.QD2013.QDBusiness.Enum;
 using RaldaZa.QD2013.Common;
 using RaldaZa.QD2013.BusinnessHelper;
 using RaldaZa.QD2013.Cx.ServiceFactory;
 using RaldaZa.QD2013.Cx.ServiceFactory.Models.Request;

namespace RaldaZa.QD2013.ValuationBasis
{
    /// <summary>
    /// 估价要点
    /// </summary>
    public class ValuationBasisForm : BaseDocumentExpansionView
    {
        /// <summary>工程列表信息
        /// </summary>
        private List<AdjustmentBase> wjxmList;
        /// <summary>当前选择的树节点文件所在工程ID
        /// </summary>
        private int currentWJtzXmid;
        /// <summary>支持的清单分类代码
        /// </summary>
        private List<string> ListQDType;
        /// <summary>调价文件节点缩放的比例</summary>
        private readonly Dictionary<TreeListNode, float> dictNodeZoomedScale;

        /// <summary>
        /// Container of the designer components; disposing it disposes every component added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        /// <summary>
        /// Public tree list; its columns, bands and cell editors are the TreeListColumn,
        /// TreeListBand and repository item fields declared here.
        /// </summary>
        public cxTreeList tlAdjustFile;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private Panel panel2;
        private Panel panel3;
        private cxSplitter cxSplitter1;
        /// <summary>
        /// Asks the user for a path to save to; it shows nothing until its ShowDialog is called,
        /// and its result tells whether a path was chosen.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        /// <summary>
        /// Public image list, so images can be read or added from outside the class.
        /// </summary>
        public ImageList imgList1;
        private Panel panel4;
        private Label label1;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Second public tree list; like tlAdjustFile, outside code can read and change it
        /// directly.
        /// </summary>
        public cxTreeList tvCatalogsInfo;
        private ToolStrip toolStrip2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit3;
        /// <summary>
        /// Split button: a click on its button part and a pick from its drop-down list are separate
        /// events.
        /// </summary>
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private TreeListColumn treeListColumn7;
        private Panel panel5;
        private Label label2;
        private Panel panel6;
        private Panel panel7;
        private ToolStripSeparator toolStripSeparator2;
        private GroupBox groupBox1;
        private Label label3;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Public combo box; outside code can set or read the selected city.
        /// </summary>
        public ComboBox cbxCity;
        private Label label6;
        private Label label7;
        private TextBox textBox1;
        private Label label8;
        private CheckBox checkBox1;
        /// <summary>
        /// Bands group tree list columns under shared headers; seven of them are declared here.
        /// </summary>
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private ToolStripButton toolStripButton5;
        /// <summary>
        /// Drop-down button: unlike the split button, a click only opens its list and has no action
        /// of its own.
        /// </summary>
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
    }
}
