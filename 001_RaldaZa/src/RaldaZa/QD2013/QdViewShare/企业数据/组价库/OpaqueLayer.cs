using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.企业数据.组价库
{
    /// <summary>
    /// A grey, half-transparent layer laid over a control while an edit window is open over it.
    /// It is a child form (not top level) that fills the control; when a loading callback is given
    /// it says that it is loading and calls the callback once shown.
    /// </summary>
    public class OpaqueLayer : Form
    {
        private readonly Action _loading;

        public OpaqueLayer(Control owner, int alpha, Action loading)
        {
            this._loading = loading;
            this.TopLevel = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            int a = Math.Max(0, Math.Min(255, alpha));
            this.BackColor = Color.FromArgb(255 - a / 2, 255 - a / 2, 255 - a / 2);
            this.Bounds = new Rectangle(Point.Empty, owner.ClientSize);
            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            if (loading != null)
            {
                Label label = new Label();
                label.Text = "正在载入...";
                label.AutoSize = false;
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Dock = DockStyle.Fill;
                this.Controls.Add(label);
            }
            this.Visible = true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this._loading != null)
            {
                this._loading();
            }
        }
    }
}
