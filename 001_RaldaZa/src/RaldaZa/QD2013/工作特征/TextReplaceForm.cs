/*
 * Builds the batch-replace dialog in code: two text boxes for the find and replacement text and
 * one check box that picks the match mode. Callers read txtFind, txtReplace and Rt after the
 * dialog closes. OK and Cancel end the dialog through the buttons' DialogResult values, so no
 * click handlers are needed.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 替换方式
    /// </summary>
    public enum ReplaceType
    {
        /// <summary>替换文字中出现的查找内容</summary>
        部分匹配,

        /// <summary>只替换与查找内容完全相同的文字</summary>
        全字匹配,
    }

    /// <summary>
    /// 批量替换对话框：查找内容、替换为、替换方式
    /// </summary>
    public class TextReplaceForm : Form
    {
        /// <summary>
        /// Public so callers read the entered text straight from the boxes; no property wraps them.
        /// </summary>
        public readonly TextBox txtFind = new TextBox();
        public readonly TextBox txtReplace = new TextBox();
        /// <summary>
        /// Private; its state reaches callers only through Rt.
        /// </summary>
        private readonly CheckBox chkWholeText = new CheckBox();

        public TextReplaceForm()
        {
            this.Text = "批量替换";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new System.Drawing.Size(320, 130);

            this.Controls.Add(new Label { Text = "查找内容", Left = 10, Top = 14, Width = 70 });
            this.txtFind.SetBounds(85, 10, 220, 21);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(new Label { Text = "替换为", Left = 10, Top = 44, Width = 70 });
            this.txtReplace.SetBounds(85, 40, 220, 21);
            this.Controls.Add(this.txtReplace);
            this.chkWholeText.Text = "全字匹配";
            this.chkWholeText.SetBounds(85, 68, 120, 21);
            this.Controls.Add(this.chkWholeText);

            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Left = 150, Top = 96, Width = 75 };
            var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Left = 230, Top = 96, Width = 75 };
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            // With these bindings, Enter confirms and Esc cancels.
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        /// <summary>
        /// 选定的替换方式
        /// </summary>
        public ReplaceType Rt
        {
            // Example: a checked box gives 全字匹配; an unchecked box, which is the starting state,
            // gives 部分匹配.
            get { return this.chkWholeText.Checked ? ReplaceType.全字匹配 : ReplaceType.部分匹配; }
        }
    }
}
