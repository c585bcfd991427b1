// Stands in for the DevExpress library (DevExpress.Utils and its sub-namespaces): the called members only,
// written from the program's callers, over System.Windows.Forms and System.Drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    /// <summary>The fonts the library paints with: SummaryHilightFont, the bold default font of highlighted cells.</summary>
    public static class DXFonts
    {
        private static Font summaryHilightFont;

        public static Font SummaryHilightFont
        {
            get { return summaryHilightFont ?? (summaryHilightFont = new Font(Control.DefaultFont, FontStyle.Bold)); }
        }
    }

    /// <summary>The toolbox tab a control is listed under in the designer.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolboxTabNameAttribute : Attribute
    {
        public ToolboxTabNameAttribute(string tabName) { TabName = tabName; }
        public string TabName { get; private set; }
    }

    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, NoWrap, Wrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Left, Top, Right, Bottom }

    /// <summary>Which of an appearance's settings are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
        public bool UsePrint { get; set; }
        public bool UseBorderStyle { get; set; }

        /// <summary>
        /// UsePrint and UseBorderStyle are not copied here, so they keep the target's values. The
        /// DevExpress Assign copies every option.
        /// </summary>
        public void Assign(AppearanceOptions source)
        {
            UseBackColor = source.UseBackColor; UseForeColor = source.UseForeColor; UseFont = source.UseFont;
            UseTextOptions = source.UseTextOptions; UseBorderColor = source.UseBorderColor; UseImage = source.UseImage;
        }
    }

    /// <summary>Text alignment, wrapping and trimming of an appearance.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }

        public void Assign(TextOptions source)
        {
            HAlignment = source.HAlignment; VAlignment = source.VAlignment; WordWrap = source.WordWrap; Trimming = source.Trimming;
        }

        /// <summary>The GDI+ string format these options describe.</summary>
        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = ToAlignment(HAlignment, StringAlignment.Near);
            format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near
                : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            switch (Trimming)
            {
                case Trimming.None: format.Trimming = StringTrimming.None; break;
                case Trimming.Character: format.Trimming = StringTrimming.Character; break;
                case Trimming.Word: format.Trimming = StringTrimming.Word; break;
                case Trimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case Trimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                default: format.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            return format;
        }

        internal static StringAlignment ToAlignment(HorzAlignment alignment, StringAlignment defaultAlignment)
        {
            switch (alignment)
            {
                case HorzAlignment.Near: return StringAlignment.Near;
                case HorzAlignment.Center: return StringAlignment.Center;
                case HorzAlignment.Far: return StringAlignment.Far;
                default: return defaultAlignment;
            }
        }
    }

    /// <summary>Colours, font and text options of one visual element.</summary>
    public class AppearanceObject : IDisposable
    {
        private Font font;

        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); }
        public AppearanceObject(AppearanceObject source) : this() { if (source != null) Assign(source); }

        /// <summary>
        /// In this stub Changed is raised only from Assign, and so from Reset; setting BackColor,
        /// Font or any other property raises nothing. The DevExpress appearance raises it when its
        /// properties change.
        /// </summary>
        public event EventHandler Changed;

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        /// <summary>Size change (in points) applied to the owner's font.</summary>
        public int FontSizeDelta { get; set; }
        /// <summary>Style added to the owner's font.</summary>
        public FontStyle FontStyleDelta { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public Font Font
        {
            get { return font ?? Control.DefaultFont; }
            set { font = value; }
        }

        public void Assign(AppearanceObject source)
        {
            if (source == null) return;
            BackColor = source.BackColor; BackColor2 = source.BackColor2; ForeColor = source.ForeColor;
            BorderColor = source.BorderColor; GradientMode = source.GradientMode; Image = source.Image;
            ImageIndex = source.ImageIndex; font = source.font; FontSizeDelta = source.FontSizeDelta;
            FontStyleDelta = source.FontStyleDelta;
            Options.Assign(source.Options); TextOptions.Assign(source.TextOptions);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Reset()
        {
            Assign(new AppearanceObject());
            font = null;
        }

        /// <summary>The font with this appearance's size and style changes applied.</summary>
        public Font GetFont()
        {
            Font baseFont = Font;
            if (FontSizeDelta == 0 && FontStyleDelta == FontStyle.Regular) return baseFont;
            return new Font(baseFont.FontFamily, Math.Max(1f, baseFont.Size + FontSizeDelta), baseFont.Style | FontStyleDelta);
        }

        public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }

        public Brush GetBackBrush(GraphicsCache cache)
        {
            return cache.GetSolidBrush(BackColor.IsEmpty ? SystemColors.Window : BackColor);
        }

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            DrawBackground(cache.Graphics, bounds);
        }

        public void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0 || BackColor.IsEmpty) return;
            if (!BackColor2.IsEmpty && BackColor2 != BackColor)
                using (var brush = new LinearGradientBrush(bounds, BackColor, BackColor2, GradientMode))
                    graphics.FillRectangle(brush, bounds);
            else
                using (var brush = new SolidBrush(BackColor))
                    graphics.FillRectangle(brush, bounds);
        }

        public void DrawBackground(GraphicsCache cache, Rectangle bounds) { DrawBackground(cache.Graphics, bounds); }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            DrawString(cache, text, bounds, GetStringFormat());
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            DrawString(cache.Graphics, text, bounds, format);
        }

        public void DrawString(Graphics graphics, string text, Rectangle bounds, StringFormat format)
        {
            if (string.IsNullOrEmpty(text)) return;
            using (var brush = new SolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor))
                graphics.DrawString(text, GetFont(), brush, bounds, format);
        }

        public void Dispose() { }
    }

    /// <summary>Default colours and alignment an element starts with.</summary>
    public class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public AppearanceDefault(Color foreColor, Color backColor, HorzAlignment hAlignment)
            : this(foreColor, backColor) { HAlignment = hAlignment; }

        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>How a value is turned into display text.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider Format { get; set; }

        /// <summary>The number of decimals the format string asks for ("N2", "F4", "0.00"), or 0.</summary>
        public int Precision
        {
            get
            {
                string format = FormatString ?? string.Empty;
                var standard = System.Text.RegularExpressions.Regex.Match(format, @"^\{?0?:?[NnFfCcPp](\d+)\}?$");
                if (standard.Success) return int.Parse(standard.Groups[1].Value, CultureInfo.InvariantCulture);
                int dot = format.IndexOf('.');
                if (dot < 0) return 0;
                int count = 0;
                for (int i = dot + 1; i < format.Length && (format[i] == '0' || format[i] == '#'); i++) count++;
                return count;
            }
        }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            string pattern = FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
            try { return string.Format(Format ?? CultureInfo.CurrentCulture, pattern, value); }
            catch (FormatException) { return Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        public void Assign(FormatInfo source)
        {
            FormatType = source.FormatType; FormatString = source.FormatString; Format = source.Format;
        }
    }

    /// <summary>Mouse arguments a handler can mark as handled.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public bool Handled { get; set; }

    }

    /// <summary>One line of a rich tool tip.</summary>
    public class ToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : ToolTipItem { }

    /// <summary>A tool tip made of titled lines.</summary>
    public class SuperToolTip
    {
        public SuperToolTip() { Items = new List<ToolTipItem>(); }
        public List<ToolTipItem> Items { get; private set; }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, Items.ConvertAll(item => item.Text));
        }
    }

    /// <summary>Shows hints over controls with a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private static ToolTipController defaultController;
        private readonly ToolTip toolTip = new ToolTip();

        public ToolTipController() { }
        public ToolTipController(IContainer container) : this() { container?.Add(this); }

        public static ToolTipController DefaultController
        {
            get { return defaultController ?? (defaultController = new ToolTipController()); }
        }

        public int InitialDelay { get { return toolTip.InitialDelay; } set { toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
        public bool Active { get { return toolTip.Active; } set { toolTip.Active = value; } }

        public void SetToolTip(Control control, string text) { toolTip.SetToolTip(control, text); }
        public string GetToolTip(Control control) { return toolTip.GetToolTip(control); }

        /// <summary>
        /// Unlike the DevExpress controller, this stub shows nothing when no form of the
        /// application is active. The hint is also tied to that form, so it is placed in the form's
        /// client coordinates.
        /// </summary>
        public void ShowHint(string text, Point screenPoint)
        {
            Form form = Form.ActiveForm;
            if (form == null || string.IsNullOrEmpty(text)) return;
            toolTip.Show(text, form, form.PointToClient(screenPoint), toolTip.AutoPopDelay);
        }

        public void ShowHint(string text, Control control, Point point)
        {
            if (control == null || string.IsNullOrEmpty(text)) return;
            toolTip.Show(text, control, point, toolTip.AutoPopDelay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A list of images for buttons, menus and tree nodes.</summary>
    public class ImageCollection : Component
    {
        private readonly ImageList imageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public ImageCollection() { }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }

        public ImageList.ImageCollection Images { get { return imageList.Images; } }
        public Size ImageSize { get { return imageList.ImageSize; } set { imageList.ImageSize = value; } }
        public ImageList ImageList { get { return imageList; } }

        public void AddImage(Image image) { imageList.Images.Add(image); }
        public void AddImage(Image image, string name) { imageList.Images.Add(name, image); }
    }

    /// <summary>A small top-most form telling the user to wait.</summary>
    public class WaitDialogForm : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private string caption;

        public WaitDialogForm() : this("正在处理，请稍候...") { }
        public WaitDialogForm(string caption) : this(caption, string.Empty) { }
        public WaitDialogForm(string caption, string title) : this(caption, title, new Size(260, 50)) { }
        public WaitDialogForm(string caption, string title, Size size)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = size;
            Controls.Add(label);
            Text = title;
            Caption = caption;
            Show();
            Refresh();
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; label.Text = value; label.Refresh(); }
        }

        public void SetCaption(string newCaption) { Caption = newCaption; }
    }

    public static class FormsHelper
    {
        /// <summary>The active form, or the last open one.</summary>
        public static Form GetActiveTopForm()
        {
            Form form = Form.ActiveForm;
            if (form != null) return form;
            FormCollection forms = Application.OpenForms;
            return forms.Count > 0 ? forms[forms.Count - 1] : null;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }
    public enum DpiScaleType { Horizontal, Vertical }

    /// <summary>A graphics surface with cached pens and brushes.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        private readonly Dictionary<Color, Pen> pens = new Dictionary<Color, Pen>();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(PaintEventArgs e) : this(e.Graphics) { }

        public Graphics Graphics { get; private set; }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!brushes.TryGetValue(color, out brush)) brushes[color] = brush = new SolidBrush(color);
            return brush;
        }

        public Pen GetPen(Color color)
        {
            Pen pen;
            if (!pens.TryGetValue(color, out pen)) pens[color] = pen = new Pen(color);
            return pen;
        }

        public void FillRectangle(Color color, Rectangle bounds) { Graphics.FillRectangle(GetSolidBrush(color), bounds); }
        public void FillRectangle(Brush brush, Rectangle bounds) { Graphics.FillRectangle(brush, bounds); }
        public void DrawRectangle(Pen pen, Rectangle bounds) { Graphics.DrawRectangle(pen, bounds); }
        public void DrawLine(Pen pen, Point from, Point to) { Graphics.DrawLine(pen, from, to); }
        public void DrawImage(Image image, int x, int y, int width, int height) { Graphics.DrawImage(image, x, y, width, height); }
        public void DrawImage(Image image, Rectangle bounds) { Graphics.DrawImage(image, bounds); }

        /// <summary>Draws standard glyphs (check boxes).</summary>
        public GraphicsPaint Paint { get { return paint ?? (paint = new GraphicsPaint()); } }
        private GraphicsPaint paint;

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        public void Dispose()
        {
            foreach (SolidBrush brush in brushes.Values) brush.Dispose();
            foreach (Pen pen in pens.Values) pen.Dispose();
            brushes.Clear(); pens.Clear();
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF bounds)
        {
            Graphics.DrawString(text, font, brush, bounds);
        }
    }

    public class GraphicsPaint
    {
        public void DrawCheckBox(Graphics graphics, Rectangle bounds, System.Windows.Forms.CheckState state)
        {
            ButtonState buttonState = state == System.Windows.Forms.CheckState.Checked ? ButtonState.Checked
                : state == System.Windows.Forms.CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
            ControlPaint.DrawCheckBox(graphics, bounds, buttonState | ButtonState.Flat);
        }
    }

    /// <summary>What a painter draws: bounds, state and the graphics to draw on.</summary>
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds) { Cache = cache; Bounds = bounds; }

        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs() { Appearance = new AppearanceObject(); }
        public AppearanceObject Appearance { get; set; }
    }

    /// <summary>A row indicator cell (the grey column left of the rows).</summary>
    public class IndicatorObjectInfoArgs : StyleObjectInfoArgs
    {
        public string DisplayText { get; set; }
        public int ImageIndex { get; set; } = -1;
        public bool IsRowIndicator { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu item of the DevExpress context menus; shown as a WinForms ToolStripMenuItem.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() : this(string.Empty) { }
        public DXMenuItem(string caption) : this(caption, null) { }
        public DXMenuItem(string caption, EventHandler click) : this(caption, click, null) { }
        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption; Image = image; Enabled = true; Visible = true;
            if (click != null) Click += click;
        }

        public event EventHandler Click;
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public Keys Shortcut { get; set; }

        public void OnClick() { Click?.Invoke(this, EventArgs.Empty); }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible, Tag = Tag, ShortcutKeys = Shortcut };
            item.Click += (sender, e) => OnClick();
            return item;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { Checked = check; }

        public event EventHandler CheckedChanged;
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); }
        }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            item.Checked = Checked;
            item.Click += (sender, e) => Checked = !Checked;
            return item;
        }
    }

    public class DXMenuItemCollection : List<DXMenuItem>
    {
        public new DXMenuItem Add(DXMenuItem item) { base.Add(item); return item; }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { Items = new DXMenuItemCollection(); }
        public DXSubMenuItem(string caption) : base(caption) { Items = new DXMenuItemCollection(); }

        public DXMenuItemCollection Items { get; private set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            // Separators for BeginGroup are only added by DXPopupMenu.ShowPopup at the top level.
            // Inside a submenu the flag is ignored here, while DevExpress draws a separator there
            // too.
            foreach (DXMenuItem child in Items) item.DropDownItems.Add(child.CreateToolStripItem());
            return item;
        }
    }

    /// <summary>A context menu; shown as a WinForms ContextMenuStrip.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }

        public void ShowPopup(Control control, Point point)
        {
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem child in Items)
            {
                if (child.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                strip.Items.Add(child.CreateToolStripItem());
            }
            strip.Closed += (sender, e) => strip.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, point);
        }
    }
}

namespace DevExpress.Utils.Behaviors
{
    /// <summary>Holds behaviours attached to a form's controls; the stand-in attaches none.</summary>
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager() { }
        public BehaviorManager(IContainer container) : this() { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Serializing
{
    public enum XtraSerializationVisibility { Hidden, Visible, Content, Collection, Reference, SimpleCollection, NameCollection }

    /// <summary>Marks a property the layout saver writes.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute
    {
        public XtraSerializablePropertyAttribute() { }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility) { Visibility = visibility; }
        /// <summary>
        /// useCreateItem is dropped; the DevExpress attribute keeps it as UseCreateItem.
        /// </summary>
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility, bool useCreateItem) : this(visibility) { }
        public XtraSerializationVisibility Visibility { get; private set; }
    }
}
