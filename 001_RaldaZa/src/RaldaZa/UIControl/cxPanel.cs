/*
 * Paints a panel's border as nested bevels, drawn from the outside in. OnPaint keeps one
 * rectangle, starting at the client area; each Frame3D call draws around it and then shrinks it
 * through its ref parameter, so the order of calls decides where each ring lands. DoRect and
 * AdjustColors supply the colour pairs between frames. The area left inside is filled with
 * BackColor, and a final Control-coloured outline is drawn BevelWidth in from the edge.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace RaldaZa.UIControl
{
    /// <summary>
    /// Setting a bevel property doesn't call Invalidate, so a change shows only at the next paint.
    /// </summary>
    public class cxPanel:Panel
    {
        public cxPanel()
            : base()
        {
        }
        private PanelBevel _BevelInner;
        public PanelBevel BevelInner
        {
            get { return _BevelInner; }
            set { _BevelInner = value; }
        }


        private PanelBevel _BevelOuter;
        public PanelBevel BevelOuter
        {
            get { return _BevelOuter; }
            set { _BevelOuter = value; }
        }

        /// <summary>
        /// Starts at 0 because the constructor sets nothing. The setter turns any value under 1
        /// into 1, so 0 or -5 become 1.
        /// </summary>
        private int _BevelWidth;
        public int BevelWidth
        {
            get
            {
                return _BevelWidth;
            }
            set
            {
                if (value < 1)
                {
                    value = 1;
                }
                _BevelWidth = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Rectangle clientRectangle = ClientRectangle;
            Color controlText = SystemColors.ControlText;
            Color controlLight = SystemColors.ControlLight;
            Color controlLightLight = SystemColors.ControlLightLight;
            Color controlDark = SystemColors.ControlDark;
            Color controlDarkDark = SystemColors.ControlDarkDark;
            Color background = this.BackColor;
            // Outer ring: one frame, then a full rectangle via DoRect on the shrunk area, then a
            // second frame. For both Raised and Lowered, AdjustColors swaps the pair, so the
            // second frame uses the first frame's colours the other way round. Example: a 100×50
            // client area becomes (1,1,98,48) after the first frame and (2,2,96,46) after the
            // second.
            if (_BevelOuter != PanelBevel.None)
            {
                Color color = _BevelOuter == PanelBevel.Lowered ? controlDarkDark : controlLightLight;
                Color buttonShadow = _BevelOuter == PanelBevel.Lowered ? controlLightLight : controlDarkDark;
                Frame3D(graphics, ref clientRectangle, color, buttonShadow, 1);
                DoRect(graphics, clientRectangle, color, buttonShadow);
                AdjustColors(_BevelOuter, ref color, ref buttonShadow);
                Frame3D(graphics, ref clientRectangle, color, buttonShadow, 1);
            }
            // Extra width: the current area is filled with BackColor, then a background-coloured
            // frame BevelWidth−1 thick moves the rectangle inward. BevelWidth 3 shrinks it by 2
            // more on each side.
            if (_BevelOuter != PanelBevel.None && _BevelWidth > 1)
            {
                graphics.FillRectangle(new SolidBrush(background), clientRectangle);
                Frame3D(graphics, ref clientRectangle, background,
                    background, _BevelWidth - 1);
            }
            // The inner ring is drawn for every BevelInner value. For None (as for Lowered)
            // top/left get ControlLightLight and bottom/right ControlDarkDark. AdjustColors hands
            // back the same pair it gets for each value, so both inner frames match.
            Color color2 = _BevelInner == PanelBevel.Raised ? controlDarkDark : controlLightLight;
            Color buttonShadow2 = _BevelInner == PanelBevel.Raised ? controlLightLight : controlDarkDark;
            Frame3D(graphics, ref clientRectangle, color2, buttonShadow2, 1);
            DoRect(graphics, clientRectangle, color2, buttonShadow2);
            AdjustColors(_BevelInner, ref color2, ref buttonShadow2);
            Frame3D(graphics, ref clientRectangle, color2, buttonShadow2, 1);
            graphics.FillRectangle(new SolidBrush(background), clientRectangle);
            // Starts again from the full client area, not the shrunk rectangle, so this outline
            // sits BevelWidth pixels in from the edge whatever bevels were drawn; with BevelWidth
            // 0 there is no inset.
            Rectangle rectangle2 = ClientRectangle;
            InflateRect(ref rectangle2, -BevelWidth, -BevelWidth);
            graphics.DrawRectangle(SystemPens.Control, rectangle2);
            // Runs after the border, so whatever the Paint event draws lands on top of it.
            base.OnPaint(e);
        }
        /// <summary>
        /// Sets the pair only for Raised or Lowered; any other value leaves both refs as passed.
        /// </summary>
        private void AdjustColors(PanelBevel Bevel, ref Color TopColor, ref Color BottomColor)
        {
            if (Bevel == PanelBevel.Raised)
            {
                TopColor = SystemColors.ControlDarkDark;
                BottomColor = SystemColors.ControlLightLight;
            }
            else if (Bevel == PanelBevel.Lowered)
            {
                TopColor = SystemColors.ControlLightLight;
                BottomColor = SystemColors.ControlDarkDark;
            }
        }

        /// <summary>
        /// Draws the top and left edges with TopColor, and the bottom and right edges at Left+Width
        /// and Top+Height with BottomColor. Every line is one pixel thick whatever Width is; Width
        /// only shortens the top and left lines and sets how far Rect shrinks on all four sides.
        /// Example: (0,0,100,50) with Width 1 becomes (1,1,98,48).
        /// </summary>
        protected void Frame3D(Graphics Canvas, ref Rectangle Rect, Color TopColor,
            Color BottomColor, int Width)
        {
            Pen lpPen;
            // A colour whose ARGB value equals a system colour uses the matching SystemPens pen;
            // any other colour gets a new Pen.
            if (TopColor.ToArgb().Equals(SystemColors.ControlLightLight.ToArgb()))
                lpPen = SystemPens.ControlLightLight;
            else if (TopColor.ToArgb().Equals(SystemColors.ControlLight.ToArgb()))
                lpPen = SystemPens.ControlLight;
            else if (TopColor.ToArgb().Equals(SystemColors.ControlDark.ToArgb()))
                lpPen = SystemPens.ControlDark;
            else if (TopColor.ToArgb().Equals(SystemColors.ControlDarkDark.ToArgb()))
                lpPen = SystemPens.ControlDarkDark;
            else
                lpPen = new Pen(TopColor);
            Pen pen;
            if (BottomColor.ToArgb().Equals(SystemColors.ControlLightLight.ToArgb()))
                pen = SystemPens.ControlLightLight;
            else if (BottomColor.ToArgb().Equals(SystemColors.ControlLight.ToArgb()))
                pen = SystemPens.ControlLight;
            else if (BottomColor.ToArgb().Equals(SystemColors.ControlDark.ToArgb()))
                pen = SystemPens.ControlDark;
            else if (BottomColor.ToArgb().Equals(SystemColors.ControlDarkDark.ToArgb()))
                pen = SystemPens.ControlDarkDark;
            else
                pen = new Pen(BottomColor);
            int num = Rect.Left;
            int num2 = Rect.Top;
            int width = Rect.Width;
            int height = Rect.Height;
            Canvas.DrawLine(lpPen, num, num2,
                num + width - Width, num2);
            Canvas.DrawLine(lpPen, num, num2, num,
                num2 + height - Width);
            Canvas.DrawLine(pen, num, num2 + height,
                num + width, num2 + height);
            Canvas.DrawLine(pen, num + width, num2,
                num + width, num2 + height);
            Rect.Inflate(-Width, -Width);
        }


        /// <summary>
        /// Outlines Rect in TopColor, then redraws the right edge and then the top edge with
        /// BottomColor. Those two sides end in BottomColor, while the left and bottom keep
        /// TopColor. Rect is a copy, so the caller's rectangle doesn't move.
        /// </summary>
        private void DoRect(Graphics Canvas, Rectangle Rect, Color TopColor,
            Color BottomColor)
        {
            Pen lpPen;
            if (TopColor.ToArgb().Equals(SystemColors.ControlLightLight.ToArgb()))
                lpPen = SystemPens.ControlLightLight;
            else if (TopColor.ToArgb().Equals(SystemColors.ControlLight.ToArgb()))
                lpPen = SystemPens.ControlLight;
            else if (TopColor.ToArgb().Equals(SystemColors.ControlDark.ToArgb()))
                lpPen = SystemPens.ControlDark;
            else if (TopColor.ToArgb().Equals(SystemColors.ControlDarkDark.ToArgb()))
                lpPen = SystemPens.ControlDarkDark;
            else
                lpPen = new Pen(TopColor);
            Pen pen;
            if (BottomColor.ToArgb().Equals(SystemColors.ControlLightLight.ToArgb()))
                pen = SystemPens.ControlLightLight;
            else if (BottomColor.ToArgb().Equals(SystemColors.ControlLight.ToArgb()))
                pen = SystemPens.ControlLight;
            else if (BottomColor.ToArgb().Equals(SystemColors.ControlDark.ToArgb()))
                pen = SystemPens.ControlDark;
            else if (BottomColor.ToArgb().Equals(SystemColors.ControlDarkDark.ToArgb()))
                pen = SystemPens.ControlDarkDark;
            else
                pen = new Pen(BottomColor);
            Canvas.DrawRectangle(lpPen, Rect);
            Point[] points = new Point[]
			{
				new Point(Rect.Right, Rect.Bottom), new Point(Rect.Right, Rect.Top),
				new Point(Rect.Left, Rect.Top)
			};
            Canvas.DrawLines(pen, points);
        }
        /// <summary>
        /// Rectangle is a struct, so the ref is what lets the caller's copy change. Negative dx and
        /// dy shrink it on each side.
        /// </summary>
        private void InflateRect(ref Rectangle Rect, int dx, int dy)
        {
            Rect.Inflate(dx, dy);
        }
    }
}
