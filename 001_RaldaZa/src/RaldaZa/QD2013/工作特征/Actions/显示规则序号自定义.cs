/*
 * Declares a form that keeps a file name for rule sequence numbers together with its controls:
 * nine tree list columns, a check-box cell editor, two buttons, a group box, a text box, a list
 * box and a label.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征.Actions {
    /// <summary>
    /// 显示规则序号功能主体窗体
    /// </summary>
    public class 显示规则序号自定义 : System.Windows.Forms.Form {
        /// <summary>
        /// Name of the file the rule sequence numbers are loaded from and saved to.
        /// </summary>
        string fname;
        private System.ComponentModel.IContainer components;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private Button button1;
        private Button button2;
        /// <summary>
        /// A DevExpress repository editor draws check boxes only in the columns whose ColumnEdit
        /// points to it.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GroupBox groupBox1;
        private TextBox textBox1;
        private ListBox listBox1;
        private Label label1;
    }
}
