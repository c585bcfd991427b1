/*
 * Paints and drives a splitter bar with a clickable hot zone. Each hot-zone style is built with
 * the splitter as owner and reads the bar's direction from it. CalculateHotZoneRect centres a
 * strip along that direction, and DrawHotZone paints small squares or arrow marks made of
 * single-point lines. cxSplitter fills its face, optionally with a gradient and an image, then
 * hands the client area to the style, and its mouse handlers keep three flags that decide whether
 * the style is painted with its clicked flag set. While the bar is dragged, OnSplitterMoving
 * records whether the position breaks a limit, and OnSplitterMoved reads that record before sizing
 * the control named by AssociatedControl and laying out Parents.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// Base painter: CalculateHotZoneRect and DrawHotZone return Rectangle.Empty and DrawBackground
    /// draws nothing. A splitter given this class directly therefore paints no hot zone, and
    /// IsPointInHotZone finds no point inside it.
    /// </summary>
    public class cxHotZoneStyle
    {
        public cxHotZoneStyle(cxSplitter owner)
            : base()
        {
            // SplitterDirection reads the direction through this owner, so the style follows
            // whichever splitter it was built with.
            _Owner = owner;
        }
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }


        /// <summary>
        /// The share of the bar's length the strip takes in the subclasses: 100 keeps the full
        /// length, and any other value is scaled and capped. The field starts at 0, which gives a
        /// zero-length strip.
        /// </summary>
        public int SizePercent
        {
            get { return _SizePercent; }
            set { _SizePercent = value; }
        }


        public cxSplitter Owner
        {
            get { return _Owner; }
        }
        private bool _Visible;
        private int _SizePercent;

        private cxSplitter _Owner;

        private Rectangle _HotZoneRect;
        protected Rectangle HotZoneRect
        {
            get { return _HotZoneRect; }
            set { _HotZoneRect = value; }
        }


        public virtual Rectangle DrawHotZone(Graphics canvas, Rectangle rect,
            bool clicked)
        {
            return Rectangle.Empty;
        }

        public virtual Rectangle CalculateHotZoneRect(Rectangle bounds)
        {
            return Rectangle.Empty;
        }

        /// <summary>
        /// Each subclass asks for the direction on every call rather than storing it, so any change
        /// in what the owner reports shows at once.
        /// </summary>
        public virtual cxSplitterDirection SplitterDirection()
        {
            return _Owner.CalculateSplitterDirection();
        }

        public virtual void DrawBackground(Graphics canvas, Rectangle rect, bool highlighted,
            bool clicked)
        {
        }
    }

    /// <summary>
    /// Hot zone drawn as two interleaved rows of small squares, one in ShadowColor and one in
    /// LightColor.
    /// </summary>
    public class cxXPTaskBarStyle : cxHotZoneStyle
    {
        public cxXPTaskBarStyle(cxSplitter owner)
            : base(owner)
        {
        }

        private Rectangle _LTPointsRect;
        private Rectangle _RBPointsRect;

        private Color _LightColor;
        public Color LightColor
        {
            get { return _LightColor; }
            set { _LightColor = value; }
        }
        private Color _ShadowColor;
        public Color ShadowColor
        {
            get { return _ShadowColor; }
            set { _ShadowColor = value; }
        }
        /// <summary>
        /// Horizontal measures along Width, otherwise along Height. At any SizePercent but 100 the
        /// length is scaled and capped at 19, then centred. Example: Width 200 at 50% gives 100,
        /// capped to 19 and placed at Left+90; at 100 the strip is the whole width.
        /// </summary>
        public override Rectangle CalculateHotZoneRect(Rectangle bounds)
        {
            int num;
            if (SplitterDirection() == cxSplitterDirection.Horizontal)
            {
                num = bounds.Width;
                if (SizePercent != 100)
                {
                    num = bounds.Width * SizePercent / 100;
                    if (num > 19) num = 19;
                }
                return new Rectangle(bounds.Left + (bounds.Width - num) / 2,
                    bounds.Top, num, bounds.Height);
            }
            else
            {
                num = bounds.Height;
                if (SizePercent != 100)
                {
                    num = bounds.Height * SizePercent / 100;
                    if (num > 19) num = 19;
                }
                return new Rectangle(bounds.Left,
                    bounds.Top + (bounds.Height - num) / 2, bounds.Width, num);
            }
        }

        /// <summary>
        /// Builds two 5-pixel strips centred in rect, the second starting later: for a length of 19
        /// the offsets are (19−6)/2=6 and (19−3)/2=8. The first strip gets outer dots, the second
        /// inner dots, and the first strip's rectangle is returned.
        /// </summary>
        public override Rectangle DrawHotZone(Graphics canvas, Rectangle rect,
            bool clicked)
        {
            if (SplitterDirection() == cxSplitterDirection.Horizontal)
            {
                _LTPointsRect = new Rectangle(rect.Left + (rect.Width - 6) / 2,
                    rect.Top, 5, rect.Height);
                _RBPointsRect = new Rectangle(rect.Left + (rect.Width - 3) / 2,
                    rect.Top, 5, rect.Height);
                DrawSplitterDots(canvas, _LTPointsRect, clicked, true, LightColor, ShadowColor,
                    cxSplitterDirection.Horizontal, 2, 2);
                DrawSplitterDots(canvas, _RBPointsRect, clicked, false, LightColor, ShadowColor,
                    cxSplitterDirection.Horizontal, 2, 2);
            }
            else
            {
                _LTPointsRect = new Rectangle(rect.Left,
                    rect.Top + (rect.Height - 6) / 2, rect.Width, 5);
                _RBPointsRect = new Rectangle(rect.Left,
                    rect.Top + (rect.Height - 3) / 2, rect.Width, 5);
                DrawSplitterDots(canvas, _LTPointsRect, clicked, true, LightColor, ShadowColor,
                    cxSplitterDirection.Vertical, 2, 2);
                DrawSplitterDots(canvas, _RBPointsRect, clicked, false, LightColor, ShadowColor,
                    cxSplitterDirection.Vertical, 2, 2);
            }
            return _LTPointsRect;
        }

        /// <summary>
        /// For Horizontal, places dots along Y at ARect.Left; otherwise along X at ARect.Top. Dots
        /// step by ABetweenPoints+3. Outer dots start ABetweenPoints+1 in, and inner dots start
        /// AIndent further. Example: Top 0, Bottom 8, ABetweenPoints 2, AIndent 2 puts one outer
        /// dot at 3 and one inner dot at 5, because the next steps, 8 and 10, pass Bottom−1.
        /// </summary>
        public void DrawSplitterDots(Graphics ACanvas, Rectangle ARect, bool AClicked,
            bool AFromLeftTop, Color ALightColor, Color AShadowColor,
            cxSplitterDirection ASplitterDirection, int ABetweenPoints, int AIndent)
        {
            if (ASplitterDirection == cxSplitterDirection.Horizontal)
            {
                if (AFromLeftTop)
                {
                    for (int i = ARect.Top + ABetweenPoints + 1;
                        i <= ARect.Bottom - 1; i += ABetweenPoints + 3)
                        PaintOuterDot(ACanvas, ALightColor, AShadowColor,
                            ARect.Left, i);
                }
                else
                {
                    for (int i = ARect.Top + ABetweenPoints + AIndent + 1;
                        i <= ARect.Bottom - 1; i += ABetweenPoints + 3)
                        PaintInnerDot(ACanvas, ALightColor, AShadowColor,
                            ARect.Left, i);
                }
            }
            else
            {
                if (AFromLeftTop)
                {
                    for (int i = ARect.Left + ABetweenPoints + 1;
                        i <= ARect.Right - 1; i += ABetweenPoints + 3)
                        PaintOuterDot(ACanvas, ALightColor, AShadowColor,
                            i, ARect.Top);
                }
                else
                {
                    for (int i = ARect.Left + ABetweenPoints + AIndent + 1;
                        i <= ARect.Right - 1; i += ABetweenPoints + 3)
                        PaintInnerDot(ACanvas, ALightColor, AShadowColor, i,
                            ARect.Top);
                }
            }
        }
        /// <summary>
        /// Outer dots use the shadow colour and inner dots the light colour; each is the outline of
        /// a 2×2 square at (X,Y).
        /// </summary>
        public void PaintOuterDot(Graphics ACanvas, Color ALightColor, Color AShadowColor, int X,
            int Y)
        {
            ACanvas.DrawRectangle(new Pen(AShadowColor, 1), X, Y, 2, 2);
        }
        public void PaintInnerDot(Graphics ACanvas, Color ALightColor, Color AShadowColor, int X,
            int Y)
        {
            ACanvas.DrawRectangle(new Pen(ALightColor, 1), X, Y, 2, 2);
        }
    }
    /// <summary>
    /// Hot zone drawn as one small arrow in ArrowColor.
    /// </summary>
    public class cxSimpleStyle : cxHotZoneStyle
    {
        public cxSimpleStyle(cxSplitter owner)
            : base(owner)
        {
        }

        private Color _ArrowColor;
        private Color _ArrowHighlightColor;
        private Color _LightColor;
        private Color _ShadowColor;
        private Color _DotsColor;
        private Color _DotsShadowColor;

        private Rectangle _LTArrowRect;
        private Rectangle _RBArrowRect;
        public Color ArrowColor
        {
            get { return _ArrowColor; }
            set { _ArrowColor = value; }
        }
        public Color ArrowHighlightColor
        {
            get { return _ArrowHighlightColor; }
            set { _ArrowHighlightColor = value; }
        }
        public Color LightColor
        {
            get { return _LightColor; }
            set { _LightColor = value; }
        }
        public Color ShadowColor
        {
            get { return _ShadowColor; }
            set { _ShadowColor = value; }
        }
        public Color DotsColor
        {
            get { return _DotsColor; }
            set { _DotsColor = value; }
        }
        public Color DotsShadowColor
        {
            get { return _DotsShadowColor; }
            set { _DotsShadowColor = value; }
        }
        /// <summary>
        /// Same sizing as the XP style, capped at 19.
        /// </summary>
        public override Rectangle CalculateHotZoneRect(Rectangle bounds)
        {
            int num;
            if (SplitterDirection() == cxSplitterDirection.Horizontal)
            {
                num = bounds.Width;
                if (SizePercent != 100)
                {
                    num = bounds.Width * SizePercent / 100;
                    if (num > 19) num = 19;
                }
                return new Rectangle(bounds.Left + (bounds.Width - num) / 2,
                    bounds.Top, num, bounds.Height);
            }
            else
            {
                num = bounds.Height;
                if (SizePercent != 100)
                {
                    num = bounds.Height * SizePercent / 100;
                    if (num > 19) num = 19;
                }
                return new Rectangle(bounds.Left,
                    bounds.Top + (bounds.Height - num) / 2, bounds.Width, num);
            }
        }

        /// <summary>
        /// Paints through DrawBackground with highlighted false and returns rect unchanged.
        /// </summary>
        public override Rectangle DrawHotZone(Graphics canvas, Rectangle rect,
            bool clicked)
        {
            DrawBackground(canvas, rect, false, clicked);
            return rect;
        }
        /// <summary>
        /// Centres a 9-pixel strip across the bar's length; for a width of 19 it starts at
        /// Left+(19−9)/2 = Left+5. The arrow is drawn in it using the current direction.
        /// </summary>
        public override void DrawBackground(Graphics canvas, Rectangle rect,
            bool highlighted, bool clicked)
        {
            if (SplitterDirection() == cxSplitterDirection.Horizontal)
                _LTArrowRect = new Rectangle(rect.Left + (rect.Width - 9) / 2,
                    rect.Top, 9, rect.Height);
            else
                _LTArrowRect = new Rectangle(rect.Left, rect.Top + (rect.Height - 9) / 2,
                    rect.Width, 9);
            DrawHotZoneArrow(canvas, _LTArrowRect, highlighted, clicked, _ArrowColor,
                _ArrowHighlightColor, SplitterDirection());
        }
        /// <summary>
        /// Draws five marks in ArrowColor. Horizontal puts the apex at the strip's centre with
        /// pairs one and two pixels to the right, above and below it, giving a '&lt;' shape.
        /// Otherwise the pairs lie one and two pixels above, left and right, giving a 'v' shape.
        /// Example: strip (5,0,9,8) in Horizontal puts the apex at (9,3).
        /// </summary>
        public void DrawHotZoneArrow(Graphics ACanvas, Rectangle ARect, bool AHighlighted,
            bool AClicked, Color ArrowColor, Color ArrowHighlightColor,
            cxSplitterDirection ASplitterDirection)
        {
            if (ASplitterDirection == cxSplitterDirection.Horizontal)
            {
                Point AFromPoint = new Point(
                    ARect.Left + ARect.Width / 2, ARect.Top + (ARect.Height - 1) / 2);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint, AFromPoint);
                Point AFromPoint1 = new Point(AFromPoint.X + 1, AFromPoint.Y + 1);
                Point AFromPoint2 = new Point(AFromPoint.X + 1, AFromPoint.Y - 1);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint1, AFromPoint1);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint2, AFromPoint2);
                Point AFromPoint3 = new Point(AFromPoint.X + 2, AFromPoint.Y + 2);
                Point AFromPoint4 = new Point(AFromPoint.X + 2, AFromPoint.Y - 2);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint3, AFromPoint3);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint4, AFromPoint4);
            }
            else
            {
                Point AFromPoint = new Point(
                    ARect.Left + (ARect.Width - 1) / 2, ARect.Top + ARect.Height / 2);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint, AFromPoint);
                Point AFromPoint1 = new Point(AFromPoint.X + 1, AFromPoint.Y - 1);
                Point AFromPoint2 = new Point(AFromPoint.X - 1, AFromPoint.Y - 1);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint1, AFromPoint1);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint2, AFromPoint2);
                Point AFromPoint3 = new Point(AFromPoint.X + 2, AFromPoint.Y - 2);
                Point AFromPoint4 = new Point(AFromPoint.X - 2, AFromPoint.Y - 2);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint3, AFromPoint3);
                DrawCanvasLine(ACanvas, ArrowColor, AFromPoint4, AFromPoint4);
            }
        }
        /// <summary>
        /// Each mark in this class is a call whose start and end are the same point.
        /// </summary>
        public void DrawCanvasLine(Graphics ACanvas, Color AColor, Point AFromPoint,
            Point AToPoint)
        {
            ACanvas.DrawLine(new Pen(AColor, 1), AFromPoint, AToPoint);
        }
        /// <summary>
        /// The {1,1} pattern alternates one-unit dashes and gaps at pen width 1, shifted by an
        /// offset of 5. The pen is disposed after its one line.
        /// </summary>
        public void DrawDashLine(Graphics ACanvas, Color AColor, Point AFromPoint,
            Point AToPoint)
        {
            Pen pen = new Pen(AColor, 1);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            pen.DashOffset = 5;
            pen.DashPattern = new float[] { 1, 1 };
            ACanvas.DrawLine(pen, AFromPoint, AToPoint);
            pen.Dispose();
        }
        public void DrawSolidLine(Graphics ACanvas, Color AColor, Point AFromPoint,
            Point AToPoint)
        {
            Pen pen = new Pen(AColor, 1);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            ACanvas.DrawLine(pen, AFromPoint, AToPoint);
            pen.Dispose();
        }
    }

    /// <summary>
    /// Hot zone drawn as two dot rows, plus an arrow while clicked is true.
    /// </summary>
    public class cxMediaPlayer8Style : cxHotZoneStyle
    {
        public cxMediaPlayer8Style(cxSplitter owner)
            : base(owner)
        {
        }

        private Rectangle _LTPointsRect;
        private Rectangle _RBPointsRect;

        private Rectangle _ArrowRect;

        private Color _ArrowColor;
        public Color ArrowColor
        {
            get { return _ArrowColor; }
            set { _ArrowColor = value; }
        }
        private Color _ArrowHighlightColor;
        public Color ArrowHighlightColor
        {
            get { return _ArrowHighlightColor; }
            set { _ArrowHighlightColor = value; }
        }
        private Color _LightColor;
        public Color LightColor
        {
            get { return _LightColor; }
            set { _LightColor = value; }
        }
        private Color _ShadowColor;
        public Color ShadowColor
        {
            get { return _ShadowColor; }
            set { _ShadowColor = value; }
        }

        /// <summary>
        /// Same centring as the other styles, but the cap is 21.
        /// </summary>
        public override Rectangle CalculateHotZoneRect(Rectangle bounds)
        {
            int num;
            if (SplitterDirection() == cxSplitterDirection.Horizontal)
            {
                num = bounds.Width;
                if (SizePercent != 100)
                {
                    num = bounds.Width * SizePercent / 100;
                    if (num > 21) num = 21;
                }
                return new Rectangle(bounds.Left + (bounds.Width - num) / 2,
                    bounds.Top, num, bounds.Height);
            }
            else
            {
                num = bounds.Height;
                if (SizePercent != 100)
                {
                    num = bounds.Height * SizePercent / 100;
                    if (num > 21) num = 21;
                }
                return new Rectangle(bounds.Left,
                    bounds.Top + (bounds.Height - num) / 2, bounds.Width, num);
            }
        }
        /// <summary>
        /// Builds two 8-pixel strips: for a length of 21 they start at (21−9)/2=6 and (21−5)/2=8.
        /// Dots use AIndent 3. DrawArrowRect gets clicked for both flags, so the arrow appears only
        /// when clicked is true.
        /// </summary>
        public override Rectangle DrawHotZone(Graphics canvas, Rectangle rect,
            bool clicked)
        {
            if (SplitterDirection() == cxSplitterDirection.Horizontal)
            {
                _LTPointsRect = new Rectangle(rect.Left + (rect.Width - 9) / 2,
                    rect.Top, 8, rect.Height);
                _RBPointsRect = new Rectangle(rect.Left + (rect.Width - 5) / 2,
                    rect.Top, 8, rect.Height);
            }
            else
            {
                _LTPointsRect = new Rectangle(rect.Left,
                    rect.Top + (rect.Height - 9) / 2, rect.Width, 8);
                _RBPointsRect = new Rectangle(rect.Left,
                    rect.Top + (rect.Height - 5) / 2, rect.Width, 8);
            }
            DrawSplitterDots(canvas, _LTPointsRect, clicked, true, LightColor, ShadowColor,
                SplitterDirection(), 2, 3);
            DrawSplitterDots(canvas, _RBPointsRect, clicked, false, LightColor, ShadowColor,
                SplitterDirection(), 2, 3);
            DrawArrowRect(canvas, rect, clicked, clicked); //第四个参数指示该区域是否被鼠标按下
            return _LTPointsRect;
        }
        /// <summary>
        /// Draws nothing unless highlighted. BeginContainer with the same rectangle as source and
        /// destination adds no scaling or offset. It saves the Graphics state, which EndContainer
        /// restores after the arrow.
        /// </summary>
        private void DrawArrowRect(Graphics canvas, Rectangle rect, bool highlighted,
            bool clicked)
        {
            cxSplitterDirection dir = SplitterDirection();
            if (highlighted)
            {
                GraphicsContainer container = canvas.BeginContainer(rect, rect, GraphicsUnit.Pixel);
                if (dir == cxSplitterDirection.Horizontal)
                    _ArrowRect = new Rectangle(rect.Left + (rect.Width - 9) / 2,
                        rect.Top, 9, rect.Height);
                else
                    _ArrowRect = new Rectangle(rect.Left, rect.Top + (rect.Height - 9) / 2,
                        rect.Width, 9);
                DrawHotZoneArrow(canvas, _ArrowRect, highlighted, clicked, _ArrowColor,
                    _ArrowHighlightColor, dir);
                canvas.EndContainer(container);
            }
        }
        /// <summary>
        /// Draws seven marks, in ArrowHighlightColor when clicked and ArrowColor otherwise.
        /// Horizontal sets the apex at (Left+(Width+1)/2, Bottom−3) with rows widening upward, the
        /// left side one pixel further per row and the right side from +2, pointing down. Otherwise
        /// the apex is (Right−3, mid-height) and the rows widen leftward, pointing right. Example:
        /// strip (6,0,9,8) puts the apex at (11,5).
        /// </summary>
        public void DrawHotZoneArrow(Graphics ACanvas, Rectangle ARect, bool AHighlighted,
            bool AClicked, Color ArrowColor, Color ArrowHighlightColor,
            cxSplitterDirection ASplitterDirection)
        {
            if (ASplitterDirection == cxSplitterDirection.Horizontal)
            {
                Point AFromPoint = new Point(
                    ARect.Left + (ARect.Width + 1) / 2, ARect.Bottom - 3);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint, AFromPoint);
                Point AFromPoint1 = new Point(AFromPoint.X - 1, AFromPoint.Y - 1);
                Point AFromPoint2 = new Point(AFromPoint.X + 2, AFromPoint.Y - 1);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint1, AFromPoint1);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint2, AFromPoint2);
                Point AFromPoint3 = new Point(AFromPoint.X - 2, AFromPoint.Y - 2);
                Point AFromPoint4 = new Point(AFromPoint.X + 3, AFromPoint.Y - 2);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint3, AFromPoint3);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint4, AFromPoint4);
                Point AFromPoint5 = new Point(AFromPoint.X - 3, AFromPoint.Y - 3);
                Point AFromPoint6 = new Point(AFromPoint.X + 4, AFromPoint.Y - 3);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint5, AFromPoint5);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint6, AFromPoint6);
            }
            else
            {
                Point AFromPoint = new Point(
                    ARect.Right - 3, ARect.Bottom - ARect.Height / 2);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint, AFromPoint);
                Point AFromPoint1 = new Point(AFromPoint.X - 1, AFromPoint.Y + 1);
                Point AFromPoint2 = new Point(AFromPoint.X - 1, AFromPoint.Y - 2);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint1, AFromPoint1);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint2, AFromPoint2);
                Point AFromPoint3 = new Point(AFromPoint.X - 2, AFromPoint.Y + 2);
                Point AFromPoint4 = new Point(AFromPoint.X - 2, AFromPoint.Y - 3);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint3, AFromPoint3);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint4, AFromPoint4);
                Point AFromPoint5 = new Point(AFromPoint.X - 3, AFromPoint.Y + 3);
                Point AFromPoint6 = new Point(AFromPoint.X - 3, AFromPoint.Y - 4);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint5, AFromPoint5);
                DrawCanvasLine(ACanvas, AClicked ? ArrowHighlightColor : ArrowColor,
                    AFromPoint6, AFromPoint6);
            }
        }

        /// <summary>
        /// Draws a one-pixel frame inside bounds: top and left in upperLeftColor, and the right
        /// edge at Right−1 and the bottom at Bottom−1 in lowerRightColor.
        /// </summary>
        private void DrawBounds(Graphics canvas, Rectangle bounds,
            Color upperLeftColor, Color lowerRightColor)
        {
            canvas.DrawLine(new Pen(upperLeftColor, 1), bounds.Left, bounds.Top,
                bounds.Right - 1, bounds.Top);
            canvas.DrawLine(new Pen(upperLeftColor, 1), bounds.Left, bounds.Top,
                bounds.Left, bounds.Bottom - 1);
            canvas.DrawLine(new Pen(lowerRightColor, 1), bounds.Right - 1, bounds.Top,
                bounds.Right - 1, bounds.Bottom - 1);
            canvas.DrawLine(new Pen(lowerRightColor, 1), bounds.Left, bounds.Bottom - 1,
                bounds.Right - 1, bounds.Bottom - 1);
        }

        /// <summary>
        /// Both sides get the same fixed colour, so the frame is a single colour.
        /// </summary>
        public override void DrawBackground(Graphics canvas, Rectangle rect, bool highlighted, bool clicked)
        {
            DrawBounds(canvas, rect, Color.FromArgb(16, 55, 96), Color.FromArgb(16, 55, 96));
        }

        /// <summary>
        /// Same layout as the XP style's DrawSplitterDots; only the outer dot's position differs.
        /// </summary>
        public void DrawSplitterDots(Graphics ACanvas, Rectangle ARect, bool AClicked,
            bool AFromLeftTop, Color ALightColor, Color AShadowColor,
            cxSplitterDirection ASplitterDirection, int ABetweenPoints, int AIndent)
        {
            if (ASplitterDirection == cxSplitterDirection.Horizontal)
            {
                if (AFromLeftTop)
                {
                    for (int i = ARect.Top + ABetweenPoints + 1;
                        i <= ARect.Bottom - 1; i += ABetweenPoints + 3)
                        PaintOuterDot(ACanvas, ALightColor, AShadowColor,
                            ARect.Left, i);
                }
                else
                {
                    for (int i = ARect.Top + ABetweenPoints + AIndent + 1;
                        i <= ARect.Bottom - 1; i += ABetweenPoints + 3)
                        PaintInnerDot(ACanvas, ALightColor, AShadowColor, ARect.Left, i);
                }
            }
            else
            {
                if (AFromLeftTop)
                {
                    for (int i = ARect.Left + ABetweenPoints + 1;
                        i <= ARect.Right - 1; i += ABetweenPoints + 3)
                        PaintOuterDot(ACanvas, ALightColor, AShadowColor,
                            i, ARect.Top);
                }
                else
                {
                    for (int i = ARect.Left + ABetweenPoints + AIndent + 1;
                        i <= ARect.Right - 1; i += ABetweenPoints + 3)
                        PaintInnerDot(ACanvas, ALightColor, AShadowColor, i,
                            ARect.Top);
                }
            }
        }
        /// <summary>
        /// Shifted one pixel right and down from (X,Y), unlike the inner dot.
        /// </summary>
        public void PaintOuterDot(Graphics ACanvas, Color ALightColor, Color AShadowColor,
            int X, int Y)
        {
            ACanvas.DrawRectangle(new Pen(AShadowColor, 1), X + 1, Y + 1, 2, 2);
        }
        public void PaintInnerDot(Graphics ACanvas, Color ALightColor, Color AShadowColor,
            int X, int Y)
        {
            ACanvas.DrawRectangle(new Pen(ALightColor, 1), X, Y, 2, 2);
        }
        public void DrawCanvasLine(Graphics ACanvas, Color AColor, Point AFromPoint,
            Point AToPoint)
        {
            ACanvas.DrawLine(new Pen(AColor, 1), AFromPoint, AToPoint);
        }
    }
    /// <summary>
    /// Splitter that resizes the control named by AssociatedControl when a split ends and paints a
    /// hot zone through HotZone.
    /// </summary>
    /// <summary>
    /// Whether a splitter sizes its control to fit.
    /// </summary>
    public enum AutoSizeState
    {
        Disabled,
        Enabled
    }

    /// <summary>
    /// The constructor sets no field. A new bar therefore has no hot zone, empty colours, zero
    /// limits and a Size.Empty DefaultMinSize, so it paints only the plain face and cancels no
    /// move.
    /// </summary>
    public sealed class cxSplitter:Splitter
    {
        #region Constructors
        /// <summary>
        /// Matches the height CreateHotZone snaps the bar to.
        /// </summary>
        public const int SplitterDefaultSize = 8;

        public cxSplitter()
            : base()
        {
        }
        #endregion

        #region Public members

        #region Properties

        /// <summary>
        /// Set by a left press inside the hot zone. Cleared by the first move after it, by release,
        /// and by any press elsewhere.
        /// </summary>
        private bool _MouseClicked;
        /// <summary>
        /// Passed to the style as its clicked flag. Updated from the pointer position on press and
        /// release, and cleared on leave unless a hot-zone drag is in progress.
        /// </summary>
        private bool _MouseInHotZone;
        /// <summary>
        /// True from a hot-zone press until the first move or the release. While it is set, leaving
        /// the bar keeps _MouseInHotZone.
        /// </summary>
        private bool _IsHotZoneDragged;
        private cxSplitterHotZoneStyle _HotZoneStyle;
        /// <summary>
        /// A different value re-runs CreateHotZone and repaints; assigning the current value does
        /// nothing.
        /// </summary>
        public cxSplitterHotZoneStyle HotZoneStyle
        {
            get { return _HotZoneStyle; }
            set
            {
                if (_HotZoneStyle != value)
                {
                    _HotZoneStyle = value;
                    CreateHotZone();
                    Invalidate();
                }
            }
        }
        private cxHotZoneStyle _HotZone;
        /// <summary>
        /// The painter that OnPaint and IsPointInHotZone use; null turns off both hot-zone painting
        /// and hit testing. Changing it also re-runs CreateHotZone and repaints.
        /// </summary>
        public cxHotZoneStyle HotZone
        {
            get { return _HotZone; }
            set
            {
                if (_HotZone != value)
                {
                    _HotZone = value;
                    CreateHotZone();
                    Invalidate();
                }
            }
        }
        private string _AssociatedControl;
        /// <summary>
        /// Name of a sibling control, looked up in Parent.Controls on each read of Control. A name
        /// with no match gives null, and then no resize happens.
        /// </summary>
        public string AssociatedControl
        {
            get { return _AssociatedControl; }
            set { _AssociatedControl = value; }
        }

        /// <summary>
        /// How far past its control's size the splitter may grow the control when sizing it to fit.
        /// </summary>
        public int AutoSizeMaxExtra { get; set; }

        /// <summary>
        /// Whether the splitter sizes its control to fit.
        /// </summary>
        public AutoSizeState AutoSizeState { get; set; }

        /// <summary>
        /// The bar's colours: the top and bottom of its face (1, 2) and of its edges (3, 4); an unset pair paints the plain face.
        /// </summary>
        public Color BackColor1 { get; set; }
        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }

        private int _SizePercent;
        public int SizePercent
        {
            get { return _SizePercent; }
            set { _SizePercent = value; }
        }

        /// <summary>
        /// The side of the bar the controls it sizes lie on.
        /// </summary>
        public new enum SplitPosition
        {
            Left,
            Right
        }

        public SplitPosition SplitterPosition { get; set; }

        /// <summary>
        /// The picture drawn across the bar (null: the plain bar).
        /// </summary>
        public Image Images { get; set; }

        /// <summary>
        /// The controls the bar sizes; they are laid out again after a move.
        /// </summary>
        public Control[] Parents { get; set; }

        /// <summary>
        /// The least and the greatest place a move may end at; 0 leaves that end open.
        /// </summary>
        public int SplitterMinY { get; set; }

        /// <summary>
        /// Both limits are inclusive: with SplitterMinY 50 and SplitterMaxY 300, SplitY 50 and 300
        /// pass, while 49 and 301 cancel the move.
        /// </summary>
        public int SplitterMaxY { get; set; }
        /// <summary>
        /// Looked up again on every read; null when the bar has no parent.
        /// </summary>
        private Control Control
        {
            get
            {
                if (Parent != null)
                   return Parent.Controls[AssociatedControl];
                return null;
            }
        }

        private cxSplitterState _State;
        private cxSplitterState State
        {
            get { return _State; }
            set { _State = value; }
        }
        private Size _SavedControlSize;
        private Size SavedControlSize
        {
            get { return _SavedControlSize; }
            set { _SavedControlSize = value; }
        }
        private Size _DefaultMinSize;
        public Size DefaultMinSize
        {
            get { return _DefaultMinSize; }
            set { _DefaultMinSize = value; }
        }

        /// <summary>
        /// Set-only: it writes State and offers no way to read it back.
        /// </summary>
        public cxSplitterState CurrentState
        {
            set
            {
                State = value;
            }
        }

        #endregion

        /// <summary>
        /// Called from both style setters and from OnSizeChanged. Setting Height to 8 raises a size
        /// change once; the repeat call finds Height already 8, so no further event follows.
        /// </summary>
        private void CreateHotZone()
        {
            // A bar docked left or right takes its height from the dock layout; snapping it to 8
            // would start the layout again without end.
            if (Dock != DockStyle.Left && Dock != DockStyle.Right)
                Height = 8;
        }

        #endregion
        #region Protected members

        #region Overrides methods
        /// <summary>
        /// The system Control fill goes first, so the face is painted even without colours. The
        /// gradient needs both BackColor1 and BackColor2 set and a non-empty area, since
        /// LinearGradientBrush rejects a zero-size rectangle. A bar docked left or right shades
        /// across its width; any other dock shades top to bottom. The image is stretched over that,
        /// and the hot zone is drawn last, on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics canvas = e.Graphics;
            Rectangle bounds = ClientRectangle;
            canvas.FillRectangle(SystemBrushes.Control, bounds);
            if (!BackColor1.IsEmpty && !BackColor2.IsEmpty && bounds.Width > 0 && bounds.Height > 0)
                using (var face = new LinearGradientBrush(bounds, BackColor1, BackColor2, Dock == DockStyle.Left || Dock == DockStyle.Right ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
                    canvas.FillRectangle(face, bounds);
            if (Images != null) canvas.DrawImage(Images, bounds);
            if (_HotZone != null) DrawHotZone(canvas, bounds);
        }
        /// <summary>
        /// Any resize snaps Height back to 8, unless the bar is docked left or right.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            CreateHotZone();
        }

        #endregion
        #region Private members

        #region Paint

        /// <summary>
        /// The style paints into the full client area given as rect, with _MouseInHotZone as its
        /// clicked flag.
        /// </summary>
        private void DrawHotZone(Graphics canvas, Rectangle rect)
        {
            _HotZone.CalculateHotZoneRect(this.ClientRectangle);
            Rectangle r;
            r = _HotZone.DrawHotZone(canvas, rect, _MouseInHotZone);
        }
        #endregion
        #region Mouse messages
        /// <summary>
        /// Every direction decision in this file comes from here, including those the styles make
        /// through Owner.
        /// </summary>
        public cxSplitterDirection CalculateSplitterDirection()
        {
            return WinUtils.CalculateSplitterDirection(this);
        }

        /// <summary>
        /// base runs first, so the Splitter's own handling starts before these flags change. A left
        /// press inside the hot zone sets _MouseInHotZone from the point, repaints, and marks both
        /// press and drag; any other press clears both flags.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                if (IsPointInHotZone(e.X, e.Y))
                {
                    UpdateMouseStates(e.X, e.Y);
                    Invalidate();
                    _MouseClicked = true;
                    _IsHotZoneDragged = true;
                }
                else
                {
                    _MouseClicked = false;
                    _IsHotZoneDragged = false;
                }
            }
            else
            {
                _MouseClicked = false;
                _IsHotZoneDragged = false;
            }
        }

        /// <summary>
        /// Only the first move after a hot-zone press does anything here. It ends the drag and
        /// clears _MouseClicked through the (−1,−1) call, but leaves _MouseInHotZone, and so the
        /// clicked painting, until release or leave.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_MouseClicked && _IsHotZoneDragged)
            {
                _IsHotZoneDragged = false;
                UpdateMouseStates(-1, -1);
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Release recomputes _MouseInHotZone from the release point: when released over the hot
        /// zone, the style is still painted with clicked true.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            _IsHotZoneDragged = false;
            _MouseClicked = false;
            UpdateMouseStates(e.X, e.Y);
            Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// During a hot-zone drag the state is kept, so dragging off the bar doesn't clear it;
        /// otherwise leaving clears it and repaints.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (!_IsHotZoneDragged)
            {
                _MouseInHotZone = false;
                Invalidate();
            }
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// (−1,−1) is a sentinel that clears only _MouseClicked; any other point updates only
        /// _MouseInHotZone.
        /// </summary>
        private void UpdateMouseStates(int x, int y)
        {
            if (x == -1 && y == -1) _MouseClicked = false;
            else _MouseInHotZone = IsPointInHotZone(x, y);
        }

        /// <summary>
        /// The rectangle is recomputed from the current client area on each call, so hit testing
        /// follows resizes. Example: XP style, a horizontal 200×8 bar at 10% gives 20, capped to 19
        /// and starting at 90, so x from 90 to 108 hits.
        /// </summary>
        public bool IsPointInHotZone(int x, int y)
        {
            if (_HotZone != null)
            {
                return _HotZone.CalculateHotZoneRect(ClientRectangle).Contains(x, y);
            }

            return false;
        }
        #endregion

        #endregion

        // WinForms' SplitterEventArgs carries no Cancel: a move found below DefaultMinSize while
        // moving is remembered here, and OnSplitterMoved then leaves the control's size as it was.
        private bool _splitterMoveCancel;

        /// <summary>
        /// Called for each position during a drag and overwrites the flag every time, so the last
        /// position before release decides. The limit test sets the flag first; the DefaultMinSize
        /// test can only add a cancel, never clear one.
        /// </summary>
        protected override void OnSplitterMoving(SplitterEventArgs sevent)
        {
            // DefaultMinSize of Size.Empty (0,0) turns the check off. Both directions read SplitY;
            // Width is the limit for Horizontal and Height otherwise. Example: minimum (120,80),
            // Horizontal, SplitY 100 cancels the move.
            _splitterMoveCancel = (SplitterMinY > 0 && sevent.SplitY < SplitterMinY) || (SplitterMaxY > 0 && sevent.SplitY > SplitterMaxY);
            if (DefaultMinSize != Size.Empty)
            {
                if (CalculateSplitterDirection() == cxSplitterDirection.Horizontal)
                {
                    if (sevent.SplitY < DefaultMinSize.Width)
                    {
                        _splitterMoveCancel = true;
                    }
                }
                else if (sevent.SplitY < DefaultMinSize.Height)
                {
                    _splitterMoveCancel = true;
                }
            }
        }
        /// <summary>
        /// Horizontal sets Width to SplitY, otherwise Height, and only a changed size triggers
        /// PerformLayout. Example: Horizontal, Width 150, SplitY 200 gives Width 200 and one layout
        /// pass; SplitY 150 does nothing. The flag isn't reset here; the next OnSplitterMoving
        /// overwrites it.
        /// </summary>
        protected override void OnSplitterMoved(SplitterEventArgs sevent)
        {
            if (Control != null && !_splitterMoveCancel)
            {
                if (CalculateSplitterDirection() == cxSplitterDirection.Horizontal)
                {
                    if (Control.Width != sevent.SplitY)
                    {
                        Control.Width = sevent.SplitY;
                        // Lays out the control's children at once for its new size.
                        Control.PerformLayout();
                    }
                }
                else
                {
                    if (Control.Height != sevent.SplitY)
                    {
                        Control.Height = sevent.SplitY;
                        Control.PerformLayout();
                    }
                }
            }
            // Each control in Parents is laid out after the associated control, if any, has been
            // resized; a cancelled move skips them as well.
            if (Parents != null && !_splitterMoveCancel)
                foreach (Control control in Parents)
                    control.PerformLayout();
        }
        #endregion
    }
}
