/*
 * A fixed-size dialog with a number box and OK and Cancel buttons, all built in code. Enter and
 * Esc trigger the buttons because they are set as AcceptButton and CancelButton. Each button's
 * DialogResult closes the modal dialog. OK first stores the whole-number count as the dtsl
 * attribute of the last unit entry.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// 单体数量: the number of the project's units; on OK it is written (dtsl) to the project's last
    /// unit entry (Document.Xmbzxsdws_new), when there is one.
    /// </summary>
    public class Num_F710A : Form
    {
        private NumericUpDown numCount;
        private Button btnOK;
        private Button btnCancel;

        public IDocumentWorkspace Workspace { get; set; }

        public Num_F710A()
        {
            // Minimum keeps its default of 0 and DecimalPlaces its default of 0, so the value is a
            // whole number from 0 to 100000.
            this.numCount = new NumericUpDown { Name = "numCount", Maximum = 100000, Left = 80, Top = 12, Width = 100 };
            this.btnOK = new Button { Name = "btnOK", Text = "确定", Left = 30, Top = 48, DialogResult = DialogResult.OK };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", Left = 115, Top = 48, DialogResult = DialogResult.Cancel };
            this.Controls.Add(new Label { Text = "单体数量", Left = 12, Top = 15, Width = 65 });
            this.Controls.Add(this.numCount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new System.Drawing.Size(210, 85);
            this.Text = "单体数量";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A null Workspace, or a null or empty unit array, means nothing is written.
            // Workspace.Document itself must not be null.
            var units = Workspace == null ? null : Workspace.Document.Xmbzxsdws_new;
            if (units != null && units.Length > 0)
            {
                // SetAttributeValue replaces an existing dtsl or adds a new one. The int cast
                // loses nothing, because the value has no decimals.
                units.Last().XElement.SetAttributeValue("dtsl", (int)numCount.Value);
            }
        }
    }
}
