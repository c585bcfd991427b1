// Stand-in for Feng.Windows.Utils' CloseMsgBox (an outside WinForms helper library that no registry serves): a
// message window that closes itself, with its DialogResult, once its TimeOut has passed after it is shown.
// Called members only (Text, TimeOut, DialogResult, Shown, Show from Form).
using System;
using System.Windows.Forms;

namespace Feng.Windows.Utils
{
    public class CloseMsgBox : Form
    {
        private readonly Timer _timer = new Timer();

        public CloseMsgBox()
        {
            Width = 420;
            Height = 160;
            StartPosition = FormStartPosition.CenterScreen;
            _timer.Tick += (sender, e) =>
            {
                _timer.Stop();
                Close();
            };
            Shown += (sender, e) =>
            {
                _timer.Interval = Math.Max(1, (int)TimeOut.TotalMilliseconds);
                _timer.Start();
            };
        }

        /// <summary>How long the window stays after it is shown.</summary>
        public TimeSpan TimeOut { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
