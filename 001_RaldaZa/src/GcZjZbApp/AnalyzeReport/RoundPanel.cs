/*
 * Defines a Panel subclass that only stores four styling values: corner radius, border width,
 * border color and inner padding. The constructor sets none of them, so the integers start at 0
 * and the color starts as Color.Empty. Each setter just assigns its backing field and does not
 * invalidate the control.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GcZjZbApp.AnalyzeReport
{
    public class RoundPanel : Panel
    {
        /// <summary>
        /// An int field defaults to 0, so the panel has no radius until Radius is set.
        /// </summary>
        private int _radius;
        private int _borderWidth;
        /// <summary>
        /// Stays Color.Empty until assigned, because the constructor does not initialise it.
        /// </summary>
        private Color _borderColor;
        private int _innerPadding;
        public RoundPanel()
        {
        }

        /// <summary>
        /// 圆角半径
        /// </summary>
        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                // Assigning only stores the value; no repaint is requested here, so a visible
                // change waits for the next paint.
                _radius = value;
            }
        }

        /// <summary>
        /// 边框宽度
        /// </summary>
        public int BorderWidth
        {
            get
            {
                return _borderWidth;
            }
            set
            {
                _borderWidth = value;
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        /// <summary>
        /// 内容内边距（子控件与边框的距离）
        /// </summary>
        public int InnerPadding
        {
            get
            {
                return _innerPadding;
            }
            set
            {
                _innerPadding = value;
            }
        }
    }

}
