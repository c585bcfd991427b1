using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    // The designer half of CatalogBmFrm: no file held it. The layout, the texts and the wiring
    // (Load reads the mode, FormClosing writes it back) are chosen here from the handlers' names.
    public partial class CatalogBmFrm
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
            this.groupBox1 = new GroupBox();
            this.radioHandwork = new RadioButton();
            this.radioFsMix = new RadioButton();
            this.radioFsPure = new RadioButton();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioHandwork);
            this.groupBox1.Controls.Add(this.radioFsMix);
            this.groupBox1.Controls.Add(this.radioFsPure);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(260, 110);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "目录编码方式";
            // 
            // radioHandwork
            // 
            this.radioHandwork.AutoSize = true;
            this.radioHandwork.Location = new Point(16, 24);
            this.radioHandwork.Name = "radioHandwork";
            this.radioHandwork.TabIndex = 0;
            this.radioHandwork.Text = "手工编码";
            // 
            // radioFsMix
            // 
            this.radioFsMix.AutoSize = true;
            this.radioFsMix.Location = new Point(16, 50);
            this.radioFsMix.Name = "radioFsMix";
            this.radioFsMix.TabIndex = 1;
            this.radioFsMix.Text = "自动编码（混合）";
            // 
            // radioFsPure
            // 
            this.radioFsPure.AutoSize = true;
            this.radioFsPure.Location = new Point(16, 76);
            this.radioFsPure.Name = "radioFsPure";
            this.radioFsPure.TabIndex = 2;
            this.radioFsPure.Text = "自动编码（纯数字）";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(116, 132);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // CatalogBmFrm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 169);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CatalogBmFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "目录编码";
            this.Load += new System.EventHandler(this.CatalogBmFrm_Load);
            this.FormClosing += new FormClosingEventHandler(this.Gbdm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
