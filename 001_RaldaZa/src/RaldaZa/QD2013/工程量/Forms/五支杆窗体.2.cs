/*
 * Declares the form's state, a public list of IMemento entries and the document workspace. It also
 * declares its controls: two split containers, a list box, two check boxes, two labels, a text
 * box, two buttons, and a tree list with four columns and two check-box editors.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.XmProperty;
using RaldaZa.Framework.Core.Parsers;
using RaldaZa.QD2013.Excel.Main;

namespace RaldaZa.QD2013.工程量.Forms {
    /// <summary>
    /// 转五支杆工作窗体
    /// </summary>
    public class 五支杆窗体 : System.Windows.Forms.Form {
        /// <summary>
        /// Public and not readonly, so any caller can read, fill or replace it; it is null until
        /// assigned.
        /// </summary>
        public System.Collections.Generic.List<IMemento> mtlist;
        IDocumentWorkspace workspace;
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private ListBox listBox1;
        private SplitContainer splitContainer2;
        private CheckBox checkBox1;
        private Label label1;
        private Label label2;
        private TextBox textBox1;
        private Button button1;
        private Button button2;
        private RaldaZa.UIControl.cxTreeList treeList1;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private TreeListColumn treeListColumn4;
        private CheckBox checkBox2;
    }
}
