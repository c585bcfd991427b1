using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    // The designer half of GcCalogTreeViewFrm: no file held it. The tree fills the window; the
    // size and title are chosen here.
    public partial class GcCalogTreeViewFrm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeView1 = new TreeView();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.Name = "treeView1";
            this.treeView1.TabIndex = 0;
            // 
            // GcCalogTreeViewFrm
            // 
            this.ClientSize = new Size(360, 480);
            this.Controls.Add(this.treeView1);
            this.Name = "GcCalogTreeViewFrm";
            this.Text = "选择工程分部";
            this.ResumeLayout(false);
        }
    }
}
