using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RaldaZa.QD2013.CostSummary.Forms
{
    /// <summary>
    /// A notice (温馨提示) whose text is given with line marks (br) and tags, answered 确定 (OK) or 取消.
    /// </summary>
    public class FrmMsgLable2 : Form
    {
        private readonly Label lblMsg;
        private readonly Button btnOk;
        private readonly Button btnCancel;

        public FrmMsgLable2(string title)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 220);
            lblMsg = new Label { Name = "lblMsg", Dock = DockStyle.Fill, Padding = new Padding(8) };
            btnOk = new Button { Name = "btnOk", Text = "确定", DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(lblMsg);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The notice can be closed only by its buttons.
        /// </summary>
        public void SetHiddenColse()
        {
            ControlBox = false;
        }

        /// <summary>
        /// The text shown: line marks become new lines, other tags are dropped.
        /// </summary>
        public void SetMsg(string html)
        {
            string text = Regex.Replace(html, "<\\s*/?\\s*br\\s*/?\\s*>", "\n", RegexOptions.IgnoreCase);
            lblMsg.Text = Regex.Replace(text, "<[^>]+>", string.Empty);
        }

        /// <summary>
        /// The notice takes the larger size its long text needs.
        /// </summary>
        public void SetMaxSize()
        {
            ClientSize = new Size(640, 420);
        }
    }
}
