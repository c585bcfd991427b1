/*
 * A small settings dialog whose check box starts from the shared YhBzSz.Instance setting for
 * generating keywords from the bills, and writes back to it on OK.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// 材料指引窗口's 设置: whether the keywords are made from the bills; OK keeps it (_isSave).
    /// </summary>
    public class JgScCLGLForm : Form
    {
        /// <summary>
        /// True only after OK was clicked; Cancel, Esc or closing the window leave it false.
        /// </summary>
        public bool _isSave;
        private readonly CheckBox ckbAutoKeyword;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public JgScCLGLForm(IDocumentWorkspace workspace)
        {
            this.Text = "材料指引设置";
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ckbAutoKeyword = new CheckBox { Name = "ckbAutoKeyword", Text = "按清单自动生成关键词", Location = new System.Drawing.Point(12, 12), AutoSize = true, Checked = YhBzSz.Instance.GuideAutoKeyword };
            this.btnOK = new Button { Name = "btnOK", Text = "确定", Location = new System.Drawing.Point(120, 60), DialogResult = DialogResult.OK };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new System.Drawing.Point(205, 60), DialogResult = DialogResult.Cancel };
            // The handler runs while the dialog is still open, so the shared setting has already
            // changed when ShowDialog returns OK. Cancel leaves YhBzSz.Instance untouched.
            this.btnOK.Click += (s, e) =>
            {
                YhBzSz.Instance.GuideAutoKeyword = this.ckbAutoKeyword.Checked;
                this._isSave = true;
            };
            this.Controls.Add(this.ckbAutoKeyword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
        }
    }
}
