/*
 * A drop-down-list combo box that paints its closed face and its list items itself. The list items
 * are drawn through owner-draw in OnDrawItem. After the base handles each paint message, the
 * closed face is drawn straight onto the control: a rounded filled border, the selected item's
 * text, an arrow button and, when nothing is chosen, a centered watermark. Every appearance
 * property stores its value and invalidates, and selection, text and data-source changes
 * invalidate too, so each change leads to a fresh paint message and a full redraw of the closed
 * face.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CalmeVik
{
    [ToolboxItem(true), DefaultEvent("SelectedIndexChanged")]
    public class CxComboBox : ComboBox
    {
        #region 字段
        private Color _borderColor;
        private Color _buttonBackColor;
        private Color _dropDownBackColor;
        private Color _itemBackColor;
        private Color _itemHoverBackColor;
        private Color _itemSelectedBackColor;
        private Color _arrowColor;
        /// <summary>
        /// Kept at 1 or more by the BorderWidth setter; it serves as the pen width and as the inset
        /// of the face on every side.
        /// </summary>
        private int _borderWidth;
        /// <summary>
        /// A radius of 0 makes RoundedPath use a plain rectangle.
        /// </summary>
        private int _cornerRadius;
        private string _watermarkText;
        private Image _watermarkImage;
        #endregion

        #region 构造函数
        public CxComboBox()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
            // OwnerDrawFixed routes each list item through OnDrawItem. DropDownList removes the
            // edit box, so the shown text comes only from the selected item.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FlatStyle = FlatStyle.Flat;
            this.BackColor = Color.Transparent;
        }
        #endregion

        #region 属性
        [Category("Appearance")]
        public Color BorderColor
        {
            get { return this._borderColor; }
            set { this._borderColor = value; this.Invalidate(); }
        }
        [Category("Appearance")]
        public Color ButtonBackColor
        {
            get { return this._buttonBackColor; }
            set
            {
                this._buttonBackColor = value;
                base.Invalidate();
            }
        }
        [Category("Appearance")]
        public Color DropDownBackColor
        {
            get { return this._dropDownBackColor; }
            set
            {
                this._dropDownBackColor = value;
                base.Invalidate();
            }
        }
        [Category("Appearance")]
        public Color ItemBackColor
        {
            get { return this._itemBackColor; }
            set
            {
                this._itemBackColor = value;
                base.Invalidate();
            }
        }
        [Category("Appearance")]
        public Color ItemHoverBackColor
        {
            get { return this._itemHoverBackColor; }
            set
            {
                this._itemHoverBackColor = value;
                base.Invalidate();
            }
        }
        [Category("Appearance")]
        public Color ItemSelectedBackColor
        {
            get { return this._itemSelectedBackColor; }
            set
            {
                this._itemSelectedBackColor = value;
                base.Invalidate();
            }
        }
        [Category("Appearance")]
        public Color ArrowColor
        {
            get { return this._arrowColor; }
            set
            {
                this._arrowColor = value;
                base.Invalidate();
            }
        }
        [DefaultValue(1)]
        [Category("Appearance")]
        public int BorderWidth
        {
            get { return this._borderWidth; }
            // Values below 1 are raised to 1, so 0 or -3 both store 1.
            set { this._borderWidth = Math.Max(1, value); this.Invalidate(); }
        }

        [Category("Appearance")]
        [DefaultValue(3)]
        public int CornerRadius
        {
            get { return this._cornerRadius; }
            set
            {
                this._cornerRadius = value;
                base.Invalidate();
            }
        }

        [Category("Appearance")]
        [DefaultValue("")]
        public string WatermarkText
        {
            get { return this._watermarkText; }
            set
            {
                this._watermarkText = value;
                base.Invalidate();
            }
        }
        [DefaultValue((string)null), Category("Appearance")]
        public Image WatermarkImage
        {
            get { return this._watermarkImage; }
            set
            {
                this._watermarkImage = value;
                base.Invalidate();
            }
        }
        #endregion

        #region 绘制逻辑
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // An index of -1 arrives when there is no item to draw, and Items[-1] would throw.
            if (e.Index < 0) return;
            Rectangle bounds = e.Bounds;

            Color back;
            // Selected is checked first, so a selected item keeps its selected color even while it
            // is also hot-tracked.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                back = this._itemSelectedBackColor;
            else if ((e.State & DrawItemState.HotLight) == DrawItemState.HotLight)
                back = this._itemHoverBackColor;
            else
                back = this._itemBackColor;

            // 绘制背景
            using (SolidBrush bgBrush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(bgBrush, bounds);
            }

            // 绘制文本
            string text = this.GetItemText(this.Items[e.Index]);
            // The text is inset 5 pixels on each side, so a 100-pixel-wide item gets a 90-pixel
            // text area starting at X + 5.
            int padding = 5;
            Rectangle textRect = new Rectangle(
                bounds.X + padding,
                bounds.Y,
                bounds.Width - padding * 2,
                bounds.Height
            );

            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            using (StringFormat sf = new StringFormat()
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near,
                Trimming = StringTrimming.EllipsisCharacter
            })
            {
                e.Graphics.DrawString(text, e.Font, brush, textRect, sf);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Message 0xF first goes through base.WndProc, which validates the paint region, and
            // the closed combo is then drawn over it before returning.
            if (m.Msg == 0xF)
            {
                base.WndProc(ref m);
                if (this.DroppedDown)
                {
                    // Both branches repaint the closed face, so the border, text and arrow are
                    // drawn whether or not the list is open.
                    this.DrawClosedComboBuffered();
                }
                else
                {
                    this.DrawClosedComboBuffered();
                }
                return;
            }
            base.WndProc(ref m);
        }

        private void DrawClosedComboBuffered()
        {
            // Draws through a Graphics made for the control's client area, outside the paint
            // event. The Graphics is disposed as soon as the face is drawn.
            using (Graphics graphics = this.CreateGraphics())
            {
                this.DrawClosedCombo(graphics);
            }
        }

        private void DrawClosedCombo(Graphics graphics)
        {
            Rectangle bounds = new Rectangle(0, 0, this.Width , this.Height);
            // Insets every side by the border width. For example, Width 120, Height 24 and
            // BorderWidth 2 give r = (2, 2, 116, 20), so Right is 118 and Bottom is 22.
            Rectangle r = new Rectangle(this._borderWidth, this._borderWidth, this.Width - this._borderWidth * 2, this.Height - this._borderWidth * 2);
            //继续细分绘制内部区域
            using (GraphicsPath path = RoundedPath(r, this._cornerRadius))
            using (SolidBrush brush = new SolidBrush(this._itemBackColor))
            using (Pen pen = new Pen(this._borderColor, this._borderWidth))
            {
                // The face is filled with ItemBackColor, so the closed box matches the unselected
                // list items. The border is stroked on the same path afterwards so the fill does
                // not cover it.
                graphics.FillPath(brush, path);
                graphics.DrawPath(pen, path);
            }

            if (this.SelectedIndex >= 0)
            {
                // The text is inset 5 pixels on the left and kept 22 pixels clear on the right for
                // the arrow button. With r = (2, 2, 116, 20), this gives (7, 2, 84, 20), so the
                // text ends at 91, before the arrow starts at 98.
                Rectangle textRect = new Rectangle(r.X + 5, r.Y, r.Width - 10 - 22, r.Height);
                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                using (StringFormat sf = new StringFormat()
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Near,
                    Trimming = StringTrimming.EllipsisCharacter
                })
                {
                    graphics.DrawString(this.GetItemText(this.SelectedItem), this.Font, textBrush, textRect, sf);
                }
            }

            // The arrow uses the full control bounds rather than the inset rectangle. It is drawn
            // after the text, so it stays on top of any text that runs long.
            this.DrawArrow(graphics, bounds);

            //绘制水印
            if (this.ShouldDrawWatermark())
                DrawWatermark(graphics, bounds);
        }

        private bool ShouldDrawWatermark()
        {
            // The watermark is shown only when the list is closed, nothing is selected, the
            // control lacks focus and Text is empty; any one of these hides it.
            if (this.DroppedDown)
                return false;
            if (this.SelectedIndex != -1)
                return false;
            if (this.Focused)
                return false;
            if (this.Text.Length != 0)
                return false;
            return true;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Queues a repaint so the closed face shows the new selection before any
            // SelectedIndexChanged handler runs.
            base.Invalidate();
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.Invalidate();
            base.OnDataSourceChanged(e);
        }

        private void DrawWatermark(Graphics graphics, Rectangle bounds)
        {

            // Text takes priority: the image is used only when WatermarkText is null or empty.
            if (!string.IsNullOrEmpty(this._watermarkText))
            {
                SizeF textSize = graphics.MeasureString(this._watermarkText, Font);
                // Centers the measured text within the whole control. For example, width 120 and a
                // 60-pixel-wide string give x = 30.
                float x = (bounds.Width - textSize.Width) / 2;
                float y = (bounds.Height - textSize.Height) / 2;

                using (Brush brush = new SolidBrush(Color.Gray))
                {
                    graphics.DrawString(_watermarkText, Font, brush, x, y);
                }
            }
            else if (_watermarkImage != null)
            {
                // Integer division centers the image in the control; an image larger than the
                // control gets a negative offset.
                int x = (bounds.Width - _watermarkImage.Width) / 2;
                int y = (bounds.Height - _watermarkImage.Height) / 2;
                graphics.DrawImage(_watermarkImage, x, y);
            }
        }
        #endregion

        #region 辅助方法
        private void DrawArrow(Graphics graphics, Rectangle bounds)
        {
            int arrowWidth = 20;
            // A 20-pixel button sits 2 pixels in from the right, top and bottom. Bounds of 120 by
            // 24 give (98, 2, 20, 20).
            Rectangle arrowRect = new Rectangle(bounds.Width - arrowWidth - 2, 2, arrowWidth, bounds.Height - 4);

            // 绘制背景
            using (Brush brush = new SolidBrush(_buttonBackColor))
            {
                graphics.FillRectangle(brush, arrowRect);
            }

            // 使用自定义箭头颜色绘制箭头
            int centerX = arrowRect.Left + arrowRect.Width / 2;
            int centerY = arrowRect.Top + arrowRect.Height / 2;

            using (Pen pen = new Pen(_arrowColor, 1)) // 使用自定义颜色
            {
                // The two strokes form a downward V, 8 pixels wide and 4 tall, about the center.
                // For the 120 by 24 example the center is (108, 12), and the strokes run from
                // (104, 10) to (108, 14) and on to (112, 10).
                graphics.DrawLine(pen, centerX - 4, centerY - 2, centerX, centerY + 2);
                graphics.DrawLine(pen, centerX, centerY + 2, centerX + 4, centerY - 2);
            }
        }


        private static GraphicsPath RoundedPath(Rectangle r, int radius)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            if (radius == 0)
            {
                graphicsPath.AddRectangle(r);
                return graphicsPath;
            }
            // Each corner arc sits in a square twice the radius wide. Arcs are added clockwise
            // from the top-left, starting at 180 degrees, and CloseFigure joins the last one back
            // to the first. For r = (2, 2, 116, 20) and radius 3, the squares are 6 wide at x 2
            // and 112 and at y 2 and 16.
            int corner = radius * 2;
            graphicsPath.AddArc(r.X, r.Y, corner, corner, 180f, 90f);
            graphicsPath.AddArc(r.Right - corner, r.Y, corner, corner, 270f, 90f);
            graphicsPath.AddArc(r.Right - corner, r.Bottom - corner, corner, corner, 0f, 90f);
            graphicsPath.AddArc(r.X, r.Bottom - corner, corner, corner, 90f, 90f);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }
        #endregion
    }
}
