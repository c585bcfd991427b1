/*
 * Small fixed-size dialog that asks for an operator (multiply or divide) and a content value. The
 * text box filters keystrokes through Tools.IsNumberChar, and OK is enabled only while the trimmed
 * text is non-empty. OK and Cancel each set DialogResult and close the dialog. After the dialog
 * returns OK, callers read OperatorSymbol and QuantityText. The text is never parsed here.
 */
using System;
using System.Windows.Forms;
using RaldaZa.Framework.UIBase;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public class 含量数量换算窗体 : Form
    {
        private readonly ComboBox cmbOperator;
        private readonly TextBox txtQuantity;
        private readonly Button btnOk, btnCancel;
        public 含量数量换算窗体()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            Text = "含量换算";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            Size = new System.Drawing.Size(240, 120);

            var lblOp = new Label { Text = "运 算 符 号", AutoSize = true, Location = new System.Drawing.Point(10, 18) };
            cmbOperator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(88, 14), Width = 120 };
            cmbOperator.Items.AddRange(new object[] { "乘 以", "除 以" });
            // Preselecting the first item, together with DropDownList, means OperatorSymbol always
            // holds one of the two listed strings.
            cmbOperator.SelectedIndex = 0;

            var lblQty = new Label { Text = "含    量", AutoSize = true, Location = new System.Drawing.Point(10, 48) };
            txtQuantity = new TextBox { Location = new System.Drawing.Point(88, 44), Width = 120 };
            txtQuantity.KeyPress += txtQuantity_KeyPress;
            txtQuantity.TextChanged += txtQuantity_TextChanged;

            // Starts disabled because the text box starts empty; txtQuantity_TextChanged enables
            // it later.
            btnOk = new Button { Text = "确 定", Enabled = false, Location = new System.Drawing.Point(48, 80) };
            btnOk.Click += btnOk_Click;
            btnCancel = new Button { Text = "取 消", Location = new System.Drawing.Point(118, 80) };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; Close(); };

            Controls.Add(lblOp);
            Controls.Add(cmbOperator);
            Controls.Add(lblQty);
            Controls.Add(txtQuantity);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
        }

        private void txtQuantity_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops any key that IsNumberChar rejects, so that character never
            // reaches the text box.
            if (!Tools.IsNumberChar(e))
                e.Handled = true;
        }

        private void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            // Trimming keeps OK disabled for whitespace-only input such as "  ".
            btnOk.Enabled = !string.IsNullOrEmpty(txtQuantity.Text.Trim());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        public string OperatorSymbol
        {
            // Returns the exact item string, including its inner space (for example "乘 以"), so
            // callers must compare against these same literals.
            get { return (string)cmbOperator.SelectedItem; }
        }

        public string QuantityText
        {
            // Trimmed but unparsed: " 2.5 " comes back as "2.5".
            get { return txtQuantity.Text.Trim(); }
        }
    }
}
