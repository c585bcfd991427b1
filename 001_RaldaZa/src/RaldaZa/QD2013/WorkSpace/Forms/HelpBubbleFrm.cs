/*
 * Builds a borderless, always-on-top form with rounded corners that is kept out of the taskbar and
 * disposes itself five seconds after it is constructed. The constructor starts a timer, and its
 * tick handler tears down both the timer and the form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class HelpBubbleFrm : Form
    {
        public HelpBubbleFrm(string text, Size size)
        {
            Timer hideTimer;

            hideTimer = new Timer();
            hideTimer.Interval = 5000;//5秒后消失
            hideTimer.Tick += new EventHandler(HideTimer_Tick);
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.None;
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.Region = CreateRoundRegion(size, 15);
            this.Size = size;
            this.Location = new Point(100, 100);
            this.Text = text;
            // The countdown begins at construction rather than when the form is shown, so any
            // delay before showing shortens the visible time.
            hideTimer.Start();
        }
        /// <summary>
        /// The left corners use radius-sized arcs, while the right corners use fixed 40x40 arcs;
        /// for a 200x100 size, the top-right arc box is (160,0,40,40).
        /// </summary>
        private static Region CreateRoundRegion(Size size, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddArc(0, 0, radius, radius, 180, 90);
            path.AddLine(radius, 0, size.Width - 40, 0);
            path.AddArc(size.Width - 40, 0, 40, 40, 270, 90);
            path.AddLine(size.Width, 20, size.Width, size.Height - 20);
            path.AddArc(size.Width - 40, size.Height - 40, 40, 40, 0, 90);
            path.AddLine(size.Width - 40, size.Height, radius, size.Height);
            path.AddArc(0, size.Height - radius, radius, radius, 90, 90);
            path.AddLine(0, size.Height - radius, 0, radius);
            path.CloseFigure();
            return new Region(path);
        }
        /// <summary>
        /// The timer is stopped before disposal so it cannot tick again, and then the form disposes
        /// itself.
        /// </summary>
        private void HideTimer_Tick(object s, EventArgs e)
        {
            ((Timer)s).Stop();
            ((Timer)s).Dispose();
            Dispose();
        }
    }
}
