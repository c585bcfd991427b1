/*
 * Shows a modeless, top-most WinForms box with a message while work runs. Start creates and shows
 * it, and Stop closes and disposes it; each returns at once when called out of turn, so repeated
 * calls do nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace QB.Main.Modules.Applications.Views.Dialogs
{
    /// <summary>
    /// 请稍候: a small top-most window with a message, shown from Start until Stop.
    /// </summary>
    public class PleaseWaitWindow
    {
        private readonly string _message;
        private readonly bool _canCancel;
        private Form _form;

        public PleaseWaitWindow(string message, bool canCancel)
        {
            _message = message;
            _canCancel = canCancel;
        }

        public void Start()
        {
            if (_form != null) return;
            _form = new Form
            {
                Text = "请稍候",
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = _canCancel,
                StartPosition = FormStartPosition.CenterScreen,
                TopMost = true,
                ShowInTaskbar = false,
                ClientSize = new Size(300, 60),
            };
            _form.Controls.Add(new Label { Text = _message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            _form.Show();
            // Refresh paints the label now instead of waiting for the message loop, which a busy
            // calling thread may not run.
            _form.Refresh();
        }

        public void Stop()
        {
            if (_form == null) return;
            _form.Close();
            _form.Dispose();
            _form = null;
        }
    }
}
