/*
 * Draws a flat thumb on a transparent track and turns mouse input into an integer Value between
 * UserMinimum and UserMaximum. Thumb length and position are computed from TrackLength, Range and
 * OwnerWidth on every paint and mouse event, and ValueAt maps a thumb position back to a value.
 * Every value change goes through the Value setter, which clamps and raises ValueChanged. ScrollTo
 * wraps the setter for mouse input and also raises Scroll.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik
{
    /// <summary>
    /// A thin, flat scroll bar the CalmeVik lists draw over their own: a track and a thumb whose
    /// length follows the share of the content the owner shows. <see cref="Scroll"/> tells of the
    /// user's moves only, <see cref="ValueChanged"/> of every change of <see cref="Value"/>.
    /// </summary>
    [ToolboxItem(false)]
    public class CxScrollBar : Control
    {
        /// <summary>The thickness a bar has unless set otherwise.</summary>
        public const int ThicknessConst = 9;

        /// <summary>
        /// Lower bound for the thumb, so a large range still leaves a thumb to grab unless the
        /// track itself is shorter.
        /// </summary>
        private const int MinimumThumbLength = 16;

        private Orientation _orientation = Orientation.Vertical;
        private int _userMinimum;
        private int _userMaximum;
        private int _value;
        private int _thickness = ThicknessConst;
        private bool _hover;
        private bool _dragging;
        /// <summary>
        /// Distance from the thumb's start to the grab point, kept during a drag so that the thumb
        /// does not jump under the cursor.
        /// </summary>
        private int _dragOffset;

        public CxScrollBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            ThumbColor = Color.FromArgb(139, 139, 139);
            ThumbHoverColor = Color.FromArgb(118, 118, 118);
            ThumbBorderColor = Color.Transparent;
            BackColor = Color.Transparent;
        }

        /// <summary>The user moved the thumb (drag, click on the track or the wheel).</summary>
        public event EventHandler Scroll;

        /// <summary><see cref="Value"/> changed, by the user or by code.</summary>
        public event EventHandler ValueChanged;

        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; Invalidate(); }
        }

        public int UserMinimum
        {
            get { return _userMinimum; }
            // Re-assigning Value clamps the position into the new range and raises ValueChanged if
            // that moves it.
            set { _userMinimum = value; Value = _value; Invalidate(); }
        }

        public int UserMaximum
        {
            get { return _userMaximum; }
            set { _userMaximum = value; Value = _value; Invalidate(); }
        }

        /// <summary>Same as <see cref="UserMaximum"/>.</summary>
        public int Maximum
        {
            get { return UserMaximum; }
            set { UserMaximum = value; }
        }

        /// <summary>The position, kept between <see cref="UserMinimum"/> and <see cref="UserMaximum"/>.</summary>
        public int Value
        {
            get { return _value; }
            set
            {
                // The upper bound is never below the minimum, so a maximum under the minimum pins
                // Value there: with 10 and 5 every value becomes 10. A value that clamps to the
                // current one raises no event.
                int clamped = Math.Max(_userMinimum, Math.Min(Math.Max(_userMinimum, _userMaximum), value));
                if (clamped == _value) return;
                _value = clamped;
                Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The owner's visible extent along the bar (0: unknown); the thumb shows its share.</summary>
        public int OwnerWidth { get; set; }

        public int Thickness
        {
            get { return _thickness; }
            set { _thickness = value; Invalidate(); }
        }

        /// <summary>Same as <see cref="Thickness"/>.</summary>
        public int ScrollBarThickness
        {
            get { return Thickness; }
            set { Thickness = value; }
        }

        public Color ThumbColor { get; set; }

        /// <summary>The thumb under the mouse or being dragged.</summary>
        public Color ThumbHoverColor { get; set; }

        /// <summary>Same as <see cref="ThumbHoverColor"/>.</summary>
        public Color ThumbActiveColor
        {
            get { return ThumbHoverColor; }
            set { ThumbHoverColor = value; }
        }

        public Color ThumbBorderColor { get; set; }

        /// <summary>Same as <see cref="ThumbBorderColor"/>.</summary>
        public Color BorderColor
        {
            get { return ThumbBorderColor; }
            set { ThumbBorderColor = value; }
        }

        private bool Vertical { get { return _orientation == Orientation.Vertical; } }

        private int TrackLength { get { return Vertical ? ClientSize.Height : ClientSize.Width; } }

        private int Range { get { return Math.Max(0, _userMaximum - _userMinimum); } }

        private int ThumbLength
        {
            get
            {
                int track = TrackLength;
                int page = OwnerWidth > 0 ? OwnerWidth : Math.Max(1, track);
                // The thumb's share of the track is page / (page + Range), computed in long: track
                // 200, OwnerWidth 100 and Range 300 give 200 * 100 / 400 = 50. With OwnerWidth 0
                // the page is the track, so Range 0 fills it.
                int length = (int)((long)track * page / Math.Max(1, page + Range));
                return Math.Min(track, Math.Max(MinimumThumbLength, length));
            }
        }

        private int ThumbStart
        {
            get
            {
                int free = TrackLength - ThumbLength;
                // The thumb moves over the free length in proportion to the value: free 150 and
                // Value 150 of 0..300 give 75.
                return Range == 0 || free <= 0 ? 0 : (int)((long)free * (_value - _userMinimum) / Range);
            }
        }

        private Rectangle ThumbBounds
        {
            get
            {
                int across = Math.Min(_thickness, Vertical ? ClientSize.Width : ClientSize.Height);
                return Vertical
                    ? new Rectangle((ClientSize.Width - across) / 2, ThumbStart, across, ThumbLength)
                    : new Rectangle(ThumbStart, (ClientSize.Height - across) / 2, ThumbLength, across);
            }
        }

        private int ValueAt(int thumbStart)
        {
            int free = TrackLength - ThumbLength;
            // The inverse of ThumbStart, with rounding, so a start of 75 maps back to 150;
            // positions beyond the track give out-of-range values, which the Value setter clamps.
            return free <= 0 ? _userMinimum : _userMinimum + (int)Math.Round((double)Range * thumbStart / free);
        }

        private void ScrollTo(int value)
        {
            int old = _value;
            Value = value;
            // Scroll fires only when the value really moved, after the ValueChanged raised by the
            // setter.
            if (_value != old) Scroll?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle thumb = ThumbBounds;
            if (thumb.Width <= 0 || thumb.Height <= 0) return;
            using (var brush = new SolidBrush(_hover || _dragging ? ThumbHoverColor : ThumbColor))
                e.Graphics.FillRectangle(brush, thumb);
            // The border is drawn only when it is not fully transparent, one pixel smaller because
            // DrawRectangle covers an extra pixel on the right and bottom.
            if (ThumbBorderColor.A > 0)
                using (var pen = new Pen(ThumbBorderColor))
                    e.Graphics.DrawRectangle(pen, thumb.X, thumb.Y, thumb.Width - 1, thumb.Height - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            int at = Vertical ? e.Y : e.X;
            Rectangle thumb = ThumbBounds;
            if (thumb.Contains(e.Location))
            {
                _dragging = true;
                _dragOffset = at - ThumbStart;
                // Capture keeps mouse moves and the release arriving while the pointer is outside
                // the bar.
                Capture = true;
                Invalidate();
                return;
            }
            // A click on the track moves one thumb length towards the click.
            int page = Math.Max(1, (int)((long)Range * ThumbLength / Math.Max(1, TrackLength)));
            ScrollTo(at < ThumbStart ? _value - page : _value + page);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
            {
                ScrollTo(ValueAt((Vertical ? e.Y : e.X) - _dragOffset));
                return;
            }
            bool hover = ThumbBounds.Contains(e.Location);
            if (hover != _hover) { _hover = hover; Invalidate(); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_dragging) return;
            _dragging = false;
            Capture = false;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hover) { _hover = false; Invalidate(); }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Wheel up, a positive Delta, lowers the value by the system's lines per notch, taken
            // as at least one; each wheel event moves one such step whatever the size of Delta.
            ScrollTo(_value - Math.Sign(e.Delta) * Math.Max(1, SystemInformation.MouseWheelScrollLines));
        }
    }
}
