/*
 * Holds the data for one entry of an OutlookBar (text, optional extra text, image, tag, enabled
 * state) and paints that entry at a position the bar supplies. Width, colors and fonts all come
 * from the parent OutlookBar, so Parent must be set before PaintButton runs. PaintButton draws a
 * rounded highlight for the selected or hovered state, then the image and the label built by
 * GetDrawText. CreateRoundedRectanglePath is a static helper that builds a rounded rectangle
 * outline from four corner arcs.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design.Serialization;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// Provides functionality to draw and interact with an OutlookBar button
    /// </summary>
    public class OutlookBarButton
    {

        private bool enabled = true;
        protected Image image;
        protected object tag;
        protected OutlookBar parent;
        protected string text;
        /// <summary>
        /// Extra text shown in parentheses after text; an empty value means nothing is appended.
        /// </summary>
        private string _AddtachText;
        /// <summary>
        /// Backing field of Height, which sets the height of both the highlight and the text
        /// rectangles.
        /// </summary>
        protected int height;

        /// <summary>
        /// Gets or sets wether this button is enabled or not
        /// </summary>
        [Description("Indicates wether the button is enabled")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Behavior")]
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // make sure its actually being changed
                if (enabled != value)
                {
                    enabled = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置图片
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The image that will be displayed on the button")]
        [Category("Data")]
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        /// <summary>
        /// 获取或设置标签数据
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        [Description("User-defined data to be associated with the button")]
        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public OutlookBarButton()
        {
            enabled = true;
            text = "New Button";
            _AddtachText = "";
            tag = null;
            parent = null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="parent"></param>
        public OutlookBarButton(OutlookBar parent)
        {
            enabled = true;
            text = "New Button";
            _AddtachText = "";
            tag = null;
            this.parent = parent;
        }

        internal OutlookBar Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// 获取或设置按钮名称
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("The text that will be displayed on the button")]
        [Category("Appearance")]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// 获取或设置附加文本。不为空，附加文本显示在 Text 后
        /// </summary>
        public string AddtachText
        {
            get { return _AddtachText; }
            set { _AddtachText = value; }
        }

        /// <summary>
        /// 获取实际显示的文本
        /// </summary>
        /// <returns></returns>
        public string GetDrawText()
        {
            // Text "Inbox" with AddtachText "3" gives "Inbox (3)"; a null or empty AddtachText
            // gives just "Inbox".
            return string.IsNullOrEmpty(AddtachText) ? Text : Text + " (" + AddtachText + ")";
        }

        public int Height { get { return height; } }

        /// <summary>
        /// Fills the parent's width less ButtonMargin on each side, so a 200-pixel bar with margin
        /// 5 gives 190. Without a parent the width is 0.
        /// </summary>
        public int Width { get { return this.Parent == null ? 0 : this.Parent.Width - this.Parent.ButtonMargin * 2; } }

        public void PaintButton(Graphics graphics, int x, int y, bool IsSelected, bool IsHovering)
        {
            var parentPointInForm = new Point(x, y);
            // A disabled button never gets a highlight and draws its text in the deactivated text
            // color.
            bool isHighLighted = Enabled;
            if (isHighLighted && (IsSelected || IsHovering))
            {
                Rectangle rect = new Rectangle(parentPointInForm.X, parentPointInForm.Y, this.Width, this.Height);

                // Selected takes precedence over hovering, so a selected button under the mouse
                // keeps the selected fill.
                if (IsSelected) {
                    OutlookBar.DrawRoundRectangle(graphics, rect, this.parent.ButtonTextColor, this.parent.OutlookBarSelectedColor, radius: 5);
                }
                else if (IsHovering) {
                    OutlookBar.DrawRoundRectangle(graphics, rect, this.parent.ButtonTextColor, this.parent.OutlookBarHoverBoundsColor, radius: 5);
                }
            }

            var foreColor = isHighLighted ? this.parent.ButtonTextColor : this.parent.OutlookBarDeactiveButtonTextColor;

            // Without an image the text is centered both ways in its rectangle; with an image it
            // is only centered vertically, so it starts after the image.
            if (image == null)
            {

                Rectangle textRect = new Rectangle(parentPointInForm.X + +27, parentPointInForm.Y + 1, this.Width - 4, this.Height);
                var tf = new StringFormat()
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                };

                graphics.DrawString(GetDrawText(),
                    this.parent.ButtonFont,
                    new SolidBrush(foreColor),
                    textRect,
                    tf);

            }
            else
            {

                // The image is drawn 9 pixels in from the left at the size of the parent's small
                // image list, and the text starts 27 pixels in to leave room for it.
                int marginWidth = 9;

                // Any exception from drawing the image is discarded, so the label is still drawn.
                try
                {
                    if (Image != null)
                    {
                        graphics.DrawImage(Image, new Rectangle(new Point(parentPointInForm.X + marginWidth, parentPointInForm.Y + 1), this.parent.GetSmallImageList.ImageSize));
                    }

                }
                catch { }

                Rectangle textRect = new Rectangle(parentPointInForm.X + 27, parentPointInForm.Y + 1, this.Width - 4, this.Height);
                var sf = new StringFormat() { LineAlignment = StringAlignment.Center };
                graphics.DrawString(GetDrawText(), this.parent.ButtonFont, new SolidBrush(foreColor), textRect, sf);
            }
        }

        /// <summary>
        /// Builds a clockwise outline starting at the top-left corner. Each corner arc spans a
        /// square with sides of cornerRadius * 2 and sweeps 90 degrees, starting at 180, 270, 0 and
        /// 90 degrees for the top-left, top-right, bottom-right and bottom-left corners. For rect
        /// 0,0,100,40 and radius 5, the top-right arc sits in the 10-pixel square at 90,0.
        /// CloseFigure joins the last point back to the first, and the caller owns the returned
        /// path.
        /// </summary>
        internal static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            roundedRect.CloseFigure();

            return roundedRect;
        }
    }
}
