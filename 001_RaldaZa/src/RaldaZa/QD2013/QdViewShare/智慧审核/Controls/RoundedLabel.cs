/*
 * Label subclass that adds a CornerRadius (default 0) and a BackColorHover (default RGB 52, 117,
 * 199) as plain stored properties. Painting is left entirely to the base Label, so neither value
 * changes what is drawn here.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.智慧审核.Controls
{
    /// <summary>
    /// 带圆角的Lable控件。
    /// </summary>
    public class RoundedLabel : System.Windows.Forms.Label
    {
        private int _cornerRadius = 0;
        private System.Drawing.Color _backColorHover = System.Drawing.Color.FromArgb(52, 117, 199);

        public int CornerRadius
        {
            get { return _cornerRadius; }
            set { _cornerRadius = value; }
        }

        public Color BackColorHover
        {
            get { return _backColorHover; }
            set { _backColorHover = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
