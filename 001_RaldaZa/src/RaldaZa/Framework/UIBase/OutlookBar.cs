/*
 * A vertical strip of buttons that the control paints itself, with hover and selection tracked as
 * indexes into the Buttons list. IndexAt maps mouse moves and clicks to a button by dividing the
 * vertical offset by ButtonHeight. When hover or selection changes, the control invalidates, and
 * OnPaint asks each button to paint itself in its slot. Only a click on an enabled button changes
 * the selection and raises ButtonClicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// A column of <see cref="OutlookBarButton"/>s, one below the other; a click selects one.
    /// </summary>
    public class OutlookBar : UserControl
    {
        private readonly List<OutlookBarButton> buttons = new List<OutlookBarButton>();
        private readonly ImageList smallImageList = new ImageList { ImageSize = new Size(16, 16) };
        /// <summary>
        /// -1 means no button. The index is not adjusted when Buttons changes, which is why
        /// SelectedButton range-checks it.
        /// </summary>
        private int selectedIndex = -1;
        private int hoverIndex = -1;

        public OutlookBar()
        {
            DoubleBuffered = true;
            ButtonMargin = 4;
            ButtonHeight = 28;
            // Copies the control's font at construction, so a later change to Font does not reach
            // ButtonFont.
            ButtonFont = Font;
            ButtonTextColor = SystemColors.ControlText;
            OutlookBarSelectedColor = SystemColors.GradientActiveCaption;
            OutlookBarHoverBoundsColor = SystemColors.GradientInactiveCaption;
            OutlookBarDeactiveButtonTextColor = SystemColors.GrayText;
        }

        /// <summary>
        /// The buttons, top to bottom.
        /// </summary>
        public List<OutlookBarButton> Buttons { get { return buttons; } }

        public int ButtonMargin { get; set; }

        public int ButtonHeight { get; set; }

        public Font ButtonFont { get; set; }

        public Color ButtonTextColor { get; set; }

        public Color OutlookBarSelectedColor { get; set; }

        public Color OutlookBarHoverBoundsColor { get; set; }

        public Color OutlookBarDeactiveButtonTextColor { get; set; }

        /// <summary>
        /// The images of the buttons; its size is the size they are drawn at.
        /// </summary>
        public ImageList GetSmallImageList { get { return smallImageList; } }

        /// <summary>
        /// The selected button; null when none is.
        /// </summary>
        public OutlookBarButton SelectedButton
        {
            get { return selectedIndex >= 0 && selectedIndex < buttons.Count ? buttons[selectedIndex] : null; }
        }

        /// <summary>
        /// Raised when a click selects an enabled button.
        /// </summary>
        public event EventHandler ButtonClicked;

        /// <summary>
        /// Fills a rectangle with rounded corners and draws its border.
        /// </summary>
        public static void DrawRoundRectangle(Graphics graphics, Rectangle rect, Color borderColor, Color fillColor, int radius)
        {
            // The path, brush and pen are disposed by the using blocks. Anti-aliasing is on only
            // for this fill and outline, and the caller's SmoothingMode is restored afterwards.
            using (GraphicsPath path = OutlookBarButton.CreateRoundedRectanglePath(rect, radius))
            using (Brush brush = new SolidBrush(fillColor))
            using (Pen pen = new Pen(borderColor))
            {
                var mode = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.FillPath(brush, path);
                graphics.DrawPath(pen, path);
                graphics.SmoothingMode = mode;
            }
        }

        private int IndexAt(Point point)
        {
            // Points in the side margins or the top margin hit no button. There is no bottom
            // check, so the number of buttons is the only limit on the rows.
            if (point.X < ButtonMargin || point.X > Width - ButtonMargin || point.Y < ButtonMargin)
            {
                return -1;
            }
            // Example: ButtonMargin 4, ButtonHeight 28, Y 60 gives (60 - 4) / 28 = 2, the third
            // button. Y below the last button gives -1. ButtonHeight must be positive, or this
            // division throws.
            int index = (point.Y - ButtonMargin) / ButtonHeight;
            return index < buttons.Count ? index : -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < buttons.Count; i++)
            {
                // Each button's top is the margin plus i rows of ButtonHeight. This is the layout
                // IndexAt inverts, so the two must change together.
                buttons[i].PaintButton(e.Graphics, ButtonMargin, ButtonMargin + i * ButtonHeight, i == selectedIndex, i == hoverIndex);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = IndexAt(e.Location);
            // Repaints only when the hovered button changes, not on every move.
            if (index != hoverIndex)
            {
                hoverIndex = index;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the control clears the hover highlight.
            hoverIndex = -1;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = IndexAt(e.Location);
            // Clicks on disabled buttons or on empty space leave the selection unchanged and raise
            // nothing. Clicking the already selected button raises ButtonClicked again.
            if (index >= 0 && buttons[index].Enabled)
            {
                selectedIndex = index;
                Invalidate();
                // Raised after selectedIndex is set, so handlers already see the new
                // SelectedButton.
                ButtonClicked?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
