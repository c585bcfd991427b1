/*
 * A non-modal wait window shown while a long step runs on the calling thread. BeginWaiting closes
 * any earlier window, builds a fixed-size borderless-menu dialog with one label, shows it and
 * forces a paint. EndWaiting closes it. The one shared field is the open window, so IsWaiting and
 * both methods depend on it being set only after a successful show and cleared before closing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// A small wait window shown over its owner while a long step runs: BeginWaiting shows it with
    /// its caption and description, EndWaiting closes it.
    /// </summary>
    public class AutoWaiter
    {
        /// <summary>
        /// The window that is open now, or null when none is; only one is kept.
        /// </summary>
        private Form _waitForm;

        public bool IsWaiting
        {
            get { return this._waitForm != null; }
        }

        public void BeginWaiting(Form owner, string caption, string descr, Image image)
        {
            // Closing first keeps a second BeginWaiting from leaving the earlier window open and
            // unreachable.
            this.EndWaiting();
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.ControlBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            form.Size = new Size(360, 110);
            form.Text = string.IsNullOrEmpty(caption) ? "请稍候" : caption;
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = descr;
            label.Image = image;
            label.ImageAlign = ContentAlignment.MiddleLeft;
            form.Controls.Add(label);
            if (owner != null)
            {
                form.Owner = owner;
            }
            // Refresh paints the label at once, since the long step that follows will keep the
            // message loop from painting it.
            form.Show();
            form.Refresh();
            this._waitForm = form;
        }

        public void EndWaiting()
        {
            if (this._waitForm != null)
            {
                Form form = this._waitForm;
                // Clearing the field before closing makes IsWaiting false straight away and turns
                // a repeated EndWaiting into a no-op.
                this._waitForm = null;
                // Close must run on the thread that owns the form, so a call from another thread
                // is passed there with Invoke.
                if (form.InvokeRequired)
                {
                    form.Invoke(new MethodInvoker(form.Close));
                }
                else
                {
                    form.Close();
                }
            }
        }
    }
}
