/*
 * Declares the control fields of the batch composite-price form. They are layout panels, a project
 * selection control, a list box, labels, a tool strip with buttons and separators, and three
 * buttons. It also declares two tree lists, each followed by its own group of columns. None of
 * these is created here, so each field stays null until something assigns it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体 {
    partial class 批量更新综合价组成窗体 {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;

        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private XmSelectionControl xmSelectionControl1;
        private ListBox listBoxGclcl;
        private Panel panel4;
        private Label label2;
        private Label label1;
        private Panel panel5;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator1;
        private RaldaZa.UIControl.cxTreeList treeList2;
        private TreeListColumn treeListColumnBtNew;
        private TreeListColumn treeListColumnBtyCode;
        private TreeListColumn treeListColumnBtOldInfo;
        private TreeListColumn treeListColumnBtElement;
        /// <summary>
        /// The six columns in the region below are declared next to this composition grid.
        /// </summary>
        private RaldaZa.UIControl.cxTreeList treeList1;

        #region 组成元素列表列
        private TreeListColumn treeListColumnXh;
        private TreeListColumn treeListColumnBh;
        private TreeListColumn treeListColumnName;
        private TreeListColumn treeListColumnGljf;
        private TreeListColumn treeListColumnCount;
        private TreeListColumn treeListColumnValue;
        #endregion

        private Button button3;
        private Button button4;
        private Button button5;
        private ToolStripButton toolStripSeparator4;
        private ToolStripButton toolStripSeparator5;

        /// <summary>
        /// This is a separate field from treeListColumnBtElement above, because C# names are
        /// case-sensitive.
        /// </summary>
        private TreeListColumn treeListColumnBtelement;
    }
}
