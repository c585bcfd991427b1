using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 选择清单保存格式: asked when a project is created (NewDocumentAction) and no default format is
    /// stored (QdContext.IsDefaultProjectSaveType). OK leaves the choice in _IsDefaultProjectSaveType.
    /// </summary>
    public class ListTypeForm : Form
    {
        /// <summary>
        /// True for the default save format, false for the other; null until OK is pressed.
        /// </summary>
        public bool? _IsDefaultProjectSaveType;

        private readonly RadioButton rbDefault;
        private readonly RadioButton rbOther;

        public ListTypeForm()
        {
            this.Text = "选择清单保存格式";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new System.Drawing.Size(260, 120);
            this.rbDefault = new RadioButton { Text = "默认格式", Left = 20, Top = 15, Width = 220, Checked = true };
            this.rbOther = new RadioButton { Text = "其他格式", Left = 20, Top = 45, Width = 220 };
            var btnOk = new Button { Text = "确定", Left = 90, Top = 80, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "取消", Left = 170, Top = 80, DialogResult = DialogResult.Cancel };
            btnOk.Click += this.btnOk_Click;
            this.Controls.AddRange(new Control[] { this.rbDefault, this.rbOther, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this._IsDefaultProjectSaveType = this.rbDefault.Checked;
        }
    }
}
