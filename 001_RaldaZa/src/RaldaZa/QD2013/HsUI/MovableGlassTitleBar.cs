using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// The title bar of a conversion dialog without a frame: it shows the dialog's text and moves the dialog while the
    /// left button is held on it; Activate brings the dialog to the front, Closing lets the mouse go.
    /// </summary>
    public class MovableGlassTitleBar : Control
    {
        private Point _grip;
        private bool _moving;

        public MovableGlassTitleBar()
        {
            this.Dock = DockStyle.Fill;
        }

        public void Activate()
        {
            Form form = this.FindForm();
            if (form != null)
                form.Activate();
        }

        public void Closing()
        {
            _moving = false;
            this.Capture = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _moving = true;
                _grip = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Form form = this.FindForm();
            if (_moving && form != null)
                form.Location = new Point(form.Left + e.X - _grip.X, form.Top + e.Y - _grip.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _moving = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Form form = this.FindForm();
            if (form != null)
                TextRenderer.DrawText(e.Graphics, form.Text, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.VerticalCenter);
        }
    }
}
