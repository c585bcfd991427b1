/*
 * Form for one adjustment element, held in source and null at first. It has six labelled text
 * edits, a button on a panel, and a public tree list with six columns.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using RaldaZa.QD2013.QDBusiness.自动调价;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.Framework.Core.Utility;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class AdjustObjectInfoForm : Form
    {
        /// <summary>
        /// Null until it is set, so code that reads it must allow for null.
        /// </summary>
        AdjustElement source = null;

        /// <summary>
        /// Designer container; disposing it disposes the components added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelControl panelControl1;
        private Button button1;
        private TextEdit textEdit1;
        private Label label1;
        private TextEdit textEdit2;
        private Label label2;
        private TextEdit textEdit3;
        private Label label3;
        private TextEdit textEdit4;
        private Label label4;
        private TextEdit textEdit5;
        private Label label5;
        private TextEdit textEdit6;
        private Label label6;
        /// <summary>
        /// Public, so outside code can fill or read the tree list directly.
        /// </summary>
        public cxTreeList treeListHzclXgde;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
    }
}
