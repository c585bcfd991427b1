/*
 * Extends the DevExpress TreeList with three additions: custom painting of headers and node cells
 * in theme colors, restyling and re-layout of the built-in find panel, and two floating
 * CxScrollBar children that mirror TopVisibleNodeIndex and LeftCoord. Property setters store a
 * value and then either push it into the TreeList Appearance objects (ApplyHeaderAppearances,
 * ApplyTreeStyle) or call RefreshFindPanelStyle. That pass searches the child controls for the one
 * named "FindControl", then sizes and styles its editor and buttons. Scroll bar refreshes are
 * merged through BeginInvoke, and the flags _syncingScrollBars, _measuringHorizontalMaximum and
 * _applyingFindPanelLayout stop the scroll, layout and style handlers from re-entering each other.
 * Nested NativeWindow hooks paint over find-panel buttons and text boxes after their own WM_PAINT,
 * and most find-panel work waits for a created handle, so OnHandleCreated reapplies everything and
 * starts the keyword-history timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace CalmeVik
{
    /// <summary>
    /// Drawing is done in CustomDraw event handlers that set e.Handled, so whenever UseCustomDraw
    /// is false the same events fall through to DevExpress's default painting driven by the
    /// Appearance values this class also sets.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultProperty("UseCustomDraw")]
    public class CxSkinTreeList : TreeList
    {
        private bool _useCustomDraw = true;
        private bool _useFlatTreeStyle = true;
        private bool _useSingleLineGridStyle = true;
        private bool _useCxScrollBar = true;
        private bool _useCustomFindPanelStyle = true;
        /// <summary>
        /// Re-entrancy guard shared by UpdateCustomScrollBars and both scroll bar handlers: writing
        /// TopVisibleNodeIndex or LeftCoord raises TreeList layout events, and while this flag is
        /// set OnTreeListLayoutUpdated and UpdateCustomScrollBars return at once.
        /// </summary>
        private bool _syncingScrollBars;
        /// <summary>
        /// True from the moment QueueRefreshCxScrollBars posts a refresh until RefreshCxScrollBars
        /// runs, so a burst of layout, column and band events in one message cycle produces a
        /// single refresh.
        /// </summary>
        private bool _scrollBarRefreshPending;
        /// <summary>
        /// Set for the duration of ApplyFindPanelStyle so that ParentChanged or ControlAdded events
        /// raised while the panel is being restyled do not start a nested pass.
        /// </summary>
        private bool _applyingFindPanelLayout;
        /// <summary>
        /// Cached horizontal maximum as read back from LeftCoord; -1 means not measured yet, and
        /// GetCachedHorizontalMaximum treats any value of 0 or less as missing and measures again.
        /// </summary>
        private int _actualHorizontalMaximum = -1;
        /// <summary>
        /// True while MeasureActualHorizontalMaximum has moved LeftCoord temporarily; the
        /// LeftCoordChanged and LayoutUpdated handlers ignore events while it is set.
        /// </summary>
        private bool _measuringHorizontalMaximum;
        private readonly CxScrollBar _verticalScrollBar;
        private readonly CxScrollBar _horizontalScrollBar;
        /// <summary>
        /// Controls whose Paint event was handed OnFindPanelControlPaint by AttachFindPanelPaint;
        /// the set lets DetachFindPanelPaint and OnHandleDestroyed remove those subscriptions and
        /// stops the same control being subscribed twice through that path.
        /// </summary>
        private readonly HashSet<Control> _findPanelPaintControls;
        /// <summary>
        /// One WM_PAINT hook per find-panel text box, keyed by the control, so later style passes
        /// only refresh the owner of an existing hook; each hook's WndProc checks that it is still
        /// the registered entry before drawing.
        /// </summary>
        private readonly Dictionary<TextBoxBase, FindPanelWatermarkWindow> _findPanelWatermarkWindows;
        private readonly Dictionary<SimpleButton, FindPanelButtonWindow> _findPanelButtonWindows;
        /// <summary>
        /// Polls FindFilterText every 150 ms once OnHandleCreated starts it, so a filter that
        /// changes without Enter or a button click still puts the editor's text into the MRU
        /// history.
        /// </summary>
        private readonly Timer _findFilterTextMonitorTimer;
        /// <summary>
        /// Last trimmed FindFilterText seen by the timer; a tick does nothing while the current
        /// filter equals it.
        /// </summary>
        private string _lastRecordedFindFilterText = string.Empty;

        private Color _headerBackColor = CxThemeManager.ToolHover;
        private Color _headerForeColor = CxThemeManager.TextDark;
        /// <summary>
        /// The header, band, cell and find-panel fonts are created in the constructor from the
        /// control's Font family, because field initializers cannot read instance members such as
        /// Font.
        /// </summary>
        private Font _headerFont;

        private Color _bandHeaderBackColor = SystemColors.Control;
        private Color _bandHeaderForeColor = CxThemeManager.TextMain;
        private Font _bandHeaderFont;

        private Color _gridLineColor = Color.FromArgb(188, 196, 210);
        private Color _rowBackColor = CxThemeManager.Panel;
        private Color _rowAltBackColor = Color.FromArgb(247, 249, 252);
        private Color _rowSelectedBackColor = CxThemeManager.Primary;
        private Color _rowSelectedForeColor = CxThemeManager.TextOnPrimary;
        private Color _cellForeColor;
        private Font _cellFont;

        private Color _findPanelBackColor = CxThemeManager.Panel;
        private Color _findPanelOuterBackColor = Color.White;
        /// <summary>
        /// Becomes true in the FindPanelOuterBackColor setter; from then on
        /// ApplyFindPanelAppearance stops replacing the outer color with the tree's empty-area
        /// background.
        /// </summary>
        private bool _findPanelOuterBackColorCustomized;
        /// <summary>
        /// Background last copied into _findPanelOuterBackColor by ApplyFindPanelAppearance; a pass
        /// whose resolved color equals it leaves the outer color untouched.
        /// </summary>
        private Color _lastAppliedFindPanelAppearanceBackColor = Color.White;
        private Color _findPanelForeColor = CxThemeManager.TextMain;
        private Font _findPanelFont;
        private Color _findPanelBorderColor = Color.FromArgb(205, 216, 238);
        private int _findPanelBorderWidth = 1;
        private int _findPanelCornerRadius = 3;
        /// <summary>
        /// Zero means automatic: LayoutFindPanelRoot then derives the height from the editor
        /// height, the bordered button height and the vertical padding.
        /// </summary>
        private int _findPanelHeight = 0;
        private Padding _findPanelContentPadding = new Padding(0);
        private int _findPanelControlGap = 6;
        private Color _findPanelTextBoxBackColor = CxThemeManager.Panel;
        /// <summary>
        /// Starts as Color.Empty, and StyleFindPanelEditor writes it unchanged into the editor's
        /// ForeColor and its normal, focused and disabled appearances.
        /// </summary>
        private Color _findPanelTextBoxForeColor;
        private Color _findPanelTextBoxBorderColor = Color.FromArgb(205, 216, 238);
        private Color _findPanelTextBoxFocusBorderColor = CxThemeManager.Primary;
        private int _findPanelTextBoxBorderWidth = 1;
        private int _findPanelTextBoxWidth = 0;
        private int _findPanelTextBoxHeight = 0;
        private int _findPanelTextBoxCornerRadius = 3;
        private Image _findPanelWatermarkImage;
        /// <summary>
        /// Size.Empty means the image is drawn at its own size; the property setter turns any
        /// negative width or height back into Size.Empty.
        /// </summary>
        private Size _findPanelWatermarkImageSize = Size.Empty;
        private Color _findPanelWatermarkForeColor = CxThemeManager.TextMuted;
        private Color _findPanelTextBoxButtonBackColor = CxThemeManager.ToolHover;
        /// <summary>
        /// When left empty, DrawFindPanelDropDownArrow paints the arrow in _findPanelForeColor
        /// instead.
        /// </summary>
        private Color _findPanelTextBoxButtonForeColor;
        /// <summary>
        /// Width given to the MRU editor's first button and width of the strip at the editor's
        /// right edge where a left mouse-up opens the history menu; 0 turns that hit test off.
        /// </summary>
        private int _findPanelTextBoxButtonWidth = 24;
        private Color _findPanelButtonBackColor = CxThemeManager.Panel;
        private Color _findPanelButtonForeColor = CxThemeManager.TextMain;
        private Color _findPanelButtonHoverBackColor = CxThemeManager.ToolHover;
        private Color _findPanelButtonPressedBackColor = CxThemeManager.ToolPressed;
        private Color _findPanelButtonBorderColor = Color.FromArgb(205, 216, 238);
        private int _findPanelButtonBorderWidth = 1;
        private int _findPanelButtonWidth = 0;
        private int _findPanelButtonHeight = 0;
        private int _findPanelButtonCornerRadius = 3;
        /// <summary>
        /// Both StringFormat objects are owned by the control and disposed in Dispose; header and
        /// cell text itself is drawn with TextRenderer in DrawHeaderText.
        /// </summary>
        private readonly StringFormat _headerFormat = new StringFormat();
        private readonly StringFormat _cellFormat = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };

        /// <summary>
        /// Builds fonts and helpers, adds the two scroll bars as hidden children and wires the
        /// TreeList events; the bars stay hidden until UpdateCustomScrollBars finds a ViewInfo with
        /// something to scroll.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxSkinTreeList()
        {
            _cellForeColor = CxThemeManager.TextMain;
            // Header, band, cell and find fonts have fixed point sizes on the current family, so
            // changing Font later does not resize them unless the matching property is set.
            _headerFont = new Font(Font.FontFamily, 8.6f, FontStyle.Bold);
            _bandHeaderFont = new Font(Font.FontFamily, 9.25f, FontStyle.Bold);
            _cellFont = new Font(Font.FontFamily, 9.25f);
            _findPanelFont = new Font(Font.FontFamily, 9.25f);
            _verticalScrollBar = new CxScrollBar { Orientation = Orientation.Vertical, Visible = false };
            _horizontalScrollBar = new CxScrollBar { Orientation = Orientation.Horizontal, Visible = false };
            _findPanelPaintControls = new HashSet<Control>();
            _findPanelWatermarkWindows = new Dictionary<TextBoxBase, FindPanelWatermarkWindow>();
            _findPanelButtonWindows = new Dictionary<SimpleButton, FindPanelButtonWindow>();
            // The timer is only created here; OnHandleCreated starts it and OnHandleDestroyed
            // stops it, so it runs while a window exists.
            _findFilterTextMonitorTimer = new Timer { Interval = 150 };
            _findFilterTextMonitorTimer.Tick += OnFindFilterTextMonitorTimerTick;
            _headerFormat.LineAlignment = StringAlignment.Center;
            OptionsCustomization.AllowQuickHideColumns = true;
            OptionsCustomization.AllowSort = true;
            // As children of the tree, the bars are positioned inside its client area over the
            // rows; BringToFront keeps them above other children such as the find panel.
            Controls.Add(_verticalScrollBar);
            Controls.Add(_horizontalScrollBar);
            _verticalScrollBar.BringToFront();
            _horizontalScrollBar.BringToFront();
            // Each Scroll handler writes the bar value back into TopVisibleNodeIndex or LeftCoord
            // under the _syncingScrollBars guard.
            _verticalScrollBar.Scroll += OnVerticalScrollBarValueChanged;
            _horizontalScrollBar.Scroll += OnHorizontalScrollBarValueChanged;
            // First layout uses the current ClientSize; with no find panel present yet,
            // GetFindPanelBottomOffset contributes 0.
            LayoutCustomScrollBars();
            CustomDrawBandHeader += OnCustomDrawBandHeader;
            CustomDrawColumnHeader += OnCustomDrawColumnHeader;
            CustomDrawNodeCell += OnCustomDrawNodeCell;
            // Layout, column-width, column-collection and band-width changes all go through
            // QueueRefreshCxScrollBars, while LeftCoordChanged updates the bars directly from the
            // cached horizontal maximum.
            LayoutUpdated += OnTreeListLayoutUpdated;
            LeftCoordChanged += OnLeftCoordChanged;
            ColumnWidthChanged += OnTreeListLayoutChanged;
            Columns.CollectionChanged += OnTreeListColumnsChanged;
            BandWidthChanged += OnTreeListBandChanged;
            // ControlAdded fires when DevExpress inserts find-panel controls into the tree, which
            // lets them be styled as soon as they appear.
            ControlAdded += OnFindPanelControlAdded;
            // Header appearances can be set before a handle exists; ApplyTreeStyle runs in
            // OnHandleCreated.
            ApplyHeaderAppearances();
        }

        /// <summary>列标题背景颜色。</summary>
        [Category("Appearance")]
        public Color HeaderBackColor
        {
            get { return _headerBackColor; }
            set { _headerBackColor = value; ApplyHeaderAppearances(); Invalidate(); }
        }

        /// <summary>列标题文字颜色。</summary>
        [Category("Appearance")]
        public Color HeaderForeColor
        {
            get { return _headerForeColor; }
            set { _headerForeColor = value; ApplyHeaderAppearances(); Invalidate(); }
        }

        /// <summary>列标题文字字体。</summary>
        [Category("Appearance")]
        public Font HeaderFont
        {
            get { return _headerFont; }
            // The incoming font is cloned so the caller may dispose its own instance; a null value
            // is ignored and keeps the current font. The band, cell and find-panel font setters
            // follow the same rule.
            set { _headerFont = value == null ? _headerFont : (Font)value.Clone(); ApplyHeaderAppearances(); Invalidate(); }
        }

        /// <summary>分组列标题背景颜色。</summary>
        [Category("Appearance")]
        public Color BandHeaderBackColor
        {
            get { return _bandHeaderBackColor; }
            set { _bandHeaderBackColor = value; ApplyHeaderAppearances(); Invalidate(); }
        }

        /// <summary>分组列标题文字颜色。</summary>
        [Category("Appearance")]
        public Color BandHeaderForeColor
        {
            get { return _bandHeaderForeColor; }
            set { _bandHeaderForeColor = value; ApplyHeaderAppearances(); Invalidate(); }
        }

        /// <summary>分组列标题文字字体。</summary>
        [Category("Appearance")]
        public Font BandHeaderFont
        {
            get { return _bandHeaderFont; }
            set { _bandHeaderFont = value == null ? _bandHeaderFont : (Font)value.Clone(); ApplyHeaderAppearances(); Invalidate(); }
        }

        /// <summary>表格网格线颜色。</summary>
        [Category("Appearance")]
        public Color GridLineColor
        {
            get { return _gridLineColor; }
            set { _gridLineColor = value; ApplyTreeStyle(); Invalidate(); }
        }

        /// <summary>表格普通行背景颜色。</summary>
        [Category("Appearance")]
        public Color RowBackColor
        {
            get { return _rowBackColor; }
            set { _rowBackColor = value; ApplyTreeStyle(); Invalidate(); }
        }

        /// <summary>表格奇数行背景颜色；用于区分交替行。</summary>
        [Category("Appearance")]
        public Color RowAltBackColor
        {
            get { return _rowAltBackColor; }
            set { _rowAltBackColor = value; ApplyTreeStyle(); Invalidate(); }
        }

        /// <summary>表格选中行背景颜色。</summary>
        [Category("Appearance")]
        public Color RowSelectedBackColor
        {
            get { return _rowSelectedBackColor; }
            set { _rowSelectedBackColor = value; ApplyTreeStyle(); Invalidate(); }
        }

        /// <summary>表格选中行文字颜色。</summary>
        [Category("Appearance")]
        public Color RowSelectedForeColor
        {
            get { return _rowSelectedForeColor; }
            set { _rowSelectedForeColor = value; ApplyTreeStyle(); Invalidate(); }
        }

        /// <summary>普通数据单元格文字颜色。</summary>
        [Category("Appearance")]
        public Color CellForeColor
        {
            get { return _cellForeColor; }
            // Only a fallback: OnCustomDrawNodeCell uses a non-empty ForeColor from the cell's
            // appearance first, and selected rows use RowSelectedForeColor.
            set { _cellForeColor = value; Invalidate(); }
        }

        /// <summary>普通数据单元格文字字体。</summary>
        [Category("Appearance")]
        public Font CellFont
        {
            get { return _cellFont; }
            set { _cellFont = value == null ? _cellFont : (Font)value.Clone(); Invalidate(); }
        }

        /// <summary>是否接管 DevExpress 查找面板样式。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(true)]
        public bool UseCustomFindPanelStyle
        {
            get { return _useCustomFindPanelStyle; }
            // Turning it off stops later passes at the check in ApplyFindPanelStyle; colors,
            // regions and hooks already applied to the panel's controls are left as they are.
            set { _useCustomFindPanelStyle = value; RefreshFindPanelStyle(); }
        }

        /// <summary>是否让查找面板常驻显示。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(false)]
        public bool FindPanelAlwaysVisible
        {
            // Read by ApplyFindPanelStyle, which calls ShowFindPanel while it is true, and by the
            // Escape key handler, which then keeps the panel open; setting it does not trigger a
            // style pass by itself.
            get;
            set;
        }

        /// <summary>查找输入框水印文本，留空时不显示水印。</summary>
        [Category("Find Panel Appearance")]
        public string FindPanelWatermarkText
        {
            // Read at paint time by DrawFindPanelWatermark; a null or empty value suppresses the
            // text, but a configured watermark image is still drawn.
            get;
            set;
        } = "过滤关键字";

        /// <summary>查找面板内容区背景颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelBackColor
        {
            get { return _findPanelBackColor; }
            set { _findPanelBackColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找面板四角圆角外侧背景颜色，用来填充圆角外部未绘制区域。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelOuterBackColor
        {
            get { return _findPanelOuterBackColor; }
            // Marks the color as customized so later style passes no longer copy the tree's
            // empty-area background into it.
            set { _findPanelOuterBackColor = value; _findPanelOuterBackColorCustomized = true; RefreshFindPanelStyle(); }
        }

        /// <summary>查找面板内容区文字颜色，仅作用于查找面板。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelForeColor
        {
            get { return _findPanelForeColor; }
            set { _findPanelForeColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找面板内容区文字字体，仅作用于查找面板。</summary>
        [Category("Find Panel Appearance")]
        public Font FindPanelFont
        {
            get { return _findPanelFont; }
            set { _findPanelFont = value == null ? _findPanelFont : (Font)value.Clone(); RefreshFindPanelStyle(); }
        }

        /// <summary>查找面板圆角边框颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelBorderColor
        {
            get { return _findPanelBorderColor; }
            set { _findPanelBorderColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找面板圆角边框粗细。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(1)]
        public int FindPanelBorderWidth
        {
            get { return _findPanelBorderWidth; }
            // Negative values are clamped to 0, which DrawRoundedBorder treats as no border at
            // all.
            set { _findPanelBorderWidth = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找面板圆角半径；设置为 0 时使用四边直角样式。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(3)]
        public int FindPanelCornerRadius
        {
            get { return _findPanelCornerRadius; }
            // With 0, RoundedPath returns a plain rectangle and ApplyRoundedRegion clears the
            // panel's Region, giving square corners.
            set { _findPanelCornerRadius = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找面板高度；设置为 0 时按内容和内边距自动计算。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(0)]
        public int FindPanelHeight
        {
            get { return _findPanelHeight; }
            // Clamped at 0; any positive value overrides the automatic height and also caps the
            // content height in GetFindPanelContentBounds.
            set { _findPanelHeight = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找面板内部控件与面板边缘之间的内边距。</summary>
        [Category("Find Panel Appearance")]
        public Padding FindPanelContentPadding
        {
            get { return _findPanelContentPadding; }
            // Padding is stored as given; its Left and Top add to the corner radius as the content
            // inset, and its Vertical sum enters the automatic panel height.
            set { _findPanelContentPadding = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框和按钮之间的水平间距。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(6)]
        public int FindPanelControlGap
        {
            get { return _findPanelControlGap; }
            set { _findPanelControlGap = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框背景颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxBackColor
        {
            get { return _findPanelTextBoxBackColor; }
            set { _findPanelTextBoxBackColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框文字颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxForeColor
        {
            get { return _findPanelTextBoxForeColor; }
            set { _findPanelTextBoxForeColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框外框颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxBorderColor
        {
            get { return _findPanelTextBoxBorderColor; }
            set { _findPanelTextBoxBorderColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框获得焦点时的外框颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxFocusBorderColor
        {
            get { return _findPanelTextBoxFocusBorderColor; }
            set { _findPanelTextBoxFocusBorderColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框外框粗细。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(1)]
        public int FindPanelTextBoxBorderWidth
        {
            get { return _findPanelTextBoxBorderWidth; }
            set { _findPanelTextBoxBorderWidth = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框强制宽度；设置为 0 时按内容区宽度自动布局。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(0)]
        public int FindPanelTextBoxWidth
        {
            get { return _findPanelTextBoxWidth; }
            // At 0 the width is taken from the content area; LayoutFindPanelRoot still shrinks a
            // forced width to fit, though not below 100 pixels.
            set { _findPanelTextBoxWidth = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框强制高度；设置为 0 时使用控件默认单行高度。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(0)]
        public int FindPanelTextBoxHeight
        {
            get { return _findPanelTextBoxHeight; }
            set { _findPanelTextBoxHeight = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找输入框圆角半径；设置为 0 时使用直角外框。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(3)]
        public int FindPanelTextBoxCornerRadius
        {
            get { return _findPanelTextBoxCornerRadius; }
            set { _findPanelTextBoxCornerRadius = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>输入框未填写关键字时显示的水印图片。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue((string)null)]
        public Image FindPanelWatermarkImage
        {
            get { return _findPanelWatermarkImage; }
            // The watermark image, size and color setters only invalidate, because
            // DrawFindPanelWatermark reads these fields each time the text box paints.
            set { _findPanelWatermarkImage = value; Invalidate(); }
        }

        /// <summary>输入框水印图片绘制尺寸；Size.Empty 时使用图片原始尺寸。</summary>
        [Category("Find Panel Appearance")]
        public Size FindPanelWatermarkImageSize
        {
            get { return _findPanelWatermarkImageSize; }
            // A negative dimension resets the value to Size.Empty, which means the image's own
            // size.
            set { _findPanelWatermarkImageSize = value.Width < 0 || value.Height < 0 ? Size.Empty : value; Invalidate(); }
        }

        /// <summary>输入框未填写关键字时显示的水印文本颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelWatermarkForeColor
        {
            get { return _findPanelWatermarkForeColor; }
            set { _findPanelWatermarkForeColor = value; Invalidate(); }
        }

        /// <summary>输入框内查询下拉按钮背景颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxButtonBackColor
        {
            get { return _findPanelTextBoxButtonBackColor; }
            set { _findPanelTextBoxButtonBackColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>输入框内查询下拉按钮箭头颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxButtonForeColor
        {
            get { return _findPanelTextBoxButtonForeColor; }
            set { _findPanelTextBoxButtonForeColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>输入框内查询下拉按钮区域宽度。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(24)]
        public int FindPanelTextBoxButtonWidth
        {
            get { return _findPanelTextBoxButtonWidth; }
            set { _findPanelTextBoxButtonWidth = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮默认背景颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelButtonBackColor
        {
            get { return _findPanelButtonBackColor; }
            set { _findPanelButtonBackColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮文字颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelButtonForeColor
        {
            get { return _findPanelButtonForeColor; }
            set { _findPanelButtonForeColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮鼠标悬停背景颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelButtonHoverBackColor
        {
            get { return _findPanelButtonHoverBackColor; }
            set { _findPanelButtonHoverBackColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮按下时背景颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelButtonPressedBackColor
        {
            get { return _findPanelButtonPressedBackColor; }
            set { _findPanelButtonPressedBackColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮外框颜色。</summary>
        [Category("Find Panel Appearance")]
        public Color FindPanelButtonBorderColor
        {
            get { return _findPanelButtonBorderColor; }
            set { _findPanelButtonBorderColor = value; RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮外框粗细。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(1)]
        public int FindPanelButtonBorderWidth
        {
            get { return _findPanelButtonBorderWidth; }
            set { _findPanelButtonBorderWidth = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮强制宽度；设置为 0 时使用控件默认宽度。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(0)]
        public int FindPanelButtonWidth
        {
            get { return _findPanelButtonWidth; }
            set { _findPanelButtonWidth = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮强制高度；设置为 0 时按输入框内容区高度自动拉伸。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(0)]
        public int FindPanelButtonHeight
        {
            get { return _findPanelButtonHeight; }
            set { _findPanelButtonHeight = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>查找和清空按钮圆角半径。</summary>
        [Category("Find Panel Appearance")]
        [DefaultValue(3)]
        public int FindPanelButtonCornerRadius
        {
            get { return _findPanelButtonCornerRadius; }
            set { _findPanelButtonCornerRadius = Math.Max(0, value); RefreshFindPanelStyle(); }
        }

        /// <summary>是否由 TreeList 自己绘制表头和普通节点，用于替代控件默认绘制。</summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool UseCustomDraw
        {
            get { return _useCustomDraw; }
            // The draw handlers test this flag on every event, so switching takes effect on the
            // next repaint.
            set { _useCustomDraw = value; Invalidate(); }
        }

        /// <summary>切换单行外观模式；true 使用单线网格和自绘，false 不绘制自定义网格线。</summary>
        [Description("Use a 1px single-line table style; true enables flat borders and custom single-line cell drawing, false restores DevExpress default style.")]
        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        public bool UseSingleLineGridStyle
        {
            get { return _useSingleLineGridStyle; }
            // Controls only the right and bottom lines that OnCustomDrawNodeCell draws per cell;
            // custom-drawn headers get their grid lines whatever this is set to.
            set { _useSingleLineGridStyle = value; Invalidate(); }
        }

        /// <summary>是否把 TreeList 切换为扁平树外观，保留层级和展开能力但隐藏展开按钮。</summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool UseFlatTreeStyle
        {
            get { return _useFlatTreeStyle; }
            // Flat style here only hides the expand buttons through OptionsView.ShowButtons.
            set { _useFlatTreeStyle = value; ApplyTreeStyle(); Invalidate(); }
        }

        /// <summary>是否用悬浮的 CxScrollBar 显示横向和纵向滚动位置；控件自动避开常驻查找面板。</summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool UseCxScrollBar
        {
            get { return _useCxScrollBar; }
            // Invalidate(true) also repaints child controls, which includes the two scroll bars.
            set { _useCxScrollBar = value; LayoutCustomScrollBars(); UpdateCustomScrollBars(); Invalidate(true); }
        }

        /// <summary>应用扁平树（隐藏展开按钮）、网格线、行背景和选中行外观。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyTreeStyle()
        {
            // True hides the expand buttons; the setting is reapplied on every call, including
            // from OnHandleCreated.
            OptionsView.ShowButtons = !_useFlatTreeStyle;
            // Odd-row appearance has to be enabled for Appearance.OddRow to take effect in default
            // painting; OnCustomDrawNodeCell works out alternation itself from the visible index.
            OptionsView.EnableAppearanceOddRow = true;
            Appearance.HorzLine.BackColor = _gridLineColor;
            Appearance.HorzLine.Options.UseBackColor = true;
            Appearance.VertLine.BackColor = _gridLineColor;
            Appearance.VertLine.Options.UseBackColor = true;
            Appearance.Row.BackColor = _rowBackColor;
            Appearance.Row.Options.UseBackColor = true;
            Appearance.OddRow.BackColor = _rowAltBackColor;
            Appearance.OddRow.Options.UseBackColor = true;
            // Default painting uses these for the focused row, whereas OnCustomDrawNodeCell
            // chooses the selected colors from Node.Selected.
            Appearance.FocusedRow.BackColor = _rowSelectedBackColor;
            Appearance.FocusedRow.ForeColor = _rowSelectedForeColor;
            Appearance.FocusedRow.Options.UseBackColor = true;
            Appearance.FocusedRow.Options.UseForeColor = true;
        }

        /// <summary>手动刷新浮动横向/纵向滚动条的可见性、范围、拇指尺寸和位置。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshCxScrollBars()
        {
            // The pending flag is cleared first, so layout events raised during this refresh can
            // queue another refresh rather than being swallowed.
            _scrollBarRefreshPending = false;
            if (IsDisposed) return;
            LayoutCustomScrollBars();
            // Passing true re-measures the horizontal maximum through LeftCoord instead of
            // trusting the cache.
            UpdateCustomScrollBars(true);
        }

        /// <summary>DevExpress 每次布局更新后刷新自定义滚动条，兼容滚动、尺寸、列宽和列可见性变化。</summary>
        /// <param name="sender">事件来源对象。</param>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTreeListLayoutUpdated(object sender, EventArgs e)
        {
            // Layout updates caused by the scroll code itself are dropped: measuring moves
            // LeftCoord and syncing writes TopVisibleNodeIndex or LeftCoord, and either can raise
            // LayoutUpdated.
            if (_measuringHorizontalMaximum || _syncingScrollBars) return;
            QueueRefreshCxScrollBars();
        }

        /// <summary>列宽和层级收到布局更新时排队合并刷新滚动条，避免拖动和筛选时重复测量造成闪动。</summary>
        /// <param name="sender">事件来源对象。</param>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTreeListLayoutChanged(object sender, ColumnChangedEventArgs e) => QueueRefreshCxScrollBars();

        /// <summary>列增删变化时排队合并刷新滚动条。</summary>
        /// <param name="sender">事件来源对象。</param>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTreeListColumnsChanged(object sender, CollectionChangeEventArgs e) => QueueRefreshCxScrollBars();

        /// <summary>分组列变化时排队合并刷新滚动条。</summary>
        /// <param name="sender">事件来源对象。</param>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTreeListBandChanged(object sender, BandEventArgs e) => QueueRefreshCxScrollBars();

        /// <summary>在当前窗口消息完成后合并刷新滚动条，避免 LayoutUpdated 同步触发导致卡死或拖动抖动。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueueRefreshCxScrollBars()
        {
            // BeginInvoke needs a window handle, so requests arriving before the handle exists are
            // dropped; OnHandleCreated then does a full update itself.
            if (_scrollBarRefreshPending || IsDisposed || !IsHandleCreated) return;
            _scrollBarRefreshPending = true;
            // Posting runs the refresh after the current message completes, so every event in one
            // cycle collapses into one call to RefreshCxScrollBars.
            BeginInvoke(new MethodInvoker(RefreshCxScrollBars));
        }

        /// <summary>手动重新应用查找面板外部背景、自绘边框、输入框和按钮样式。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshFindPanelStyle()
        {
            // The style pass itself is skipped in design mode, before the handle exists or during
            // another pass, but the repaint of the control and its children always happens.
            BeginApplyFindPanelStyle();
            Invalidate(true);
        }

        /// <summary>应用列标题和分组列标题的外观。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHeaderAppearances()
        {
            Appearance.HeaderPanel.BackColor = _headerBackColor;
            Appearance.HeaderPanel.ForeColor = _headerForeColor;
            Appearance.HeaderPanel.Font = _headerFont;
            Appearance.HeaderPanel.Options.UseBackColor = true;
            Appearance.HeaderPanel.Options.UseForeColor = true;
            Appearance.HeaderPanel.Options.UseFont = true;
            // UseTextOptions must be on for the centered alignment to apply in default header
            // painting; custom-drawn headers go through DrawHeaderText, which draws left-aligned
            // text.
            Appearance.HeaderPanel.Options.UseTextOptions = true;
            Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

            Appearance.BandPanel.BackColor = _bandHeaderBackColor;
            Appearance.BandPanel.ForeColor = _bandHeaderForeColor;
            Appearance.BandPanel.Font = _bandHeaderFont;
            Appearance.BandPanel.Options.UseBackColor = true;
            Appearance.BandPanel.Options.UseForeColor = true;
            Appearance.BandPanel.Options.UseFont = true;
            Appearance.BandPanel.Options.UseTextOptions = true;
            Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            Appearance.BandPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        }

        /// <summary>从 DevExpress 外观对象读取背景色；外观对象为空或未设置背景色时使用默认色。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Color ResolveBackColor(DevExpress.Utils.AppearanceObject app, Color defaultColor)
        {
            // Color.Empty counts as not set, so an appearance without an explicit color yields the
            // supplied default.
            return app == null || app.BackColor.IsEmpty ? defaultColor : app.BackColor;
        }

        /// <summary>从 DevExpress 外观对象读取文本色；外观对象为空或未设置文本色时使用默认色。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Color ResolveForeColor(DevExpress.Utils.AppearanceObject app, Color defaultColor)
        {
            return app == null || app.ForeColor.IsEmpty ? defaultColor : app.ForeColor;
        }

        /// <summary>从 DevExpress 外观对象读取字体；外观对象为空或没有字体时使用默认字体。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Font ResolveFont(DevExpress.Utils.AppearanceObject app, Font defaultFont)
        {
            return app == null || app.Font == null ? defaultFont : app.Font;
        }

        /// <summary>绘制分组列标题的外边框和文字；使用解析后的背景色填充完整范围，避免上下出现细白边。</summary>
        /// <param name="sender">事件来源对象。</param>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCustomDrawBandHeader(object sender, CustomDrawBandHeaderEventArgs e)
        {
            // With custom drawing off, the event is left unhandled and DevExpress paints the band
            // header itself.
            if (!UseCustomDraw) return;
            Rectangle bounds = e.Bounds;
            // The fill color comes from the event's appearance when it has one, while the caption
            // uses _bandHeaderFont and _bandHeaderForeColor directly.
            e.Graphics.FillRectangle(new SolidBrush(ResolveBackColor(e.Appearance, _bandHeaderBackColor)), bounds);
            DrawHeaderGrid(e.Graphics, bounds);
            DrawHeaderText(e.Graphics, bounds, e.Band == null ? string.Empty : e.Band.Caption, _bandHeaderFont, _bandHeaderForeColor);
            // Marking the event handled stops DevExpress from drawing its own band header on top
            // of this one.
            e.Handled = true;
        }

        /// <summary>绘制普通列标题的浅灰底色和垂直居中文字；使用解析后的背景色覆盖单元格内容区域，避免上下出现细白边。</summary>
        /// <param name="sender">事件来源对象。</param>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            // A header event without a column is left to default drawing, as is everything when
            // custom drawing is off.
            if (!UseCustomDraw || e.Column == null) return;
            Rectangle bounds = e.Bounds;
            e.Graphics.FillRectangle(new SolidBrush(ResolveBackColor(e.Appearance, _headerBackColor)), bounds);
            DrawHeaderGrid(e.Graphics, bounds);
            DrawHeaderText(e.Graphics, bounds, e.Column.Caption, _headerFont, _headerForeColor);
            e.Handled = true;
        }

        /// <summary>绘制普通数据行的奇偶背景、选中状态、网格线和垂直居中文字；使用 DevExpress 外观字体。</summary>
        /// <param name="sender">事件来源对象。</param>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!UseCustomDraw) return;
            // Width is reduced by one so the vertical grid line drawn at bounds.Right lands on the
            // cell's last pixel column; a zero-width cell stays at 0 rather than going negative.
            Rectangle bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(0, e.Bounds.Width - 1), e.Bounds.Height);
            bool selected = e.Node != null && e.Node.Selected;
            // Alternation follows the node's position among visible nodes, not its tree level:
            // visible rows 0, 2, 4 get RowBackColor and rows 1, 3, 5 get RowAltBackColor.
            bool alternate = e.Node != null && GetVisibleIndexByNode(e.Node) % 2 != 0;
            Color backColor = selected ? _rowSelectedBackColor : (alternate ? _rowAltBackColor : _rowBackColor);
            // Selected rows ignore the appearance foreground; other rows prefer a non-empty
            // appearance ForeColor and fall back to CellForeColor.
            Color foreColor = selected ? _rowSelectedForeColor : ResolveForeColor(e.Appearance, _cellForeColor);
            Font font = ResolveFont(e.Appearance, _cellFont);
            e.Graphics.FillRectangle(new SolidBrush(backColor), bounds);
            // Text is inset 6 pixels left and right and drawn through the shared header helper, so
            // cell text is left-aligned and vertically centered whatever HAlignment the column
            // sets.
            DrawHeaderText(e.Graphics, Rectangle.Inflate(bounds, -6, 0), e.CellText, font, foreColor);
            // Only the right and bottom edges are drawn per cell; adjacent cells supply the
            // remaining edges of the grid.
            if (_useSingleLineGridStyle)
            {
                using (Pen pen = new Pen(_gridLineColor, 1f))
                {
                    e.Graphics.DrawLine(pen, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
                    e.Graphics.DrawLine(pen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
                }
            }
            // Handled stops DevExpress painting its default cell content over the custom fill.
            e.Handled = true;
        }

        /// <summary>绘制分组列或普通列标题的右侧和底部边线。</summary>
        /// <param name="g">目标绘图对象。</param>
        /// <param name="bounds">分割线绘制范围。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawHeaderGrid(Graphics g, Rectangle bounds)
        {
            // The pen takes the default 1-pixel width, matching the cell grid lines.
            using (Pen pen = new Pen(_gridLineColor))
            {
                // The right line is at bounds.Right, the first column past the header rectangle,
                // while the bottom line is raised to Bottom - 1 so it falls inside the header.
                g.DrawLine(pen, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
                g.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
            }
        }

        /// <summary>使用 TextRenderer 绘制垂直居中的单元格或表头文字。</summary>
        /// <param name="g">目标绘图对象。</param>
        /// <param name="bounds">文字绘制范围。</param>
        /// <param name="text">显示文本。</param>
        /// <param name="font">文字字体。</param>
        /// <param name="foreColor">文字颜色。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawHeaderText(Graphics g, Rectangle bounds, string text, Font font, Color foreColor)
        {
            // SingleLine with EndEllipsis makes overlong text end in an ellipsis instead of
            // wrapping, and VerticalCenter centers it within the given height.
            TextRenderer.DrawText(
                g,
                text,
                font,
                bounds,
                foreColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        /// <summary>应用单元格或分组标题相同的垂直居中文本对齐方式。</summary>
        /// <param name="app">DevExpress 外观对象。</param>
        /// <param name="baseFormat">基础文本格式。</param>
        /// <returns>自定义 StringFormat；外观对象为空时返回基础格式。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringFormat CreateCellStringFormat(DevExpress.Utils.AppearanceObject app, StringFormat baseFormat)
        {
            // With no appearance the shared base format is returned; otherwise a new copy is
            // created, which the caller owns and must dispose.
            if (app == null) return baseFormat;
            return new StringFormat(baseFormat) { Alignment = ResolveStringAlignment(app), LineAlignment = StringAlignment.Center };
        }

        /// <summary>把 DevExpress 外观设置转换为 StringAlignment。</summary>
        /// <param name="app">DevExpress 外观对象。</param>
        /// <returns>对应的水平文字对齐方式。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StringAlignment ResolveStringAlignment(DevExpress.Utils.AppearanceObject app)
        {
            // Any alignment other than Far or Center, including Default, maps to Near.
            switch (app.TextOptions.HAlignment)
            {
                case DevExpress.Utils.HorzAlignment.Far: return StringAlignment.Far;
                case DevExpress.Utils.HorzAlignment.Center: return StringAlignment.Center;
                default: return StringAlignment.Near;
            }
        }

        /// <summary>控件句柄创建后重新应用外观、滚动条和查找面板样式，并启动筛选关键字监控。</summary>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Tree style, scroll bar layout and find-panel styling are all repeated here because
            // BeginApplyFindPanelStyle and QueueRefreshCxScrollBars do nothing before a handle
            // exists.
            ApplyTreeStyle();
            LayoutCustomScrollBars();
            // The first full update measures the real horizontal maximum so the cache starts out
            // filled.
            UpdateCustomScrollBars(true);
            BeginApplyFindPanelStyle();
            // The keyword timer runs only while the control has a window; OnHandleDestroyed stops
            // it again.
            _findFilterTextMonitorTimer.Start();
        }

        /// <summary>控件句柄释放时关闭筛选关键字监控定时器，避免悬挂后台定时器。</summary>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Stopping here keeps ticks from running while the handle is gone; the timer restarts
            // if the handle is created again.
            _findFilterTextMonitorTimer.Stop();
            // The set is copied into a list first because DetachFindPanelPaint removes entries
            // from it during the loop.
            foreach (Control control in new List<Control>(_findPanelPaintControls))
            {
                DetachFindPanelPaint(control);
            }
        }

        /// <summary>控件尺寸变化后重新布局和刷新自定义滚动条。</summary>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A resize changes the viewport, so bounds are recomputed at once and values are
            // updated from the cached horizontal maximum, which is re-measured only if the new
            // estimate exceeds it.
            LayoutCustomScrollBars();
            UpdateCustomScrollBars();
        }

        /// <summary>字体变化后排队刷新滚动条。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Font changes can alter row height and column layout, so a merged refresh of the bars
            // is queued.
            QueueRefreshCxScrollBars();
        }

        /// <summary>子控件被移除时取消查找面板绘制监听。</summary>
        /// <param name="e">事件参数。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // Removes the Paint subscription when a hooked control leaves the tree; the WM_PAINT
            // hooks stay in their dictionaries until Dispose.
            if (e.Control != null) DetachFindPanelPaint(e.Control);
        }

        /// <summary>防止重入地应用查找面板样式。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginApplyFindPanelStyle()
        {
            // Besides the re-entrancy flag, this also returns in design mode, so the designer
            // shows the panel without the custom styling.
            if (_applyingFindPanelLayout || IsDisposed || !IsHandleCreated || DesignMode) return;
            // Setting the flag before the pass blocks the ParentChanged and ControlAdded handlers
            // that call back into this method from starting a second, nested pass.
            _applyingFindPanelLayout = true;
            try
            {
                ApplyFindPanelStyle();
            }
            finally
            {
                // Cleared in finally so an exception inside the pass does not block every later
                // restyle.
                _applyingFindPanelLayout = false;
            }
        }

        /// <summary>按 FindPanelAlwaysVisible 保持查找面板常驻，并布局和应用查找面板样式。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFindPanelStyle()
        {
            // Repeats the caller's guards because this overload is also the one that does the
            // actual styling.
            if (IsDisposed || !IsHandleCreated || DesignMode) return;
            // While FindPanelAlwaysVisible is true, every pass reopens the panel if it was closed.
            if (FindPanelAlwaysVisible && !FindPanelVisible) ShowFindPanel();
            // Styling stops here when custom styling is off or the panel is hidden, after the
            // always-visible check has had its chance to show it.
            if (!_useCustomFindPanelStyle || !FindPanelVisible) return;
            ApplyFindPanelAppearance();
            // Every direct child except the two scroll bars is searched for the FindControl root;
            // layout comes before styling so that ApplyRoundedRegion later builds the region from
            // the new panel size.
            foreach (Control control in Controls)
            {
                if (control == _verticalScrollBar || control == _horizontalScrollBar) continue;
                LayoutFindPanel(control, false);
                ApplyFindPanelStyle(control, false);
            }
            // Bars are laid out again because the panel height may have changed and the horizontal
            // bar sits just above the panel.
            LayoutCustomScrollBars();
        }

        /// <summary>未自定义查找面板外部背景色时跟随树表空白区背景色。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFindPanelAppearance()
        {
            // Once the outer color has been set explicitly, the tree background no longer
            // overrides it.
            if (_findPanelOuterBackColorCustomized) return;
            // Appearance.Empty is the appearance of the tree's blank area; with no color there,
            // the control's BackColor is used.
            Color backColor = ResolveBackColor(Appearance.Empty, BackColor);
            // Nothing is copied when the resolved color matches the last one applied.
            if (backColor == _lastAppliedFindPanelAppearanceBackColor) return;
            _lastAppliedFindPanelAppearanceBackColor = backColor;
            _findPanelOuterBackColor = backColor;
        }

        /// <summary>递归设置查找面板及其子控件的自定义外观状态。</summary>
        /// <param name="control">开始处理的查找面板或其子控件。</param>
        /// <param name="inFindPanel">当前控件是否位于查找面板树内。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFindPanelStyle(Control control, bool inFindPanel)
        {
            // inFindPanel becomes true at the FindControl root and is passed down, so every
            // descendant of the root is styled while controls outside it are only searched.
            if (control == null) return;
            if (IsFindPanelRoot(control)) inFindPanel = true;
            if (inFindPanel)
            {
                AttachFindPanelPaint(control);
                // Only TextBoxBase descendants get the watermark hook; DevExpress editors are
                // styled below as BaseEdit while their inner text boxes receive the watermark.
                if (control is TextBoxBase) AttachFindPanelWatermark((TextBoxBase)control);
                StyleFindPanelControl(control);
            }
            // The recursion visits all descendants, so nested editors, buttons and containers
            // inside the panel each go through StyleFindPanelControl.
            foreach (Control child in control.Controls) ApplyFindPanelStyle(child, inFindPanel);
        }

        /// <summary>按控件名识别查找面板根容器。</summary>
        /// <param name="control">候选控件。</param>
        /// <returns>是否按控件名识别为查找面板根容器。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsFindPanelRoot(Control control)
        {
            // Exact, case-sensitive name comparison; the same test is used by layout, styling,
            // painting and the scroll bar offset to recognize the panel.
            return control != null && control.Name == "FindControl";
        }

        /// <summary>查找面板内部子控件的布局入口：找到根容器后只排版其子项，不继续深度下传。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutFindPanel(Control control, bool inFindPanel)
        {
            if (control == null) return;
            if (IsFindPanelRoot(control))
            {
                // Once a root is found, that branch stops descending; LayoutFindPanelRoot handles
                // the root's descendants itself.
                LayoutFindPanelRoot(control);
                return;
            }
            foreach (Control child in control.Controls) LayoutFindPanel(child, inFindPanel);
        }

        /// <summary>根据配置的尺寸、间距和内边距排布输入框和按钮；不设置强制尺寸时按内容区自动计算。</summary>
        /// <param name="panel">查找面板根容器。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutFindPanelRoot(Control panel)
        {
            // The first BaseEdit in depth-first order is taken as the find editor, and all
            // SimpleButton descendants are collected so the find and clear buttons can be picked
            // by name.
            DevExpress.XtraEditors.BaseEdit edit = FindDescendant<DevExpress.XtraEditors.BaseEdit>(panel);
            List<SimpleButton> buttons = FindDescendants<SimpleButton>(panel);
            // Without an editor, the editor height is estimated as the find font's line height
            // plus 8 pixels.
            int defaultEditHeight = edit == null ? _findPanelFont.Height + 8 : edit.Height;
            Rectangle contentBounds = GetFindPanelContentBounds(panel);
            // This base value equals the panel's current client height, because the content bounds
            // were derived from it and exclude only the top inset and bottom padding.
            int panelHeight = contentBounds.Bottom + _findPanelContentPadding.Bottom;
            if (_findPanelHeight > 0) panelHeight = _findPanelHeight;
            else
            {
                int textHeight = _findPanelTextBoxHeight > 0 ? _findPanelTextBoxHeight : defaultEditHeight;
                int contentButtonHeight = _findPanelButtonHeight > 0 ? _findPanelButtonHeight : Math.Max(0, textHeight - _findPanelTextBoxBorderWidth * 2);
                // Auto height is the larger of the current height and the taller of editor and
                // bordered button plus vertical padding. With padding 0, editor 20 and border
                // widths 1, the button is 20 - 2 = 18 and needs 18 + 2 = 20, so a 30-pixel panel
                // stays 30 and the auto mode never shrinks it.
                panelHeight = Math.Max(contentBounds.Bottom + _findPanelContentPadding.Bottom, Math.Max(textHeight, contentButtonHeight + _findPanelButtonBorderWidth * 2) + _findPanelContentPadding.Vertical);
            }
            // Width follows the parent's client width, which for the panel in the tree is the
            // tree's client width.
            Size parentSize = panel.Parent == null ? panel.ClientSize : panel.Parent.ClientSize;
            int panelWidth = parentSize.Width;
            // Bounds are only set when the size differs, so a pass that finds the layout already
            // correct causes no resize.
            if (panel.Width != panelWidth || panel.Height != panelHeight) panel.SetBounds(panel.Left, panel.Top, panelWidth, panelHeight);

            // Auto width is the content width minus the control gap and a fixed 118 pixels,
            // floored at 0.
            int editWidth = _findPanelTextBoxWidth > 0 ? _findPanelTextBoxWidth : Math.Max(0, contentBounds.Width - _findPanelControlGap - 118);
            // Buttons are 56 pixels wide unless FindPanelButtonWidth forces another width.
            int buttonWidth = _findPanelButtonWidth > 0 ? _findPanelButtonWidth : 56;
            int editHeight = _findPanelTextBoxHeight > 0 ? _findPanelTextBoxHeight : defaultEditHeight;
            int buttonHeight = _findPanelButtonHeight > 0 ? _findPanelButtonHeight : Math.Max(0, editHeight - _findPanelTextBoxBorderWidth * 2);
            // The row holds the editor, a gap, two buttons and another gap. With content width 300
            // and gap 6 the auto editor is 300 - 6 - 118 = 176, and 176 + 6 + 56 + 56 + 6 = 300
            // fits exactly.
            int totalWidth = editWidth + _findPanelControlGap + buttonWidth + buttonWidth + _findPanelControlGap;
            if (totalWidth > contentBounds.Width)
            {
                // Overflow is taken from the editor width alone, never below 100. A forced width
                // of 250 in the 300-pixel example gives a total of 374, so the editor becomes 250
                // - 374 + 300 = 176.
                editWidth = Math.Max(100, editWidth - totalWidth + contentBounds.Width);
                totalWidth = contentBounds.Width;
            }

            // Names are matched by case-insensitive substring; a button not found is left where
            // DevExpress put it.
            SimpleButton findButton = FindNamedButton(buttons, "buttonFind");
            SimpleButton clearButton = FindNamedButton(buttons, "buttonClear");
            bool hasFindButton = findButton != null;
            bool hasClearButton = clearButton != null;

            // Each control is centered vertically in the content area: a 20-pixel editor in a
            // 26-pixel content area starts 3 pixels below its top. The clear button starts where
            // the find button ends, with no gap between them.
            Rectangle editBounds = new Rectangle(contentBounds.Left, contentBounds.Top + (contentBounds.Height - editHeight) / 2, editWidth, editHeight);
            Rectangle findButtonBounds = new Rectangle(contentBounds.Left + editWidth + _findPanelControlGap, contentBounds.Top + (contentBounds.Height - buttonHeight) / 2, buttonWidth, buttonHeight);
            Rectangle clearButtonBounds = new Rectangle(contentBounds.Left + editWidth + _findPanelControlGap + buttonWidth, contentBounds.Top + (contentBounds.Height - buttonHeight) / 2, buttonWidth, buttonHeight);

            if (hasFindButton) SetControlBoundsInPanel(findButton, panel, findButtonBounds);
            if (hasClearButton) SetControlBoundsInPanel(clearButton, panel, clearButtonBounds);
            if (edit != null)
            {
                // The editor is forced visible before its bounds are set.
                edit.Visible = true;
                SetControlBoundsInPanel(edit, panel, editBounds);
                // If the editor sits in an intermediate container (an XtraUserControl, or a
                // SimpleButton when a find or clear button exists), that container is resized to
                // the editor height and the editor width plus the drop-down button width.
                if (edit.Parent != null && edit.Parent != panel && (edit.Parent is XtraUserControl || hasClearButton && edit.Parent is SimpleButton || hasFindButton && edit.Parent is SimpleButton)) edit.Parent.SetBounds(edit.Parent.Left, edit.Parent.Top, editBounds.Width + _findPanelTextBoxButtonWidth, editBounds.Height);
            }
        }

        /// <summary>根据查找面板内边距剩余区域计算输入框和按钮布局范围。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle GetFindPanelContentBounds(Control panel)
        {
            // When the panel is placed partly above the tree (negative Top), the hidden height
            // replaces the corner radius as the top inset: Top -4 gives an inset of 4, Top 0 gives
            // the radius.
            int topRadius = panel.Top < 0 ? -panel.Top : _findPanelCornerRadius;
            // The left inset is padding plus corner radius so controls clear the rounded corner;
            // the width runs to the right edge with no right-hand inset.
            int left = _findPanelContentPadding.Left + _findPanelCornerRadius;
            int top = _findPanelContentPadding.Top + topRadius;
            int spaceWidth = Math.Max(0, panel.ClientSize.Width - left);
            int spaceHeight = Math.Max(0, panel.ClientSize.Height - top - _findPanelContentPadding.Bottom);
            // A forced panel height caps the content height at that height minus vertical padding;
            // otherwise all space between the top inset and the bottom padding is used.
            int height = _findPanelHeight > 0 ? Math.Min(spaceHeight, Math.Max(0, _findPanelHeight - _findPanelContentPadding.Vertical)) : spaceHeight;
            return new Rectangle(left, top, spaceWidth, height);
        }

        /// <summary>根据查找面板内容区、输入框宽高与按钮宽高计算输入框和按钮布局范围。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle GetFindPanelContentBounds(Control panel, int editWidth, int editHeight, int buttonWidth, int buttonHeight, bool showFindButton, bool showClearButton)
        {
            // Uses the same top and left insets as the other overload; it differs in how height
            // and width are derived.
            int topRadius = panel.Top < 0 ? -panel.Top : _findPanelCornerRadius;
            int left = _findPanelContentPadding.Left + _findPanelCornerRadius;
            int top = _findPanelContentPadding.Top + topRadius;
            int height;
            if (_findPanelHeight > 0)
            {
                height = Math.Min(Math.Max(0, panel.ClientSize.Height - top - _findPanelContentPadding.Bottom), Math.Max(0, _findPanelHeight - _findPanelContentPadding.Vertical));
            }
            else
            {
                // Auto height is the taller of the editor and the bordered button plus vertical
                // padding; editor 20, button 18 with border 1 and padding 2 top and bottom give
                // max(20, 20) + 4 = 24.
                int buttonHeaderHeight = buttonHeight + _findPanelButtonBorderWidth * 2;
                height = Math.Max(0, Math.Max(editHeight, buttonHeaderHeight) + _findPanelContentPadding.Vertical);
            }

            // The width here adds one control gap beyond the client width after the left inset.
            int width = Math.Max(0, panel.ClientSize.Width - left + _findPanelControlGap);
            return new Rectangle(left, top, width, height);
        }

        /// <summary>把控件从 DevExpress 原始 Location 转换到查找面板绘制坐标系；只做平移，不改变 Graphics 或裁剪区域。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetControlBoundsInPanel(Control control, Control panel, Rectangle bounds)
        {
            // With a non-negative Top, layout coordinates already match the panel's client
            // coordinates and are applied unchanged.
            if (panel.Top >= 0)
            {
                control.SetBounds(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
                return;
            }

            // With Top -4 a control meant for y = 5 is placed at y = 9, which keeps it 5 pixels
            // below the panel's visible top edge.
            int offset = -panel.Top;
            control.SetBounds(bounds.Left, bounds.Top + offset, bounds.Width, bounds.Height);
        }

        /// <summary>在查找面板树内递归查找指定类型的第一个子控件。</summary>
        /// <typeparam name="T">必须是 Control 的目标类型。</typeparam>
        /// <param name="root">查找根控件。</param>
        /// <returns>找到的目标控件，未找到时为 null。</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T FindDescendant<T>(Control root) where T : Control
        {
            // Depth-first pre-order search: each child is tested, then its subtree is searched
            // before the next sibling; the root itself is never tested.
            foreach (Control child in root.Controls)
            {
                if (child is T) return (T)child;
                T result = FindDescendant<T>(child);
                if (result != null) return result;
            }
            return null;
        }

        /// <summary>递归查找指定类型的全部后代控件。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<T> FindDescendants<T>(Control root) where T : Control
        {
            List<T> results = new List<T>();
            AddDescendants(root, results);
            return results;
        }

        /// <summary>递归把指定类型的后代控件加入列表。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddDescendants<T>(Control root, List<T> results) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                // A matching control is still searched further, so nested matches are collected
                // too, in depth-first pre-order.
                if (child is T) results.Add((T)child);
                AddDescendants(child, results);
            }
        }

        /// <summary>通过控件名查找指定按钮，按名称规避 DevExpress 类型耦合。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SimpleButton FindNamedButton(List<SimpleButton> buttons, string namePart)
        {
            foreach (SimpleButton button in buttons)
            {
                // The first button whose name contains namePart, ignoring case, wins; its order
                // comes from FindDescendants.
                if (button.Name.IndexOf(namePart, StringComparison.OrdinalIgnoreCase) >= 0) return button;
            }
            return null;
        }

        /// <summary>把查找面板四角外部填充色应用到查找面板及其在树表内的祖先链。</summary>
        /// <param name="control">查找面板控件或其子控件。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFindPanelOuterBackColor(Control control)
        {
            // Recursion climbs first, so colors are assigned from the outermost ancestor below the
            // tree down to the control itself; the tree is never recolored.
            if (control == null || control == this) return;
            ApplyFindPanelOuterBackColor(control.Parent);
            control.BackColor = _findPanelOuterBackColor;
        }

        /// <summary>把当前控件设置为查找面板样式：面板使用圆角区域，输入框和按钮保持普通圆角矩形。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StyleFindPanelControl(Control control)
        {
            // Editors are styled by StyleFindPanelEditor and get nothing else from this method.
            if (control is DevExpress.XtraEditors.BaseEdit)
            {
                StyleFindPanelEditor((DevExpress.XtraEditors.BaseEdit)control);
                return;
            }
            // Both the FindControl root and a control named FindPanel receive the rounded region
            // and panel painting.
            if (IsFindPanelRoot(control) || control.Name == "FindPanel")
            {
                ApplyFindPanelOuterBackColor(control);
                control.ForeColor = _findPanelForeColor;
                // Remove-then-add means repeated style passes do not stack this Paint subscription
                // on the control.
                control.Paint -= OnFindPanelControlPaint;
                control.Paint += OnFindPanelControlPaint;
                // The region is built from the control's current size, which ApplyFindPanelStyle
                // has just set in LayoutFindPanelRoot.
                ApplyRoundedRegion(control, _findPanelCornerRadius);
                control.Invalidate();
                return;
            }

            if (control is SimpleButton)
            {
                StyleFindPanelButton((SimpleButton)control);
            }
            else if (control is XtraUserControl)
            {
                // Plain DevExpress user-control containers inside the panel take the outer color
                // so they blend with the area around the rounded panel.
                control.BackColor = _findPanelOuterBackColor;
                control.ForeColor = _findPanelForeColor;
            }
        }

        /// <summary>把查找输入框设置为普通输入框样式并挂载重绘与键盘事件。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StyleFindPanelEditor(DevExpress.XtraEditors.BaseEdit edit)
        {
            // MRU editors also get their history drop-down configured; the remaining styling
            // applies to every BaseEdit.
            if (edit is MRUEdit)
            {
                ConfigureFindPanelDropDown((MRUEdit)edit);
            }

            edit.BackColor = _findPanelTextBoxBackColor;
            edit.ForeColor = _findPanelTextBoxForeColor;
            StyleAppearance(edit.Properties.Appearance, _findPanelTextBoxBackColor, _findPanelTextBoxForeColor, _findPanelFont, _findPanelTextBoxBorderColor);
            // The focused appearance differs from the normal one only in its border color, which
            // switches to FindPanelTextBoxFocusBorderColor.
            StyleAppearance(edit.Properties.AppearanceFocused, _findPanelTextBoxBackColor, _findPanelTextBoxForeColor, _findPanelFont, _findPanelTextBoxFocusBorderColor);
            StyleAppearance(edit.Properties.AppearanceDisabled, _findPanelTextBoxBackColor, _findPanelTextBoxForeColor, _findPanelFont, _findPanelTextBoxBorderColor);
            if (edit is PopupBaseEdit) StyleAppearance(((PopupBaseEdit)edit).Properties.AppearanceDropDown, _findPanelTextBoxBackColor, _findPanelTextBoxForeColor, _findPanelFont, _findPanelTextBoxBorderColor);
            edit.Properties.AppearanceFocused.Options.UseBackColor = true;
            edit.Properties.AppearanceFocused.Options.UseForeColor = true;
            // Only whether the border width is above 0 matters here: it picks HotFlat or NoBorder
            // for the editor, and the same test picks the popup border and button styles below.
            edit.Properties.BorderStyle = _findPanelTextBoxBorderWidth > 0 ? BorderStyles.HotFlat : BorderStyles.NoBorder;
            if (edit is PopupBaseEdit) ((PopupBaseEdit)edit).Properties.PopupBorderStyle = _findPanelTextBoxBorderWidth > 0 ? PopupBorderStyles.Simple : PopupBorderStyles.NoBorder;
            if (edit is ButtonEdit) ((ButtonEdit)edit).Properties.ButtonsStyle = _findPanelTextBoxBorderWidth > 0 ? BorderStyles.HotFlat : BorderStyles.NoBorder;
            // DevExpress's own empty-value prompt is cleared so the only placeholder shown is the
            // one drawn by the watermark hook.
            if (edit is TextEdit)
            {
                ((TextEdit)edit).Properties.NullValuePrompt = string.Empty;
                ((TextEdit)edit).Properties.NullValuePromptShowForEmptyValue = false;
            }

            // Each handler is removed before being added so repeated passes do not stack
            // subscriptions; focus, text and mouse changes repaint the editor chain so the
            // watermark appears or disappears.
            edit.GotFocus -= InvalidateFindPanelEditor;
            edit.GotFocus += InvalidateFindPanelEditor;
            edit.LostFocus -= InvalidateFindPanelEditor;
            edit.LostFocus += InvalidateFindPanelEditor;
            edit.MouseDown -= OnFindPanelEditorMouseDown;
            edit.MouseDown += OnFindPanelEditorMouseDown;
            edit.KeyDown -= OnFindPanelEditorKeyDown;
            edit.KeyDown += OnFindPanelEditorKeyDown;
            edit.TextChanged -= InvalidateFindPanelEditor;
            edit.TextChanged += InvalidateFindPanelEditor;
            edit.ParentChanged -= OnFindPanelEditorParentChanged;
            edit.ParentChanged += OnFindPanelEditorParentChanged;
            // Forced sizes are applied on top of the layout; a zero dimension keeps the control's
            // current value.
            if (_findPanelTextBoxWidth > 0 || _findPanelTextBoxHeight > 0) SetFindPanelControlSize(edit, _findPanelTextBoxWidth, _findPanelTextBoxHeight);
        }

        /// <summary>配置输入框历史下拉按钮样式，并绑定下拉按钮点击和键盘事件。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureFindPanelDropDown(MRUEdit findEditor)
        {
            // NoBorder removes the button frame so the editor's right edge shows no separate
            // button outline.
            findEditor.Properties.ButtonsStyle = BorderStyles.NoBorder;
            UpdateFindPanelDropDownSize(findEditor);
            // The MRU editor gets its own ButtonClick and MouseUp handlers; KeyDown, TextChanged
            // and ParentChanged are repeated from StyleFindPanelEditor, and because both places
            // remove before adding, each ends up attached once.
            findEditor.ButtonClick -= OnFindPanelEditorButtonClick;
            findEditor.ButtonClick += OnFindPanelEditorButtonClick;
            findEditor.MouseUp -= OnFindPanelEditorMouseUp;
            findEditor.MouseUp += OnFindPanelEditorMouseUp;
            findEditor.KeyDown -= OnFindPanelEditorKeyDown;
            findEditor.KeyDown += OnFindPanelEditorKeyDown;
            findEditor.TextChanged -= InvalidateFindPanelEditor;
            findEditor.TextChanged += InvalidateFindPanelEditor;
            findEditor.ParentChanged -= OnFindPanelEditorParentChanged;
            findEditor.ParentChanged += OnFindPanelEditorParentChanged;
            // Clearing ParentLookAndFeel stops the editor inheriting look-and-feel settings from
            // its containing control.
            findEditor.Properties.LookAndFeel.ParentLookAndFeel = null;
        }

        /// <summary>把按钮设置为查找输入框右侧按钮栏样式，保留背景与鼠标悬停效果。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StyleFindPanelButton(DevExpress.XtraEditors.SimpleButton button)
        {
            // Buttons stay focusable, so keyboard users can reach find and clear.
            button.AllowFocus = true;
            StyleAppearance(button.Appearance, _findPanelButtonBackColor, _findPanelButtonForeColor, _findPanelFont, _findPanelButtonBorderColor);
            StyleAppearance(button.AppearanceHovered, _findPanelButtonHoverBackColor, _findPanelButtonForeColor, _findPanelFont, _findPanelButtonBorderColor);
            StyleAppearance(button.AppearancePressed, _findPanelButtonPressedBackColor, _findPanelButtonForeColor, _findPanelFont, _findPanelButtonBorderColor);
            button.Appearance.Options.UseBackColor = true;
            button.Appearance.Options.UseForeColor = true;
            button.Appearance.Options.UseBorderColor = true;
            button.AppearanceHovered.Options.UseBackColor = true;
            button.AppearanceHovered.Options.UseForeColor = true;
            button.AppearanceHovered.Options.UseBorderColor = true;
            button.AppearancePressed.Options.UseBackColor = true;
            button.AppearancePressed.Options.UseForeColor = true;
            button.AppearancePressed.Options.UseBorderColor = true;
            // The default look-and-feel is switched off so the flat style and the explicit
            // appearance colors apply.
            button.LookAndFeel.UseDefaultLookAndFeel = false;
            button.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            button.MouseDown -= OnFindPanelEditorMouseDown;
            button.MouseDown += OnFindPanelEditorMouseDown;
            // Both the find and clear buttons get this handler, which records the panel's MRU
            // keyword when clicked.
            button.Click -= OnFindPanelFindButtonClick;
            button.Click += OnFindPanelFindButtonClick;
            if (_findPanelButtonWidth > 0 || _findPanelButtonHeight > 0) SetFindPanelControlSize(button, _findPanelButtonWidth, _findPanelButtonHeight);
            // After DevExpress paints the button, the WM_PAINT hook redraws it in the find-panel
            // colors.
            AttachFindPanelButtonWindow(button);
            button.Invalidate();
        }

        /// <summary>设置查找面板控件尺寸，保留未配置的宽度或高度。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetFindPanelControlSize(Control control, int width, int height)
        {
            // A zero width or height keeps the control's current value for that dimension.
            control.SetBounds(control.Left, control.Top, width > 0 ? width : control.Width, height > 0 ? height : control.Height);
        }

        /// <summary>把控件窗口区域设置为圆角矩形。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyRoundedRegion(Control control, int cornerRadius)
        {
            // The region is built from the current size with a 1×1 minimum; a radius of 0 clears
            // the region so the whole rectangle shows.
            control.Region = cornerRadius <= 0 ? null : new Region(RoundedPath(new Rectangle(0, 0, Math.Max(1, control.Width), Math.Max(1, control.Height)), cornerRadius));
        }

        /// <summary>把颜色应用到 DevExpress 外观对象。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void StyleAppearance(DevExpress.Utils.AppearanceObject appearance, Color backColor, Color foreColor, Font font, Color borderColor)
        {
            // BackColor2 is set to the same color so any gradient fill in the appearance comes out
            // solid.
            appearance.BackColor = backColor;
            appearance.BackColor2 = backColor;
            appearance.ForeColor = foreColor;
            appearance.BorderColor = borderColor;
            appearance.Font = font;
            appearance.Options.UseBackColor = true;
            appearance.Options.UseForeColor = true;
            appearance.Options.UseBorderColor = true;
            appearance.Options.UseFont = true;
        }

        /// <summary>重绘查找面板和输入区域的四个角，只绘制圆角内部区域，外侧填充父控件背景。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindPanelControlPaint(object sender, PaintEventArgs e)
        {
            // Attached both to the panel root and to other container controls inside the panel;
            // only the root gets the fill and border.
            Control control = sender as Control;
            if (control == null) return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            bool panel = IsFindPanelRoot(control);
            // For the root only the content rectangle's corners are cleared with the panel radius;
            // other hooked controls clear the corners of their whole client area with the text box
            // radius.
            ClearRoundedOutside(e.Graphics, control, panel ? GetFindPanelContentBounds(control) : new Rectangle(0, 0, Math.Max(1, control.Width), Math.Max(1, control.Height)), panel ? _findPanelCornerRadius : _findPanelTextBoxCornerRadius);
            if (panel)
            {
                // Fill and border share the content rectangle from GetFindPanelContentBounds, so
                // the border traces the edge of the fill.
                using (Brush backBrush = new SolidBrush(_findPanelBackColor))
                using (GraphicsPath path = RoundedPath(GetFindPanelContentBounds(control), _findPanelCornerRadius))
                {
                    e.Graphics.FillPath(backBrush, path);
                }
                DrawRoundedBorder(e.Graphics, GetFindPanelContentBounds(control), _findPanelCornerRadius, _findPanelBorderColor, _findPanelBorderWidth);
            }
        }

        /// <summary>在输入框下拉按钮区域绘制背景和向下箭头。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawFindPanelDropDownArrow(Graphics graphics, Rectangle bounds)
        {
            // An empty area draws nothing, which avoids a zero-sized fill and arrow.
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            using (Brush backBrush = new SolidBrush(_findPanelTextBoxButtonBackColor))
            {
                graphics.FillRectangle(backBrush, bounds);
            }
            // The arrow's half-width is a quarter of the smaller side, at least 3. For a 24×20
            // area size is 5, giving a triangle 10 pixels wide from centerY - 2 down to centerY +
            // 3.
            int size = Math.Max(3, Math.Min(bounds.Width, bounds.Height) / 4);
            int centerX = bounds.Left + bounds.Width / 2;
            int centerY = bounds.Top + bounds.Height / 2;
            Point[] arrow =
            {
                new Point(centerX - size, centerY - size / 2),
                new Point(centerX + size, centerY - size / 2),
                new Point(centerX, centerY + size / 2 + 1)
            };
            Color arrowColor = _findPanelTextBoxButtonForeColor.IsEmpty ? _findPanelForeColor : _findPanelTextBoxButtonForeColor;
            using (Brush arrowBrush = new SolidBrush(arrowColor))
            {
                graphics.FillPolygon(arrowBrush, arrow);
            }
        }

        /// <summary>只在查找按钮真实绘制区域绘制按钮本体，避免按钮父控件刷新时覆盖输入框的水印区域。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawFindPanelButton(SimpleButton button, Graphics graphics, Rectangle bounds)
        {
            // Drawing is clipped to the button's own rectangle, so nothing spills onto the
            // neighboring editor.
            bounds = Rectangle.Intersect(bounds, new Rectangle(0, 0, button.Width, button.Height));
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            // Hover is tested from the live cursor position at paint time, and pressed means
            // hovered with the left mouse button down, so the colors change only when a repaint
            // happens.
            bool hovered = button.Enabled && button.ClientRectangle.Contains(button.PointToClient(Cursor.Position));
            Color backColor = hovered ? (Control.MouseButtons == MouseButtons.Left ? _findPanelButtonPressedBackColor : _findPanelButtonHoverBackColor) : _findPanelButtonBackColor;
            Color foreColor = _findPanelButtonForeColor;
            Color borderColor = _findPanelButtonBorderColor;
            // With a zero border width the pen is null; a using statement accepts null, and the
            // border stroke is skipped.
            using (Pen borderPen = _findPanelButtonBorderWidth <= 0 ? null : new Pen(borderColor, _findPanelButtonBorderWidth))
            using (Brush backBrush = new SolidBrush(backColor))
            using (GraphicsPath path = RoundedPath(bounds, _findPanelButtonCornerRadius))
            {
                graphics.FillPath(backBrush, path);
                if (borderPen != null) graphics.DrawPath(borderPen, path);
            }
            // Text is inset 6 pixels horizontally and 2 vertically inside the button shape.
            Rectangle textBounds = Rectangle.Inflate(bounds, -6, -2);
            // NoPrefix makes an ampersand in the caption draw literally instead of as a mnemonic
            // underline.
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            TextRenderer.DrawText(graphics, button.Text, _findPanelFont, textBounds, foreColor, flags);
        }

        /// <summary>用父控件背景色填充查找面板和输入框圆角外侧区域。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearRoundedOutside(Graphics graphics, Control control, Rectangle bounds, int cornerRadius)
        {
            // XOR of the rectangle with the rounded path leaves only the four corner areas outside
            // the curves; with radius 0 no XOR happens and the whole rectangle is filled with the
            // parent color.
            Region outside = new Region(bounds);
            if (cornerRadius > 0) outside.Xor(RoundedPath(bounds, cornerRadius));
            using (outside)
            using (Brush brush = new SolidBrush(GetParentBackColor(control, _findPanelOuterBackColor)))
            {
                graphics.FillRegion(brush, outside);
            }
        }

        /// <summary>读取父控件绘制用背景色，父控件为空时使用默认外部背景色。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Color GetParentBackColor(Control control, Color fallback)
        {
            // The fallback outer color is used when the control has no parent; normally the
            // parent's BackColor, set earlier by ApplyFindPanelOuterBackColor, is used.
            if (control == null || control.Parent == null) return fallback;
            return control.Parent.BackColor;
        }

        /// <summary>绘制圆角边框，使四个角都显示完整边框。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DrawRoundedBorder(Graphics graphics, Rectangle bounds, int cornerRadius, Color color, int width)
        {
            // Width 0 draws nothing; a wider pen is centered on the path, so part of the stroke
            // falls outside the bounds.
            if (width <= 0) return;
            using (Pen pen = new Pen(color, width))
            using (GraphicsPath path = RoundedPath(bounds, cornerRadius))
            {
                graphics.DrawPath(pen, path);
            }
        }

        /// <summary>向上查找直接所属的查找面板编辑器。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DevExpress.XtraEditors.BaseEdit FindParentEditor(Control control)
        {
            // Only the immediate parent is checked; a text box nested deeper than one level gets
            // null, and the watermark then uses the find font.
            return control == null ? null : control.Parent as DevExpress.XtraEditors.BaseEdit;
        }

        /// <summary>未输入查找关键字时在输入框内绘制水印图片和文本；只在输入框区域内绘制，不影响旁边查找按钮。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawFindPanelWatermark(DevExpress.XtraEditors.BaseEdit edit, TextBoxBase textBox, Graphics graphics)
        {
            // Nothing is drawn once the box contains any text, so the watermark vanishes as soon
            // as typing starts and returns when the box is emptied.
            if (textBox == null || graphics == null || textBox.TextLength > 0) return;
            Rectangle bounds = textBox.ClientRectangle;
            int left = bounds.Left + 2;
            if (_findPanelWatermarkImage != null)
            {
                // With image size Size.Empty the image's own size is used; the image is centered
                // vertically at 2 pixels from the left.
                Size imageSize = _findPanelWatermarkImageSize.IsEmpty ? _findPanelWatermarkImage.Size : _findPanelWatermarkImageSize;
                Rectangle imageBounds = new Rectangle(left, bounds.Top + (bounds.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                graphics.DrawImage(_findPanelWatermarkImage, imageBounds);
                // Text starts 4 pixels after the image: a 16-pixel image at x = 2 puts the text at
                // x = 22.
                left = imageBounds.Right + 4;
            }
            if (string.IsNullOrEmpty(FindPanelWatermarkText)) return;
            // The editor's appearance font is preferred so the watermark matches the typed text;
            // the find font is the fallback.
            Font font = edit == null ? _findPanelFont : ResolveFont(edit.Properties.Appearance, _findPanelFont);
            Rectangle textBounds = new Rectangle(left, bounds.Top, Math.Max(0, bounds.Right - left), bounds.Height);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            TextRenderer.DrawText(graphics, FindPanelWatermarkText, font, textBounds, _findPanelWatermarkForeColor, flags);
        }

        /// <summary>挂载查找按钮的自绘窗口，并在替换查找面板后更新所有权。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachFindPanelButtonWindow(DevExpress.XtraEditors.SimpleButton button)
        {
            // A button already in the map only gets its owner refreshed, so each button is
            // subclassed once; entries stay until Dispose releases them.
            if (button == null || button.IsDisposed) return;
            FindPanelButtonWindow window;
            if (_findPanelButtonWindows.TryGetValue(button, out window))
            {
                window.UpdateOwner(this);
                return;
            }
            _findPanelButtonWindows.Add(button, new FindPanelButtonWindow(this, button));
        }

        /// <summary>挂载查找输入框水印，并在替换查找面板后更新所有权。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachFindPanelWatermark(TextBoxBase textBox)
        {
            // Same rule as for buttons: a known text box keeps its existing hook, and a new one is
            // created and registered only on first sight.
            if (textBox == null || textBox.IsDisposed) return;
            FindPanelWatermarkWindow window;
            if (_findPanelWatermarkWindows.TryGetValue(textBox, out window))
            {
                window.UpdateOwner(this);
                return;
            }
            _findPanelWatermarkWindows.Add(textBox, new FindPanelWatermarkWindow(this, textBox));
        }

        /// <summary>输入框获得或失去焦点、文本变化后重绘输入框及其父容器，刷新水印。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InvalidateFindPanelEditor(object sender, EventArgs e)
        {
            // Walks at most six controls up from the sender, stopping before the tree itself, and
            // invalidates each together with its children so the watermark redraws wherever it is
            // nested.
            const int maxParents = 6;
            int paintedParents = 0;
            for (Control current = sender as Control; current != null && current != this && paintedParents < maxParents;
                 current = current.Parent)
            {
                current.Invalidate(true);
                paintedParents++;
            }
        }

        /// <summary>点击输入框按钮时记录当前关键字并更新历史下拉框尺寸。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindPanelEditorButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Clicking the editor button stores the current text in the history and resizes the
            // popup to the current editor width.
            MRUEdit findEditor = sender as MRUEdit;
            if (findEditor == null) return;
            RecordFindPanelKeyword(findEditor);
            UpdateFindPanelDropDownSize(findEditor);
        }

        /// <summary>输入框或按钮鼠标按下时重绘输入框水印。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindPanelEditorMouseDown(object sender, MouseEventArgs e)
        {
            // Any control can send this; the repaint goes through the same parent chain as focus
            // changes.
            Control control = sender as Control;
            if (control == null) return;
            InvalidateFindPanelEditor(sender, e);
        }

        /// <summary>判断鼠标点击是否命中输入框的下拉按钮区域。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsInFindPanelDropDownButton(MRUEdit findEditor, Point location)
        {
            // Only the X position is tested: with editor width 200 and button width 24, clicks at
            // X ≥ 176 count.
            return _findPanelTextBoxButtonWidth > 0 && location.X >= findEditor.Width - _findPanelTextBoxButtonWidth;
        }

        /// <summary>在当前消息处理完成后显示输入框历史记录菜单。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginShowFindPanelDropDown(MRUEdit findEditor)
        {
            if (!IsHandleCreated) return;
            // Deferring lets the mouse-up finish before focus moves and keys are sent.
            BeginInvoke(new System.Windows.Forms.MethodInvoker(() => ShowFindPanelDropDown(findEditor)));
        }

        /// <summary>显示输入框历史记录菜单；先聚焦输入框，再用 SendKeys 触发下拉。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFindPanelDropDown(MRUEdit findEditor)
        {
            // An already open popup is left alone; the current text is recorded first so it
            // appears in the list.
            if (findEditor == null || findEditor.IsDisposed || findEditor.IsPopupOpen) return;
            RecordFindPanelKeyword(findEditor);
            if (findEditor.Focused || findEditor.Focus())
            {
                // Alt+Down is sent only once the editor has focus, so the keystroke reaches the
                // editor rather than another control.
                SendKeys.SendWait("%{DOWN}");
            }
        }

        /// <summary>把查找输入框中的有效关键字记录到 DevExpress MRU 历史里。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecordFindPanelKeyword(MRUEdit findEditor)
        {
            // Text is trimmed before recording, so surrounding spaces never create separate
            // history entries.
            if (findEditor == null || findEditor.Text == null) return;
            RecordFindPanelKeyword(findEditor, findEditor.Text.Trim());
        }

        /// <summary>把指定关键字记录到 DevExpress MRU 历史的最前面，已记录的关键字不重复添加。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecordFindPanelKeyword(MRUEdit findEditor, string keyword)
        {
            if (findEditor == null || string.IsNullOrEmpty(keyword)) return;
            // A keyword already in the list is neither added again nor moved to the front; a new
            // one goes in at position 0.
            if (findEditor.Properties.Items.Contains(keyword)) return;
            findEditor.Properties.Items.Insert(0, keyword);
        }

        /// <summary>定时检查树表的查找筛选文本，变化后记录到查找输入框历史。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindFilterTextMonitorTimerTick(object sender, EventArgs e)
        {
            // Ticks do nothing while custom styling is off or the find panel is hidden.
            if (IsDisposed || !_useCustomFindPanelStyle || !FindPanelVisible) return;
            string text = (FindFilterText ?? string.Empty).Trim();
            // Empty filters and unchanged filters are skipped; an empty filter leaves the last
            // recorded value as it was.
            if (text.Length == 0 || text == _lastRecordedFindFilterText) return;
            _lastRecordedFindFilterText = text;
            // The filter text decides only whether to act; what gets recorded is the trimmed text
            // of each MRU editor found among the tree's children.
            foreach (Control control in Controls)
            {
                if (control == _verticalScrollBar || control == _horizontalScrollBar) continue;
                RecordFindPanelKeywordFromFindPanel(control);
            }
        }

        /// <summary>从查找面板或其子控件读取关键字并记录。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecordFindPanelKeywordFromFindPanel(Control control)
        {
            // Stops descending at the first MRUEdit in each branch and records that editor's text.
            if (control == null) return;
            MRUEdit findEditor = control as MRUEdit;
            if (findEditor != null)
            {
                RecordFindPanelKeyword(findEditor);
                return;
            }
            foreach (Control child in control.Controls) RecordFindPanelKeywordFromFindPanel(child);
        }

        /// <summary>根据输入框宽度更新历史下拉框宽度和下拉按钮宽度。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFindPanelDropDownSize(MRUEdit findEditor)
        {
            // The first editor button takes the configured drop-down width.
            if (findEditor.Properties.Buttons.Count > 0) findEditor.Properties.Buttons[0].Width = _findPanelTextBoxButtonWidth;
            // The popup is at least 120 pixels wide or the editor's width if wider: a 90-pixel
            // editor gives 120, a 250-pixel editor gives 250; height has no minimum.
            findEditor.Properties.PopupFormMinSize = new Size(Math.Max(120, findEditor.Width), 0);
        }

        /// <summary>处理 Enter 提交查找并记录关键字、Escape 关闭查找面板的键盘行为。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindPanelEditorKeyDown(object sender, KeyEventArgs e)
        {
            Control control = sender as Control;
            if (control == null) return;
            // Enter records the MRU keyword and then applies the control's text, untrimmed, as the
            // find filter.
            if (e.KeyCode == Keys.Return)
            {
                MRUEdit findEditor = control as MRUEdit;
                if (findEditor != null) RecordFindPanelKeyword(findEditor);
                ApplyFindFilter(control.Text);
            }
            else if (e.KeyCode == Keys.Escape && !FindPanelAlwaysVisible)
            {
                // Escape hides the panel only when it is not set to always visible.
                HideFindPanel();
            }
        }

        /// <summary>查找或清空按钮点击后记录查找面板中的关键字。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindPanelFindButtonClick(object sender, EventArgs e)
        {
            Control button = sender as Control;
            if (button == null) return;
            // The search starts at the button's parent, so an MRU editor beside the button inside
            // the same container is found.
            RecordFindPanelKeywordFromFindPanel(button.Parent);
        }

        /// <summary>订阅查找面板嵌套控件的 Paint，重绘圆角外侧的父控件背景。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AttachFindPanelPaint(Control control)
        {
            // Editors, buttons, disposed controls and controls already in the set are rejected; a
            // control with a non-null Tag is still added to the set but gets no Paint
            // subscription.
            if (control == null || control.IsDisposed || control is DevExpress.XtraEditors.BaseEdit || control is SimpleButton || !_findPanelPaintControls.Add(control)) return;
            if (control.Tag != null) return;
            control.Paint += OnFindPanelControlPaint;
        }

        /// <summary>取消查找面板控件的 Paint 监听。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetachFindPanelPaint(Control control)
        {
            // Only controls in the set are unsubscribed, so detaching a control that was never
            // attached does nothing.
            if (control == null || !_findPanelPaintControls.Remove(control)) return;
            control.Paint -= OnFindPanelControlPaint;
        }

        /// <summary>生成单一半径的圆角路径，用于控件 Region 和 Paint 绘制。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GraphicsPath RoundedPath(Rectangle bounds, int cornerRadius)
        {
            // An empty rectangle returns an empty path, so nothing is filled or drawn for it.
            GraphicsPath path = new GraphicsPath();
            int radius = Math.Max(0, cornerRadius);
            if (bounds.Width <= 0 || bounds.Height <= 0) return path;
            // The diameter is capped by the smaller side: a 40×20 rectangle with radius 15 gets
            // diameter 20, so its short ends become full semicircles.
            int diameter = Math.Min(radius * 2, Math.Min(bounds.Width, bounds.Height));
            if (diameter <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            // Arcs run clockwise from the top-left corner; GraphicsPath joins consecutive arcs
            // with straight edges and CloseFigure adds the last one.
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>横向位置变化时同步自定义横向滚动条；测量横向最大值期间跳过以避免递归。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLeftCoordChanged(object sender, EventArgs e)
        {
            // LeftCoord changes made during measurement are ignored so the bars do not jump to the
            // temporary right-most position.
            if (_measuringHorizontalMaximum) return;
            UpdateCustomScrollBars();
        }

        /// <summary>拖动纵向滚动条时反写 DevExpress TopVisibleNodeIndex。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnVerticalScrollBarValueChanged(object sender, EventArgs e)
        {
            if (_syncingScrollBars) return;
            // The guard makes the layout events raised by setting TopVisibleNodeIndex skip their
            // scroll refresh, avoiding a loop back into this bar.
            try { _syncingScrollBars = true; TopVisibleNodeIndex = _verticalScrollBar.Value; }
            finally { _syncingScrollBars = false; }
        }

        /// <summary>拖动横向滚动条时反写 DevExpress LeftCoord。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHorizontalScrollBarValueChanged(object sender, EventArgs e)
        {
            if (_syncingScrollBars) return;
            try { _syncingScrollBars = true; LeftCoord = _horizontalScrollBar.Value; UpdateCustomScrollBars(); }
            finally { _syncingScrollBars = false; }
        }

        /// <summary>把横向滚动条固定在表格底边，把纵向滚动条固定在右边；横向滚动条缩短到纵向滚动条之前，并避开常驻查找面板。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutCustomScrollBars()
        {
            int horizontalLeft = 0;
            // The horizontal bar sits one bar thickness above the client bottom, raised by the
            // find panel's height plus 2 when that panel is visible: with client height 300,
            // thickness T and a 30-pixel panel, its top is 300 - T - 32.
            int horizontalTop = ClientSize.Height - CxScrollBar.ThicknessConst - GetFindPanelBottomOffset();
            // The vertical bar hugs the right edge, and the horizontal bar stops at its left edge
            // so the two do not overlap.
            int verticalLeft = ClientSize.Width - CxScrollBar.ThicknessConst;
            int verticalTop = 0;
            if (_useCxScrollBar)
            {
                // The vertical bar runs from the top down to the horizontal bar's top, but never
                // shorter than one thickness.
                int visibleHeight = Math.Max(CxScrollBar.ThicknessConst,
                    horizontalTop - verticalTop);
                _verticalScrollBar.SetBounds(verticalLeft, verticalTop, CxScrollBar.ThicknessConst, visibleHeight);
                _horizontalScrollBar.SetBounds(horizontalLeft, horizontalTop,
                    Math.Max(CxScrollBar.ThicknessConst,
                        verticalLeft - horizontalLeft), CxScrollBar.ThicknessConst);
            }
            // Raised above other children even when the custom bars are off, so a later style pass
            // cannot bury them under the find panel.
            _verticalScrollBar.BringToFront();
            _horizontalScrollBar.BringToFront();
        }

        /// <summary>查找面板隐藏时返回 0；查找面板显示时根据实际查找条高度自动避让底部滚动条。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetFindPanelBottomOffset()
        {
            // Only direct children are checked; the first control named FindControl decides the
            // offset.
            foreach (Control control in Controls)
            {
                if (IsFindPanelRoot(control)) return GetFindPanelBottomOffset(control);
            }
            return 0;
        }

        /// <summary>根据查找条控件的显示状态和实际高度计算滚动条需要避让的底部距离。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetFindPanelBottomOffset(Control control)
        {
            if (control == null || !control.Visible) return 0;
            // A visible panel adds its height plus a 2-pixel gap; a hidden or zero-height panel
            // adds nothing.
            return control.Height > 0 ? control.Height + 2 : 0;
        }

        /// <summary>根据 DevExpress 可见首行和列宽累计更新浮动滚动条的取值和拖柄尺寸。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCustomScrollBars()
        {
            // The quick path reuses the cached horizontal maximum unless the new estimate exceeds
            // it.
            UpdateCustomScrollBars(false);
        }

        /// <summary>支持指定是否重新测量横向滚动范围，用于避免拖拽滚动条时重复测量造成闪烁。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCustomScrollBars(bool refreshHorizontalMaximum)
        {
            if (_syncingScrollBars) return;
            try
            {
                _syncingScrollBars = true;
                // The rows rectangle is the visible data area, used as the horizontal viewport.
                int viewportWidth = ViewInfo == null ? 0 : ViewInfo.ViewRects.Rows.Width;
                // The estimate is total visible column width minus the viewport: 900 pixels of
                // columns in a 600-pixel viewport give 300.
                int horizontalMaximum = ViewInfo == null ? 1 : Math.Max(0, GetVisibleColumnsWidth() - viewportWidth);
                // A fresh measurement when requested; otherwise the cache, which measures itself
                // if it is empty or smaller than the estimate.
                int actualHorizontalMaximum = refreshHorizontalMaximum ? MeasureActualHorizontalMaximum(horizontalMaximum) : GetCachedHorizontalMaximum(horizontalMaximum);
                if (refreshHorizontalMaximum) _actualHorizontalMaximum = actualHorizontalMaximum;
                // A measured maximum of 0 removes the range; a zero estimate with a positive
                // measurement uses the measurement; when both are positive a fresh measurement
                // replaces the estimate, while a cached call keeps the estimate.
                if (actualHorizontalMaximum <= 0)
                {
                    horizontalMaximum = 0;
                }
                else if (horizontalMaximum <= 0)
                {
                    horizontalMaximum = actualHorizontalMaximum;
                }
                else if (refreshHorizontalMaximum)
                {
                    horizontalMaximum = Math.Max(0, actualHorizontalMaximum);
                }

                // At least one row is assumed so the subtraction below never counts a full-screen
                // range as scrollable.
                int visibleRowCount = ViewInfo == null ? 1 : Math.Max(1, ViewInfo.RowsInfo.Rows.Count);
                // The range is the visible nodes that do not fit: 50 nodes with 20 rows on screen
                // give 30; it is 0 when vertical scrolling is set to Never.
                int verticalMaximum = VertScrollVisibility == ScrollVisibility.Never || ViewInfo == null ? 0 : Math.Max(0, VisibleNodesCount - visibleRowCount);
                int actualVerticalMaximum = VertScrollVisibility == ScrollVisibility.Never || ViewInfo == null ? 0 : TopVisibleNodeIndex;
                // The current top index raises the maximum if needed, so the bar can always show
                // the real position.
                verticalMaximum = Math.Max(verticalMaximum, actualVerticalMaximum);
                // A bar is shown only when custom bars are on, there is something to scroll and
                // the rows area is larger than the bar's thickness.
                _verticalScrollBar.Visible = _useCxScrollBar && verticalMaximum > 0 && ViewInfo != null && ViewInfo.ViewRects.Rows.Height > _verticalScrollBar.Thickness;
                _horizontalScrollBar.Visible = _useCxScrollBar && horizontalMaximum > 0 && ViewInfo != null && viewportWidth > _horizontalScrollBar.Thickness;
                _verticalScrollBar.Maximum = Math.Max(0, verticalMaximum);
                // Values are clamped into 0..Maximum so a stale TopVisibleNodeIndex or LeftCoord
                // cannot push the thumb out of range.
                _verticalScrollBar.Value = Math.Max(0, Math.Min(_verticalScrollBar.Maximum, actualVerticalMaximum));
                _horizontalScrollBar.Maximum = Math.Max(0, horizontalMaximum);
                _horizontalScrollBar.Value = Math.Max(0, Math.Min(_horizontalScrollBar.Maximum, LeftCoord));
                // OwnerWidth is capped at the viewport width; the other term is maximum plus
                // viewport after a positive measurement, otherwise total column width plus
                // viewport.
                _horizontalScrollBar.OwnerWidth = ViewInfo == null ? 0 : Math.Min(viewportWidth, _actualHorizontalMaximum > 0 ? horizontalMaximum + viewportWidth : Math.Max(1, GetVisibleColumnsWidth() + viewportWidth));
                _horizontalScrollBar.Invalidate();
                _verticalScrollBar.Invalidate();
                _horizontalScrollBar.BringToFront();
                _verticalScrollBar.BringToFront();
            }
            finally
            {
                // Cleared in finally so an exception while updating does not freeze the bars and
                // the scroll handlers.
                _syncingScrollBars = false;
            }
        }

        /// <summary>能缓存则返回缓存的真实横向最大值，只在估计值超过缓存值时让 DevExpress 测量一次，避免拖动时反复测量拖柄尺寸。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetCachedHorizontalMaximum(int estimatedHorizontalMaximum)
        {
            // The cache is reused when it is positive and either at least 30000 or no smaller than
            // the estimate: cached 300 with estimate 250 returns 300, while estimate 400 triggers
            // a new measurement.
            if (_actualHorizontalMaximum > 0 && (_actualHorizontalMaximum >= 30000 || estimatedHorizontalMaximum <= _actualHorizontalMaximum)) return _actualHorizontalMaximum;
            _actualHorizontalMaximum = MeasureActualHorizontalMaximum(estimatedHorizontalMaximum);
            return _actualHorizontalMaximum;
        }

        /// <summary>临时把 LeftCoord 推到最右侧，读取 DevExpress 实际允许的横向最大值后还原。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int MeasureActualHorizontalMaximum(int estimatedHorizontalMaximum)
        {
            // When measuring is impossible or pointless (already measuring, no view, no range, no
            // visible columns) the estimate is returned as the maximum.
            if (_measuringHorizontalMaximum || ViewInfo == null || estimatedHorizontalMaximum <= 0 || VisibleColumns.Count == 0) return estimatedHorizontalMaximum;
            try
            {
                _measuringHorizontalMaximum = true;
                int oldLeftCoord = LeftCoord;
                // The request is at least the full column width; the value read back after the
                // assignment is taken as the maximum the tree allows. An estimate of 300 with 900
                // pixels of columns requests 900 and might read back 320.
                LeftCoord = Math.Max(estimatedHorizontalMaximum, GetVisibleColumnsWidth());
                int measuredHorizontalMaximum = LeftCoord;
                // The original position is restored while the guard is still set, so
                // LeftCoordChanged and LayoutUpdated ignore both moves.
                LeftCoord = oldLeftCoord;
                return measuredHorizontalMaximum;
            }
            finally
            {
                _measuringHorizontalMaximum = false;
            }
        }

        /// <summary>计算当前可见列宽度之和，作为横向滚动拖柄大小的取值依据。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetVisibleColumnsWidth()
        {
            int width = 0;
            // Widths of visible columns only; hidden columns add nothing to the scroll range.
            foreach (TreeListColumn column in VisibleColumns) width += column.Width;
            return width;
        }

        /// <summary>释放时停止筛选关键字监控定时器，并解除查找按钮和输入框的窗口子类化。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is stopped and unhooked before disposal so no tick runs against a
                // disposed control.
                _findFilterTextMonitorTimer.Stop();
                _findFilterTextMonitorTimer.Tick -= OnFindFilterTextMonitorTimerTick;
                _findFilterTextMonitorTimer.Dispose();
                // Release unhooks each hook's handle events and releases its window; clearing the
                // maps drops the references afterwards.
                foreach (FindPanelWatermarkWindow window in _findPanelWatermarkWindows.Values) window.Release();
                _findPanelWatermarkWindows.Clear();
                foreach (FindPanelButtonWindow window in _findPanelButtonWindows.Values) window.Release();
                _findPanelButtonWindows.Clear();
                _headerFormat.Dispose();
                _cellFormat.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>查找输入框父容器变化后重新应用查找面板样式。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindPanelEditorParentChanged(object sender, EventArgs e)
        {
            // Moving the editor to another parent calls for new layout and styling; the
            // re-entrancy flag stops this from nesting inside a running pass.
            BeginApplyFindPanelStyle();
        }

        /// <summary>在输入框下拉按钮区域松开鼠标且历史菜单未打开时显示历史记录菜单。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindPanelEditorMouseUp(object sender, MouseEventArgs e)
        {
            MRUEdit findEditor = sender as MRUEdit;
            // Only a left-button release with the popup closed can open the history, and only
            // within the drop-down strip.
            if (findEditor == null || e.Button != MouseButtons.Left || findEditor.IsPopupOpen) return;
            if (IsInFindPanelDropDownButton(findEditor, e.Location)) BeginShowFindPanelDropDown(findEditor);
        }

        /// <summary>查找面板加入树表后应用查找面板样式并重新布局滚动条。</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFindPanelControlAdded(object sender, ControlEventArgs e)
        {
            // The tree's own scroll bars also arrive through ControlAdded and are ignored here.
            if (e.Control == null || e.Control == _verticalScrollBar || e.Control == _horizontalScrollBar) return;
            // Controls added while the find panel is hidden are skipped; they get styled on the
            // next pass that runs with the panel visible.
            if (!FindPanelVisible) return;
            BeginApplyFindPanelStyle();
            LayoutCustomScrollBars();
        }

        /// <summary>
        /// Subclasses a find-panel SimpleButton's window and, after each default WM_PAINT, lets the
        /// owning tree repaint the button; one instance per button, stored in
        /// _findPanelButtonWindows.
        /// </summary>
        private class FindPanelButtonWindow : NativeWindow
        {
            private CxSkinTreeList _owner;
            private readonly SimpleButton _button;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FindPanelButtonWindow(CxSkinTreeList owner, SimpleButton button)
            {
                _owner = owner;
                _button = button;
                // Reading button.Handle creates the window if it does not exist yet, so the hook
                // is active immediately.
                AssignHandle(button.Handle);
                // The handle events re-attach the hook when the button's window is recreated and
                // release it when the window is destroyed.
                button.HandleCreated += OnHandleCreated;
                button.HandleDestroyed += OnHandleDestroyed;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void UpdateOwner(CxSkinTreeList owner)
            {
                // Called when a style pass meets a button that already has a hook, so drawing
                // keeps using the current tree.
                _owner = owner;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Release()
            {
                _button.HandleCreated -= OnHandleCreated;
                _button.HandleDestroyed -= OnHandleDestroyed;
                // Handle events are unhooked before releasing, so a later handle recreation does
                // not re-attach a released hook.
                ReleaseHandle();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnHandleCreated(object sender, EventArgs e)
            {
                try
                {
                    // Failures while re-attaching are written to standard error rather than thrown
                    // out of the button's handle event.
                    AssignHandle(_button.Handle);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("[CalmeVik] " + ex);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnHandleDestroyed(object sender, EventArgs e)
            {
                ReleaseHandle();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void WndProc(ref Message m)
            {
                // Default processing runs first, so the custom drawing lands on top of what
                // DevExpress painted.
                base.WndProc(ref m);
                // WM_PAINT
                if (m.Msg != 0x000F || _owner == null || _owner.IsDisposed || _button.IsDisposed) return;
                FindPanelButtonWindow current;
                // Draws only while this instance is still the registered hook for the button, so a
                // hook that has been superseded stays passive.
                if (!_owner._findPanelButtonWindows.TryGetValue(_button, out current) || !ReferenceEquals(current, this)) return;
                try
                {
                    // The graphics come straight from the window handle, so the whole button is
                    // repainted rather than only the invalidated part.
                    using (Graphics graphics = Graphics.FromHwnd(Handle))
                    {
                        _owner.DrawFindPanelButton(_button, graphics, new Rectangle(0, 0, _button.Width, _button.Height));
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("[CalmeVik] " + ex);
                }
            }
        }

        /// <summary>
        /// Subclasses a find-panel text box's window so the owning tree can paint the watermark
        /// over the empty box after each default WM_PAINT; one instance per text box, stored in
        /// _findPanelWatermarkWindows.
        /// </summary>
        private class FindPanelWatermarkWindow : NativeWindow
        {
            private CxSkinTreeList _owner;
            private readonly TextBoxBase _textBox;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FindPanelWatermarkWindow(CxSkinTreeList owner, TextBoxBase textBox)
            {
                _owner = owner;
                _textBox = textBox;
                // Reading textBox.Handle creates the window if needed, so the watermark hook is in
                // place at once.
                AssignHandle(textBox.Handle);
                textBox.HandleCreated += OnHandleCreated;
                textBox.HandleDestroyed += OnHandleDestroyed;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void UpdateOwner(CxSkinTreeList owner)
            {
                _owner = owner;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Release()
            {
                _textBox.HandleCreated -= OnHandleCreated;
                _textBox.HandleDestroyed -= OnHandleDestroyed;
                ReleaseHandle();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnHandleCreated(object sender, EventArgs e)
            {
                try
                {
                    AssignHandle(_textBox.Handle);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("[CalmeVik] " + ex);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnHandleDestroyed(object sender, EventArgs e)
            {
                ReleaseHandle();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                // WM_PAINT
                if (m.Msg != 0x000F || _owner == null || _owner.IsDisposed || _textBox.IsDisposed) return;
                FindPanelWatermarkWindow current;
                // As with buttons, only the registered hook for this text box draws; any other
                // instance returns after default painting.
                if (!_owner._findPanelWatermarkWindows.TryGetValue(_textBox, out current) || !ReferenceEquals(current, this)) return;
                try
                {
                    using (Graphics graphics = Graphics.FromHwnd(Handle))
                    {
                        // The parent editor, when it is the immediate parent, provides the font
                        // used for the watermark text.
                        _owner.DrawFindPanelWatermark(FindParentEditor(_textBox), _textBox, graphics);
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("[CalmeVik] " + ex);
                }
            }
        }
    }
}
