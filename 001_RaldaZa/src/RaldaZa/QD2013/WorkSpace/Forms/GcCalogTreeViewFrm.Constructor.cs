/*
 * Form holding a single tree view, created by InitializeComponent in its constructor.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 选择工程分部window
    /// </summary>
    public partial class GcCalogTreeViewFrm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The only content control of the form.
        /// </summary>
        private TreeView treeView1;

        public GcCalogTreeViewFrm()
        {
            InitializeComponent();
        }

    }
}
