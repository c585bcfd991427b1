using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    // The designer half of MessageBoxForm: no file held it. The layout and the button and link
    // texts are chosen here; the message texts are set by the constructors.
    public partial class MessageBoxForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbJE;
        private Label lbHint;
        private LinkLabel lklbOpen;
        private Button btnOK;
        private Button btnIgnore;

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
            this.lbJE = new Label();
            this.lbHint = new Label();
            this.lklbOpen = new LinkLabel();
            this.btnOK = new Button();
            this.btnIgnore = new Button();
            this.SuspendLayout();
            // 
            // lbJE
            // 
            this.lbJE.AutoSize = true;
            this.lbJE.Location = new Point(12, 12);
            this.lbJE.Name = "lbJE";
            this.lbJE.TabIndex = 0;
            // 
            // lbHint
            // 
            this.lbHint.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbHint.Location = new Point(16, 36);
            this.lbHint.Name = "lbHint";
            this.lbHint.Size = new Size(400, 120);
            this.lbHint.TabIndex = 1;
            // 
            // lklbOpen
            // 
            this.lklbOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lklbOpen.AutoSize = true;
            this.lklbOpen.Location = new Point(12, 176);
            this.lklbOpen.Name = "lklbOpen";
            this.lklbOpen.TabIndex = 2;
            this.lklbOpen.TabStop = true;
            this.lklbOpen.Text = "打开";
            this.lklbOpen.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lklbOpen_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(260, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnIgnore
            // 
            this.btnIgnore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnIgnore.Location = new Point(345, 170);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new Size(75, 25);
            this.btnIgnore.TabIndex = 4;
            this.btnIgnore.Text = "忽略";
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // MessageBoxForm
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(432, 207);
            this.Controls.Add(this.lbJE);
            this.Controls.Add(this.lbHint);
            this.Controls.Add(this.lklbOpen);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnIgnore);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "提示";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
