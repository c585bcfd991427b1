using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager.Forms
{
    /// <summary>
    /// The project manager's wait window: shows what is being done while the work runs, and
    /// closes once the work reports it is complete (_ChildThreadComplete). Cancelling cancels
    /// CancelTokenSource.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly Label lblMessage;
        private readonly Label lblInfo;
        private readonly Button btnCancel;
        private bool _childThreadComplete;

        public ProgressForm()
        {
            lblMessage = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleCenter, Name = "lblMessage" };
            lblInfo = new Label { AutoSize = false, Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleCenter, Name = "lblInfo" };
            btnCancel = new Button { Text = "取消", Name = "btnCancel", Location = new Point(130, 56) };
            btnCancel.Click += (s, e) =>
            {
                if (CancelTokenSource != null)
                    CancelTokenSource.Cancel();
            };
            Controls.Add(btnCancel);
            Controls.Add(lblInfo);
            Controls.Add(lblMessage);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 90);
            Text = "请稍候";
        }

        /// <summary>
        /// Cancelled by the window's 取消 button (none: the button does nothing).
        /// </summary>
        public CancellationTokenSource CancelTokenSource { get; set; }

        /// <summary>
        /// Set true by the work when it is done: the window closes.
        /// </summary>
        public bool _ChildThreadComplete
        {
            get { return _childThreadComplete; }
            set
            {
                _childThreadComplete = value;
                if (!value || IsDisposed)
                    return;
                if (InvokeRequired)
                    BeginInvoke(new Action(Hide));
                else
                    Hide();
            }
        }

        public void SetProgressMessage(string message)
        {
            lblMessage.Text = message;
            lblInfo.Text = string.Empty;
        }

        /// <summary>
        /// The progress under the message ("3/10").
        /// </summary>
        public void SetProgressMessageInfo(string info)
        {
            lblInfo.Text = info;
        }

        /// <summary>
        /// Shows the window while the caller goes on with the work (the work closes it through
        /// _ChildThreadComplete).
        /// </summary>
        public new void ShowDialog()
        {
            _childThreadComplete = false;
            Show();
            Update();
        }
    }
}
