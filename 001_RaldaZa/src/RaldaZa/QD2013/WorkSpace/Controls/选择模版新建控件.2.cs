/*
 * Declares a user control that pairs a six-column DevExpress TreeList with a panel of text boxes,
 * labels and three combo boxes in a group box, and exposes SelectedPrjPath, PrjName and PrjBh as
 * read-only strings.
 */
namespace RaldaZa.QD2013.WorkSpace.Controls
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Base;
    using RaldaZa.QD2013.TemplateCenter;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class 选择模版新建控件 : UserControl
    {
        private IContainer components;
        private TreeList treeList;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private Panel panel;
        /// <summary>
        /// Public, unlike txbBh, so outside code can read or set this text box directly rather than
        /// going through PrjName.
        /// </summary>
        public TextBox txbName;
        private Label label1;
        private TextBox txbBh;
        private Label label2;
        private Label label3;
        private Label label4;
        private GroupBox groupBox;
        private Label label5;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private ComboBox comboBox3;

        /// <summary>
        /// Get-only auto-properties can be assigned only in a constructor or initializer, so these
        /// three values cannot be reassigned after the control is built.
        /// </summary>
        public string SelectedPrjPath
        {
            get;
        }

        public string PrjName
        {
            get;
        }

        public string PrjBh
        {
            get;
        }
    }
}
