using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// A short notice that closes by itself: a small window without a frame, at FormFixedLocation when that is
    /// set, else at the screen's lower right.
    /// </summary>
    public static class MTipShow
    {
        public static Point? FormFixedLocation { get; set; }

        /// <summary>The last notice shown.</summary>
        public static string LastMessage { get; private set; }

        public static void Show(string msg)
        {
            Show(msg, 2000);
        }

        public static void Show(string msg, int milliseconds)
        {
            LastMessage = msg;
            Form tip = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, Size = new Size(200, 40), BackColor = Color.LightYellow };
            tip.Controls.Add(new Label { Text = msg, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            tip.Location = FormFixedLocation ?? new Point(screen.Right - tip.Width - 10, screen.Bottom - tip.Height - 10);
            Timer timer = new Timer { Interval = milliseconds };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Close(); };
            tip.FormClosed += (s, e) => tip.Dispose();
            tip.Show();
            timer.Start();
        }
    }
}
