/*
 * Declares the quota merge dialog. Its fields hold a single static instance, the selector and
 * workspace it works on, the last chosen list type and a map of merged catalog ids. Its controls
 * are two tree lists, with six and five columns, each with a button-edit cell editor. Beside them
 * are two toolbars of two buttons each, four check boxes and a unit selector.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.右键菜单窗体 {
    /// <summary>
    /// 定额合并窗体
    /// </summary>
    public partial class 定额合并窗体 : Form {
        /// <summary>
        /// Single open instance of the merge dialog.
        /// </summary>
        static 定额合并窗体 instance;

        /// <summary>
        /// Selector and workspace are plain fields with no initializer, so they stay null until
        /// something assigns them.
        /// </summary>
        XmSelector xmsel;
        IDocumentWorkspace workspace;
        /// <summary>
        /// Keeps the list type the user picked, so it is the same the next time the dialog is used.
        /// </summary>
        XmListType xmlisttype;//存储记录用户选择的清单类型
        /// <summary>
        /// Maps a catalog id to the quota items merged under it; null until the first merge.
        /// </summary>
        Dictionary<int, List<QuotaItems.QuotaItem>> ckClone = null;//存储合并目录id列表

        /// <summary>
        /// Holds the components that are not controls; the field stays null until something assigns
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private GroupBox groupBox1;
        /// <summary>
        /// These are four independent check boxes, not a radio group, so more than one may be
        /// ticked at once.
        /// </summary>
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private GroupBox groupBox2;
        private XmSelectionControl xmSelectionControl1;
        private Panel panel2;
        private GroupBox groupBox3;
        private Panel panel3;
        private GroupBox groupBox4;
        private Panel panel4;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton4;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Each cxTreeList is paired with its own RepositoryItemButtonEdit, so changing the cell
        /// editor on one list leaves the other alone.
        /// </summary>
        private RaldaZa.UIControl.cxTreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RaldaZa.UIControl.cxTreeList treeList2;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private Button button1;
        private Button button2;
    }
}
