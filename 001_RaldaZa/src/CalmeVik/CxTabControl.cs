/*
 * Owner-draws a WinForms tab control: with user painting on and background erasing left empty,
 * OnPaint fills the header strip and content area, draws every tab as a rounded path with its icon
 * and text, and draws an optional outer border last. Each tab's radius comes from
 * GetItemCornerRadius, which looks first at a CxTabPage's own radius, then at a per-page
 * dictionary entry, then at the control-wide ItemCornerRadius. DisplayRectangle is moved down by
 * HeaderHeight plus SelectedHeaderExtraHeight, and painting splits header from content at that
 * edge. The window's visual-style theme is cleared when the handle is created, when BorderWidth
 * changes, when a control is added, and after paint messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalmeVik;

[ProvideProperty("ItemCornerRadius", typeof(TabPage))]
[ToolboxItem(true)]
[DefaultEvent("SelectedIndexChanged")]
public class CxTabControl : TabControl
{
    private struct RECT
    {
        public int Left;

        public int Top;

        public int Right;

        public int Bottom;
    }

    private Color _headerBackColor = Color.FromArgb(245, 245, 247);

    /// <summary>
    /// Transparent by default: PaintAll fills BackColor first and this color over it, so a
    /// transparent value leaves BackColor showing.
    /// </summary>
    private Color _contentBackColor = Color.Transparent;

    private Color _itemBackColor = Color.FromArgb(245, 245, 247);

    private Color _itemSelectedBackColor = Color.White;

    private Color _itemForeColor = Color.Black;

    private Color _itemSelectedForeColor = Color.Black;

    private Color _headerBottomColor = Color.FromArgb(158, 158, 158);

    private bool _headerBottomVisible = true;

    /// <summary>
    /// 0 turns the outer border off in PaintOuterEdge.
    /// </summary>
    private int _borderWidth = 0;

    private Color _borderColor = Color.FromArgb(140, 140, 140);

    /// <summary>
    /// 0 skips all tab outlines in DrawTab.
    /// </summary>
    private int _itemBorderWidth = 0;

    private Color _itemBorderColor = Color.Gray;

    /// <summary>
    /// When false, the selected tab gets no outline at all and every other tab is outlined without
    /// its bottom edge.
    /// </summary>
    private bool _itemBorderBottomVisible = true;

    /// <summary>
    /// Control-wide fallback radius; the constructor sets it to 12,12,0,0 and subscribes to its
    /// Changed event.
    /// </summary>
    private CornerRadius _itemCornerRadius;

    /// <summary>
    /// Per-page radii set through SetItemCornerRadius; OnControlRemoved drops a page's entry.
    /// </summary>
    private readonly Dictionary<TabPage, CornerRadius> _itemCornerRadiusByPage;

    private int _headerSpacing = 4;

    private int _headerHeight = 32;

    private int _selectedHeaderExtraHeight = 3;

    private Font? _headerFont;

    /// <summary>
    /// Called with empty strings to strip the visual-style theme from this window.
    /// </summary>
    [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
    private static extern int SetWindowTheme(IntPtr hWnd, string appName, string partList);

    public CxTabControl()
    {
        // UserPaint sends all drawing through OnPaint, and AllPaintingInWmPaint with double
        // buffering skips a separate erase pass.
        SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, value: true);
        // With this style off, assigning a transparent BackColor throws, so BackColor stays
        // opaque.
        SetStyle(ControlStyles.SupportsTransparentBackColor, value: false);
        // Padding enlarges each native tab rectangle; GetVisualTabBounds then shortens it by 10
        // px.
        base.Padding = new Point(24, 12);
        _itemCornerRadius = new CornerRadius(12, 12, 0, 0);
        // Subscribing here makes in-place edits to the default radius repaint the control.
        _itemCornerRadius.Changed += OnItemCornerRadiusChanged;
        _itemCornerRadiusByPage = new Dictionary<TabPage, CornerRadius>();
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        // A failing native call, for example when uxtheme cannot be loaded, is ignored;
        // ApplyBorderTheme then makes the same call again.
        try
        {
            SetWindowTheme(base.Handle, string.Empty, string.Empty);
        }
        catch
        {
        }
        ApplyBorderTheme();
    }

    [Category("Appearance")]
    public Color HeaderBackColor
    {
        get
        {
            return _headerBackColor;
        }
        set
        {
            _headerBackColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    public Color ContentBackColor
    {
        get
        {
            return _contentBackColor;
        }
        set
        {
            _contentBackColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    public Color ItemBackColor
    {
        get
        {
            return _itemBackColor;
        }
        set
        {
            _itemBackColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    public Color ItemSelectedBackColor
    {
        get
        {
            return _itemSelectedBackColor;
        }
        set
        {
            _itemSelectedBackColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    public Color ItemForeColor
    {
        get
        {
            return _itemForeColor;
        }
        set
        {
            _itemForeColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    public Color ItemSelectedForeColor
    {
        get
        {
            return _itemSelectedForeColor;
        }
        set
        {
            _itemSelectedForeColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    public Color HeaderBottomColor
    {
        get
        {
            return _headerBottomColor;
        }
        set
        {
            _headerBottomColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    [DefaultValue(true)]
    public bool HeaderBottomVisible
    {
        get
        {
            return _headerBottomVisible;
        }
        set
        {
            _headerBottomVisible = value;
            Invalidate();
        }
    }

    [DefaultValue(0)]
    [Category("Appearance")]
    public int BorderWidth
    {
        get
        {
            return _borderWidth;
        }
        // Negative values clamp to 0, which turns the border off; ApplyBorderTheme runs before the
        // repaint.
        set
        {
            _borderWidth = Math.Max(0, value);
            ApplyBorderTheme();
            Invalidate();
        }
    }

    [Category("Appearance")]
    public Color BorderColor
    {
        get
        {
            return _borderColor;
        }
        set
        {
            _borderColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    [DefaultValue(0)]
    public int ItemBorderWidth
    {
        get
        {
            return _itemBorderWidth;
        }
        set
        {
            _itemBorderWidth = Math.Max(0, value);
            Invalidate();
        }
    }

    [Category("Appearance")]
    public Color ItemBorderColor
    {
        get
        {
            return _itemBorderColor;
        }
        set
        {
            _itemBorderColor = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    [DefaultValue(true)]
    public bool ItemBorderBottomVisible
    {
        get
        {
            return _itemBorderBottomVisible;
        }
        set
        {
            _itemBorderBottomVisible = value;
            Invalidate();
        }
    }

    [Category("Appearance")]
    public CornerRadius ItemCornerRadius
    {
        get
        {
            return _itemCornerRadius;
        }
        // Null becomes a new all-zero radius. The comparison is by reference, since CornerRadius
        // does not override equality. The handler moves from the old object to the new one, so
        // only edits to the current object repaint this control.
        set
        {
            if (value == null)
            {
                value = new CornerRadius(0);
            }
            if (_itemCornerRadius != value)
            {
                _itemCornerRadius.Changed -= OnItemCornerRadiusChanged;
                _itemCornerRadius = value;
                _itemCornerRadius.Changed += OnItemCornerRadiusChanged;
                Invalidate();
            }
        }
    }

    private void OnItemCornerRadiusChanged(object? sender, EventArgs e)
    {
        Invalidate();
    }

    [Description("The corner radius used to draw this tab page header.")]
    [Category("Appearance")]
    public void SetItemCornerRadius(TabPage? page, CornerRadius radius)
    {
        if (page == null)
        {
            throw new ArgumentNullException("page");
        }
        if (radius == null)
        {
            radius = new CornerRadius(0);
        }
        _itemCornerRadiusByPage[page] = radius;
        Invalidate();
    }

    /// <summary>
    /// Valid indexes run from 0 to TabPages.Count - 1; anything else throws before the page
    /// overload is reached.
    /// </summary>
    public void SetItemCornerRadius(int index, CornerRadius radius)
    {
        if (index < 0 || index >= base.TabPages.Count)
        {
            throw new ArgumentOutOfRangeException("index");
        }
        SetItemCornerRadius(base.TabPages[index], radius);
    }

    /// <summary>
    /// Resolves a page's radius in order: a CxTabPage's own ItemCornerRadius (all zeros if null),
    /// then its dictionary entry, then the control-wide value. For example, a plain TabPage with no
    /// entry on a default control gets 12,12,0,0. The stored object itself is returned, not a copy.
    /// </summary>
    [Category("Appearance")]
    [Description("The corner radius used to draw this tab page header.")]
    public CornerRadius GetItemCornerRadius(TabPage? page)
    {
        if (page == null)
        {
            throw new ArgumentNullException("page");
        }
        if (page is CxTabPage cxTabPage)
        {
            return cxTabPage.ItemCornerRadius ?? new CornerRadius(0);
        }
        CornerRadius radius;
        // When the page has no entry, the control-level ItemCornerRadius is used.
        CornerRadius result = _itemCornerRadiusByPage.TryGetValue(page, out radius) ? radius : _itemCornerRadius;
        if (result == null)
        {
            return new CornerRadius(0);
        }
        return result;
    }

    public CornerRadius GetItemCornerRadius(int index)
    {
        if (index < 0 || index >= base.TabPages.Count)
        {
            throw new ArgumentOutOfRangeException("index");
        }
        return GetItemCornerRadius(base.TabPages[index]);
    }

    /// <summary>
    /// Stores an all-zero override rather than deleting the entry, so the page draws square corners
    /// afterward instead of using the control-wide radius.
    /// </summary>
    public void ResetItemCornerRadius(TabPage? page)
    {
        if (page == null)
        {
            throw new ArgumentNullException("page");
        }
        SetItemCornerRadius(page, null);
        Invalidate();
    }

    /// <summary>
    /// Reports true only for TabPage objects.
    /// </summary>
    public bool CanExtend(object extendee)
    {
        return extendee is TabPage;
    }

    /// <summary>
    /// Width removed from each unselected tab in GetVisualTabBounds, so gaps show between tabs; the
    /// selected tab keeps its full width.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(4)]
    public int HeaderSpacing
    {
        get
        {
            return _headerSpacing;
        }
        set
        {
            _headerSpacing = Math.Max(0, value);
            Invalidate();
        }
    }

    /// <summary>
    /// Values below 20 become 20. Added to SelectedHeaderExtraHeight, it sets how far
    /// DisplayRectangle moves down and how far the selected tab grows.
    /// </summary>
    [Category("Appearance")]
    [DefaultValue(32)]
    public int HeaderHeight
    {
        get
        {
            return _headerHeight;
        }
        set
        {
            _headerHeight = Math.Max(20, value);
            Invalidate();
        }
    }

    /// <summary>
    /// Clamped to 0 or more and added to HeaderHeight wherever the header size is computed.
    /// </summary>
    [Description("Additional height drawn above the selected tab header.")]
    [DefaultValue(3)]
    [Browsable(true)]
    [Category("Appearance")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int SelectedHeaderExtraHeight
    {
        get
        {
            return _selectedHeaderExtraHeight;
        }
        set
        {
            _selectedHeaderExtraHeight = Math.Max(0, value);
            Invalidate();
        }
    }

    /// <summary>
    /// Null makes DrawIconAndText use the control's Font.
    /// </summary>
    [Category("Appearance")]
    public Font? HeaderFont
    {
        get
        {
            return _headerFont;
        }
        set
        {
            _headerFont = value;
            Invalidate();
        }
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            // -33 is ~0x20, so this clears WS_EX_TRANSPARENT from the extended style before the
            // window is created.
            createParams.ExStyle &= -33;
            return createParams;
        }
    }

    /// <summary>
    /// Moves the base content area down by HeaderHeight + SelectedHeaderExtraHeight, at least 20.
    /// With the defaults, 32 + 3 = 35, so a base rectangle at Y=30 with height 200 becomes Y=65
    /// with height 165. Y is capped at the old Bottom and height at 0, so a short control gives an
    /// empty area instead of a negative height.
    /// </summary>
    public override Rectangle DisplayRectangle
    {
        get
        {
            Rectangle displayRectangle = base.DisplayRectangle;
            int num = Math.Max(HeaderHeight + SelectedHeaderExtraHeight, 20);
            displayRectangle.Y = Math.Min(displayRectangle.Bottom, displayRectangle.Y + num);
            displayRectangle.Height = Math.Max(0, displayRectangle.Height - num);
            return displayRectangle;
        }
    }

    /// <summary>
    /// After the base adds the control, any writable bool property named DrawCustomBorder is set to
    /// false through reflection; lookup or set errors are ignored.
    /// </summary>
    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        bool result = false;
        try
        {
            if (e.Control != null)
            {
                Type? type = e.Control.GetType();
                PropertyInfo? property = type?.GetProperty("DrawCustomBorder");
                if (property != null && property.PropertyType == typeof(bool) && property.CanWrite)
                {
                    property.SetValue(e.Control, result, null);
                }
            }
        }
        catch
        {
        }
        ApplyBorderTheme();
    }

    protected override void OnControlRemoved(ControlEventArgs e)
    {
        // The page's override is dropped before base processing, so a page added again later uses
        // the control-wide radius; DrawCustomBorder is then set to false as in OnControlAdded.
        _itemCornerRadiusByPage.Remove(e.Control as TabPage);
        base.OnControlRemoved(e);
        if (e.Control == null)
        {
            return;
        }
        bool result = false;
        try
        {
            Type? type = e.Control.GetType();
            PropertyInfo? property = type?.GetProperty("DrawCustomBorder");
            if (property != null && property.PropertyType == typeof(bool) && property.CanWrite)
            {
                property.SetValue(e.Control, result, null);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Left empty because PaintAll covers the whole client area itself.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Antialiasing is off, so rounded corners get hard pixel edges, while text still uses
        // ClearType grid fitting.
        e.Graphics.SmoothingMode = SmoothingMode.None;
        e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        e.Graphics.PixelOffsetMode = PixelOffsetMode.None;
        e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        PaintAll(e.Graphics, base.ClientRectangle);
    }

    /// <summary>
    /// Paints back to front: the header strip, BackColor and then ContentBackColor below it, the
    /// optional separator line, each tab in index order (later tabs paint over earlier ones where
    /// they overlap), and the outer border last.
    /// </summary>
    private void PaintAll(Graphics g, Rectangle cr)
    {
        // DisplayRectangle.Top clamped into the client area: with client height 300, a Top of 65
        // gives 65, and a Top of 400 gives 300 with an empty content fill.
        int headerBottom = Math.Max(cr.Top, Math.Min(cr.Bottom, DisplayRectangle.Top));
        using (SolidBrush headerBrush = new SolidBrush(HeaderBackColor))
        {
            g.FillRectangle(headerBrush, cr.Left, cr.Top, cr.Width, headerBottom - cr.Top);
        }
        using (SolidBrush baseBrush = new SolidBrush(BackColor))
        {
            g.FillRectangle(baseBrush, cr.Left, headerBottom, cr.Width, cr.Bottom - headerBottom);
        }
        using (SolidBrush contentBrush = new SolidBrush(ContentBackColor))
        {
            g.FillRectangle(contentBrush, cr.Left, headerBottom, cr.Width, cr.Bottom - headerBottom);
        }
        // The line uses the last header row (headerBottom - 1) and is skipped when the header has
        // no height.
        if (HeaderBottomVisible && headerBottom > cr.Top)
        {
            using Pen linePen = new Pen(HeaderBottomColor);
            g.DrawLine(linePen, cr.Left, headerBottom - 1, cr.Right - 1, headerBottom - 1);
        }
        for (int i = 0; i < base.TabPages.Count; i++)
        {
            DrawTab(g, i);
        }
        PaintOuterEdge(g, cr);
    }

    protected override void WndProc(ref Message m)
    {
        // The base handles the message first; WM_PAINT (15) and WM_GETMINMAXINFO (36) then clear
        // the theme again.
        base.WndProc(ref m);
        if (m.Msg == 15 || m.Msg == 36)
        {
            ApplyBorderTheme();
        }
    }

    private void ApplyBorderTheme()
    {
        // Without this check, reading Handle would create the window; errors from the native call
        // are ignored.
        if (base.IsHandleCreated && !base.IsDisposed)
        {
            try
            {
                SetWindowTheme(base.Handle, string.Empty, string.Empty);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Draws only when BorderWidth &gt; 0 and at least one tab exists. GDI+ centers the pen on the
    /// line, so the rectangle is inset by half the width: width 4 on a 200x100 area gives
    /// (2,2,196,96). The selected tab's native rectangle is clipped out so the border does not
    /// cross it, and the saved state keeps that clip from reaching later drawing.
    /// </summary>
    private void PaintOuterEdge(Graphics g, Rectangle bounds)
    {
        if (BorderWidth > 0 && base.TabCount != 0)
        {
            Rectangle rectangle = new Rectangle(bounds.Left + BorderWidth / 2, bounds.Top + BorderWidth / 2, bounds.Width - BorderWidth, bounds.Height - BorderWidth);
            Rectangle clipRectangle = base.GetTabRect(base.SelectedIndex);
            GraphicsState state = g.Save();
            try
            {
                g.SetClip(clipRectangle, CombineMode.Exclude);
                using Pen pen = new Pen(BorderColor, BorderWidth);
                g.DrawRectangle(pen, rectangle);
            }
            finally
            {
                g.Restore(state);
            }
        }
    }

    /// <summary>
    /// Fills the tab's visual bounds with a rounded path in the selected or normal color, then
    /// outlines it, then draws the icon and text on top. The radius is resolved again and copied
    /// through NormalizeCornerRadius for each path.
    /// </summary>
    private void DrawTab(Graphics g, int index)
    {
        TabPage tabPage = base.TabPages[index];
        Rectangle tabRect = GetVisualTabBounds(index, GetTabRect(index));
        bool isSelected = index == base.SelectedIndex;
        int itemBorderWidth = ItemBorderWidth;
        Color backColor = (isSelected ? ItemSelectedBackColor : ItemBackColor);
        using (SolidBrush brush = new SolidBrush(backColor))
        {
            CornerRadius cornerRadius = NormalizeCornerRadius(GetItemCornerRadius(index));
            using GraphicsPath path = RoundedPath(tabRect, cornerRadius);
            g.FillPath(brush, path);
        }
        // Unselected tabs are outlined whenever ItemBorderWidth > 0; the selected tab is outlined
        // only when ItemBorderBottomVisible is true.
        if ((!isSelected || ItemBorderBottomVisible) && itemBorderWidth > 0)
        {
            Color color = ItemBorderColor;
            using Pen pen = new Pen(color, itemBorderWidth);
            if (ItemBorderBottomVisible)
            {
                CornerRadius cornerRadius2 = NormalizeCornerRadius(GetItemCornerRadius(index));
                using GraphicsPath path2 = RoundedPath(tabRect, cornerRadius2);
                g.DrawPath(pen, path2);
            }
            else
            {
                CornerRadius cornerRadius3 = NormalizeCornerRadius(GetItemCornerRadius(index));
                DrawTabBorderWithoutBottom(g, tabRect, cornerRadius3, pen);
            }
        }
        Color foreColor = (isSelected ? ItemSelectedForeColor : ItemForeColor);
        DrawIconAndText(g, tabRect, tabPage, foreColor);
    }

    /// <summary>
    /// Moves the native tab rectangle to Y=0 and shortens it by 10 px, keeping at least 24.
    /// Unselected tabs lose HeaderSpacing from their width. The selected tab's Y is clamped to the
    /// client top, and its height grows by HeaderHeight + SelectedHeaderExtraHeight, capped at the
    /// client height. Example with defaults: a 100x40 native rectangle becomes 96x30 when
    /// unselected, and 100x65 when selected (30 + 35).
    /// </summary>
    private Rectangle GetVisualTabBounds(int index, Rectangle raw)
    {
        raw = new Rectangle(raw.X, 0, raw.Width, Math.Max(24, raw.Height - 10));
        Rectangle rectangle = base.ClientRectangle;
        bool flag = index == base.SelectedIndex;
        if (!flag)
        {
            raw.Width = Math.Max(0, raw.Width - HeaderSpacing);
        }
        if (flag)
        {
            int num = Math.Max(0, HeaderHeight + SelectedHeaderExtraHeight);
            raw.Y = Math.Max(rectangle.Y, raw.Y - num);
            raw.Height = Math.Min(rectangle.Height, raw.Height + num);
        }
        return raw;
    }

    /// <summary>
    /// A page with an ImageList image gets a 24 px icon slot plus a 6 px gap, and text keeps 6 px
    /// from each side. Images larger than 1024 on a side are not drawn, but their slot is still
    /// kept.
    /// </summary>
    private void DrawIconAndText(Graphics g, Rectangle bounds, TabPage page, Color foreColor)
    {
        if (g == null)
        {
            return;
        }
        Image image = ((ImageList != null && page.ImageIndex >= 0) ? ImageList.Images[page.ImageIndex] : null);
        int num = ((image != null) ? 6 : 0);
        int num2 = ((image != null) ? 24 : 0);
        int x = bounds.Left + 6;
        Rectangle r = new Rectangle(bounds.Left + 6 + num2 + num, bounds.Top, Math.Max(0, bounds.Width - 12 - num2 - num), bounds.Height);
        if (image != null && image.Width > 0 && image.Height > 0 && image.Width <= 1024 && image.Height <= 1024)
        {
            int y = bounds.Top + (bounds.Height - 24) / 2;
            int maximum = Math.Max(1, ImageList?.ImageSize.Width ?? image.Width);
            int maximum2 = Math.Max(1, ImageList?.ImageSize.Height ?? image.Height);
            // The target box is each ImageSize dimension capped at 24, and the image is scaled by
            // the smaller ratio and centered in that box. A 32x16 image gets a 24x16 box and a
            // scale of min(0.75, 1) = 0.75, so it is drawn 24x12, 2 px below the box top.
            float num3 = (float)Math.Min(24, Math.Min(maximum, 256));
            float num4 = (float)Math.Min(24, Math.Min(maximum2, 256));
            float num5 = num3 / (float)maximum;
            float num6 = num4 / (float)maximum2;
            float num7 = Math.Min(num5, num6);
            float num8 = (float)maximum * num7;
            float num9 = (float)maximum2 * num7;
            float num10 = (float)x + (num3 - num8) / 2f;
            float num11 = (float)y + (num4 - num9) / 2f;
            g.DrawImage(image, num10, num11, num8, num9);
        }
        // Text is cut to 1000 characters; whitespace-only text or a text area with no width or
        // height draws nothing.
        string text = page.Text ?? string.Empty;
        if (text.Length > 1000)
        {
            text = text.Substring(0, 1000);
        }
        if (string.IsNullOrWhiteSpace(text) || r.Width <= 0 || r.Height <= 0)
        {
            return;
        }
        // Single line, vertically centered, and ended with an ellipsis when it does not fit.
        Font font = (HeaderFont ?? Font);
        using SolidBrush brush = new SolidBrush(foreColor);
        using StringFormat stringFormat = new StringFormat
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            Trimming = StringTrimming.EllipsisCharacter,
            FormatFlags = StringFormatFlags.NoWrap
        };
        g.DrawString(text, font, brush, r, stringFormat);
    }

    /// <summary>
    /// Returns a new CornerRadius with every corner clamped to 0 or more, so drawing never shares
    /// the stored object; null throws.
    /// </summary>
    private static CornerRadius NormalizeCornerRadius(CornerRadius radius)
    {
        if (radius == null)
        {
            throw new ArgumentNullException("radius");
        }
        return new CornerRadius(Math.Max(0, radius.TopLeft), Math.Max(0, radius.TopRight), Math.Max(0, radius.BottomRight), Math.Max(0, radius.BottomLeft));
    }

    /// <summary>
    /// Keeps a radius between 0 and half the shorter side, so an arc's 2r bounding square always
    /// fits: 12 on a 100x20 rectangle becomes 10, and -4 becomes 0.
    /// </summary>
    private static int ClampCornerRadius(int value, int width, int height)
    {
        return Math.Min(Math.Max(0, value), Math.Min(width, height) / 2);
    }

    /// <summary>
    /// Builds a closed path clockwise from the top-left. A corner with a positive clamped radius
    /// becomes a 90-degree arc; any other corner becomes a zero-length line at the exact corner
    /// point. GraphicsPath joins consecutive pieces with straight edges. Width or height of 0 or
    /// less throws.
    /// </summary>
    private static GraphicsPath RoundedPath(Rectangle r, CornerRadius radius)
    {
        if (radius == null)
        {
            throw new ArgumentNullException("radius");
        }
        if (r.Width <= 0 || r.Height <= 0)
        {
            throw new ArgumentException("Rectangle width and height must be positive.", "r");
        }
        int num = ClampCornerRadius(radius.TopLeft, r.Width, r.Height);
        int num2 = ClampCornerRadius(radius.TopRight, r.Width, r.Height);
        int num3 = ClampCornerRadius(radius.BottomRight, r.Width, r.Height);
        int num4 = ClampCornerRadius(radius.BottomLeft, r.Width, r.Height);
        // When all four clamped radii are 0, a plain rectangle is built from explicit points and
        // point types: start, line, line, and a closing line.
        if (num <= 0 && num2 <= 0 && num3 <= 0 && num4 <= 0)
        {
            return new GraphicsPath(new PointF[4]
            {
                new PointF(r.Left, r.Top),
                new PointF(r.Right, r.Top),
                new PointF(r.Right, r.Bottom),
                new PointF(r.Left, r.Bottom)
            }, new byte[4] { 0, 1, 1, (byte)(PathPointType.Line | PathPointType.CloseSubpath) });
        }
        GraphicsPath graphicsPath = new GraphicsPath();
        if (num > 0)
        {
            graphicsPath.AddArc(r.Left, r.Top, num * 2, num * 2, 180f, 90f);
        }
        else
        {
            graphicsPath.AddLine(r.Left, r.Top, r.Left, r.Top);
        }
        if (num2 > 0)
        {
            graphicsPath.AddArc(r.Right - num2 * 2, r.Top, num2 * 2, num2 * 2, 270f, 90f);
        }
        else
        {
            graphicsPath.AddLine(r.Right, r.Top, r.Right, r.Top);
        }
        if (num3 > 0)
        {
            graphicsPath.AddArc(r.Right - num3 * 2, r.Bottom - num3 * 2, num3 * 2, num3 * 2, 0f, 90f);
        }
        else
        {
            graphicsPath.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
        }
        if (num4 > 0)
        {
            graphicsPath.AddArc(r.Left, r.Bottom - num4 * 2, num4 * 2, num4 * 2, 90f, 90f);
        }
        else
        {
            graphicsPath.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
        }
        graphicsPath.CloseFigure();
        return graphicsPath;
    }

    /// <summary>
    /// Builds an open path up the left side, over the top-left arc, along the top, over the
    /// top-right arc and down the right side, leaving out the bottom edge; only the two top radii
    /// are used. Null arguments or an empty rectangle return without drawing, where RoundedPath
    /// throws.
    /// </summary>
    private static void DrawTabBorderWithoutBottom(Graphics g, Rectangle r, CornerRadius radius, Pen pen)
    {
        if (g == null || pen == null || radius == null || r.Width <= 0 || r.Height <= 0)
        {
            return;
        }
        int topLeft = ClampCornerRadius(radius.TopLeft, r.Width, r.Height);
        int topRight = ClampCornerRadius(radius.TopRight, r.Width, r.Height);
        using GraphicsPath path = new GraphicsPath();
        path.AddLine(r.Left, r.Bottom, r.Left, r.Top + topLeft);
        if (topLeft > 0)
        {
            path.AddArc(r.Left, r.Top, topLeft * 2, topLeft * 2, 180f, 90f);
        }
        path.AddLine(r.Left + topLeft, r.Top, r.Right - topRight, r.Top);
        if (topRight > 0)
        {
            path.AddArc(r.Right - topRight * 2, r.Top, topRight * 2, topRight * 2, 270f, 90f);
        }
        path.AddLine(r.Right, r.Top + topRight, r.Right, r.Bottom);
        g.DrawPath(pen, path);
    }
}
