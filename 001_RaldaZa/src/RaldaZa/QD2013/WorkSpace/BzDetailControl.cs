/*
 * Declares a user control's working state: a standard file name, several path strings, a key-value
 * name list, a popup host and a public exchange flag. Its child controls include a text box, a
 * tree view, two public cxTreeList grids with DevExpress band, column and repository-editor
 * fields, two buttons, a check box and a context menu. BzFileName is the one property, and it
 * simply reads and writes bzFileName.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors.Repository;
using RaldaZa.UIControl;
using RaldaZa.QD2013.QDCommon.Interface;
using DevExpress.Utils;

namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// 费用标准编辑用户控件。
    /// </summary>
    public class BzDetailControl : UserControl
    {
        private string bzFileName;
        private string mydocpath;
        private string cjydatapath;
        private string tempDalrenorBzFilePath;
        private GcKeyValueList<GcKeyValue> allDalrenorFyNames;
        private IPopupHost dalrenorFyPopup;
        /// <summary>
        /// Starts false. Being a public field, other classes read and set it directly with no
        /// change notification.
        /// </summary>
        public bool IsAlreadyExchange = false;

        private IContainer components;
        private TextBox textBox1;
        private SplitContainer splitContainer1;
        private TreeView treeView1;
        private SplitContainer splitContainer2;
        /// <summary>
        /// Public, like tlXsList, so other classes can reach this grid directly rather than through
        /// a property.
        /// </summary>
        public cxTreeList bzTreeList;
        private TreeListBand treeListBand1;
        private TreeListColumn treeListColumn1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListColumn treeListColumn2;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private Label label1;
        private Button button1;
        private Button button2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        public cxTreeList tlXsList;
        private TreeListBand treeListBand4;
        private TreeListColumn treeListColumn3;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListColumn treeListColumn4;
        private TreeListBand treeListBand7;
        private TreeListColumn treeListColumn5;
        private RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private CheckBox checkBox1;

        public string BzFileName
        {
            get { return bzFileName; }
            // Stores any value, including null or empty, with no check.
            set { bzFileName = value; }
        }
    }
}
