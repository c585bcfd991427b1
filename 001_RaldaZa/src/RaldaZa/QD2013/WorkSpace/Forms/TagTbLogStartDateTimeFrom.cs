/*
 * Modal dialog that asks the user to pick one value from a supplied list of strings.
 * GetTbLogStartDate fills a pick-only combo box, preselects the first entry, shows the dialog,
 * then returns the chosen text on OK or null otherwise.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class TagTbLogStartDateTimeFrom : Form
    {
        private IContainer components = null;
        private Label label1;
        private ComboBox cbTbLogStartDateTime;
        private Button btnOk;
        private Button btnCancel;
        private Label label2;

        public TagTbLogStartDateTimeFrom()
        {
            InitializeComponent();
        }

        public static string GetTbLogStartDate(IEnumerable<string> dates)
        {
            using (var form = new TagTbLogStartDateTimeFrom())
            {
                // A null sequence is handled like an empty one, and the dialog still opens.
                if (dates != null)
                {
                    foreach (var date in dates)
                    {
                        form.cbTbLogStartDateTime.Items.Add(date);
                    }
                }
                // Preselect only when items exist, since index 0 is out of range on an empty list.
                if (form.cbTbLogStartDateTime.Items.Count > 0)
                {
                    form.cbTbLogStartDateTime.SelectedIndex = 0;
                }
                // OK comes from btnOk or Enter (AcceptButton); Esc, Cancel or closing the window
                // returns null.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                return form.cbTbLogStartDateTime.Text;
            }
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.cbTbLogStartDateTime = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "开始时间：";
            // 
            // cbTbLogStartDateTime
            // 
            this.cbTbLogStartDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTbLogStartDateTime.FormattingEnabled = true;
            this.cbTbLogStartDateTime.Location = new System.Drawing.Point(83, 12);
            this.cbTbLogStartDateTime.Name = "cbTbLogStartDateTime";
            this.cbTbLogStartDateTime.Size = new System.Drawing.Size(190, 20);
            this.cbTbLogStartDateTime.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "请选择投标日志的开始时间";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(117, 68);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(198, 68);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // TagTbLogStartDateTimeFrom
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(285, 103);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbTbLogStartDateTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TagTbLogStartDateTimeFrom";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择开始时间";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
