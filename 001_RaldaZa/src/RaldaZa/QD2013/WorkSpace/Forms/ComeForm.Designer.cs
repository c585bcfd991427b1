using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    // The designer half of ComeForm: no file held it, nor any text or picture of it. The layout
    // (picture on the left, label on the right, a button that closes the window) is chosen here.
    public partial class ComeForm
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
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.button1 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(64, 64);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new Point(88, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(280, 64);
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(293, 88);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 25);
            this.button1.TabIndex = 0;
            this.button1.Text = "确定";
            // 
            // ComeForm
            // 
            this.AcceptButton = this.button1;
            this.ClientSize = new Size(380, 125);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComeForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
