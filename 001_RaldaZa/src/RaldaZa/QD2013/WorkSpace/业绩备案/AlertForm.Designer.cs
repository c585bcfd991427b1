using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    // The designer half of AlertForm: no file held it. The layout and texts are chosen here from
    // the fields' comments (project name, specialty type, filing time, the sign-in hint) and the
    // handlers' names: both buttons close the window through AlertForm_Click, and the two radio
    // buttons (amount, quantity) clear each other.
    public partial class AlertForm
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.groupBox1 = new GroupBox();
            this.radioJE = new RadioButton();
            this.radioSL = new RadioButton();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "项目名称：";
            this.label2.Location = new Point(92, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(260, 18);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 36);
            this.label3.Name = "label3";
            this.label3.Text = "专业类型：";
            this.label4.Location = new Point(92, 36);
            this.label4.Name = "label4";
            this.label4.Size = new Size(260, 18);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 60);
            this.label5.Name = "label5";
            this.label5.Text = "备案时间：";
            this.label6.Location = new Point(92, 60);
            this.label6.Name = "label6";
            this.label6.Size = new Size(260, 18);
            this.label7.Location = new Point(12, 84);
            this.label7.Name = "label7";
            this.label7.Size = new Size(340, 36);
            this.groupBox1.Controls.Add(this.radioJE);
            this.groupBox1.Controls.Add(this.radioSL);
            this.groupBox1.Location = new Point(12, 124);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(340, 48);
            this.groupBox1.TabStop = false;
            this.radioJE.AutoSize = true;
            this.radioJE.Location = new Point(16, 20);
            this.radioJE.Name = "radioJE";
            this.radioJE.Text = "金额";
            this.radioJE.CheckedChanged += new System.EventHandler(this.radioJE_CheckedChanged);
            this.radioSL.AutoSize = true;
            this.radioSL.Location = new Point(120, 20);
            this.radioSL.Name = "radioSL";
            this.radioSL.Text = "数量";
            this.radioSL.CheckedChanged += new System.EventHandler(this.radioSL_CheckedChanged);
            this.btnOk.Location = new Point(196, 184);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.AlertForm_Click);
            this.btnCancel.Location = new Point(277, 184);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.AlertForm_Click);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(364, 221);
            this.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.label4, this.label5,
                this.label6, this.label7, this.groupBox1, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlertForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "提示";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
