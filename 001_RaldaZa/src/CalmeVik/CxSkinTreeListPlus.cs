/*
 * Extends the cxTreeListPlus tree list with designer-visible styling for column and band headers,
 * rows, cells, the node indicator, the find panel and a pair of CxScrollBar controls. Each
 * property setter stores its value in a backing field and clamps numeric input where a floor
 * applies. It then calls a refresh routine (ApplyHeaderAppearances, RefreshFindPanelStyle,
 * ApplyTreeStyle or RefreshCxScrollBars) or goes straight to Invalidate to queue a repaint. Scroll
 * bar colours and thickness are also written directly into both owned scroll bars when they are
 * set. Find panel visibility and watermark text live in the base class, while the rest of the find
 * panel styling lives in fields here, and the custom find panel style stops the base panel from
 * being forced visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using RaldaZa.UIControl;

namespace CalmeVik
{
    [ToolboxItem(true)]
    [DefaultProperty("UseCustomDraw")]
    public partial class CxSkinTreeListPlus : cxTreeListPlus
    {
        /// <summary>
        /// Defaults to true, the same as the DefaultValue(true) on UseCustomDraw, so the designer
        /// writes that property only when it is turned off.
        /// </summary>
        private bool _useCustomDraw = true;

        /// <summary>
        /// Defaults to true. The UseFlatTreeStyle setter can also switch _useSingleLineGridStyle
        /// on, so the two flags are not independent.
        /// </summary>
        private bool _useFlatTreeStyle = true;

        /// <summary>
        /// Defaults to false. The UseSingleLineGridStyle setter assigns it directly, and the
        /// UseFlatTreeStyle setter turns it on when it is still false and the flat style is being
        /// enabled; only its own setter can turn it back off.
        /// </summary>
        private bool _useSingleLineGridStyle = false;

        /// <summary>
        /// The scroll bar colour setters update both bars whatever this flag holds, but they call
        /// Invalidate only while it is true.
        /// </summary>
        private bool _useCxScrollBar = true;

        /// <summary>
        /// While this is true, the FindPanelAlwaysVisible setter ignores attempts to set the base
        /// find panel visible.
        /// </summary>
        private bool _useCustomFindPanelStyle = true;

        private bool _syncingScrollBars;
        private bool _scrollBarRefreshPending;

        private bool _applyingFindPanelLayout;

        private int _actualHorizontalMaximum;

        private bool _measuringHorizontalMaximum;

        private bool _measuringVerticalMaximum;

        private int _actualVerticalMaximum;

        /// <summary>
        /// This field and the two below start at -1, a value that no count, top offset or height of
        /// zero or more can equal, so they read as unset until they are first assigned.
        /// </summary>
        private int _lastVisibleNodesCount = -1;

        private int _lastVisibleAreaTop = -1;

        private int _lastClientHeight = -1;

        private bool _scrollBarsNeedBringToFront;
        private bool _userDragging;
        private bool _dragRefreshPending;
        private bool _pendingHorizontalScroll;
        private bool _pendingVerticalScroll;
        private int _pendingHorizontalScrollValue;
        private int _pendingVerticalScrollValue;
        /// <summary>
        /// System.Windows.Forms.Timer raises Tick on the UI thread, so its handler can touch
        /// controls directly; readonly means the instance is fixed once construction ends.
        /// </summary>
        private readonly Timer _scrollDragRefreshTimer;
        /// <summary>
        /// Same RGB as the DefaultValue on ScrollBarThumbColor ("139, 139, 139"), so the designer
        /// serializes that property only after it has been changed. The active colour and border
        /// colour below pair with their DefaultValue attributes in the same way.
        /// </summary>
        private Color _scrollBarThumbColor = Color.FromArgb(139, 139, 139);
        private Color _scrollBarThumbActiveColor = Color.FromArgb(118, 118, 118);
        private Color _scrollBarThumbBorderColor = Color.Transparent;

        /// <summary>
        /// 9 pixels, matching DefaultValue(9). The setter applies no floor, so zero or negative
        /// values reach both bars as given.
        /// </summary>
        private int _scrollBarThickness = 9;

        /// <summary>
        /// Both bars are readonly, so the scroll bar setters below always write to the same two
        /// instances for the whole life of the control.
        /// </summary>
        private readonly CxScrollBar _verticalScrollBar;

        private readonly CxScrollBar _horizontalScrollBar;

        /// <summary>
        /// Being a set, it holds each control at most once, however many times that control is
        /// added.
        /// </summary>
        private readonly HashSet<Control> _findPanelPaintControls;

        /// <summary>
        /// Keyed by text box instance, so each find panel text box maps to at most one watermark
        /// window.
        /// </summary>
        private readonly Dictionary<TextBoxBase, FindPanelWatermarkWindow> _findPanelWatermarkWindows;

        /// <summary>
        /// Keyed by button instance, so each find panel button maps to at most one button window.
        /// </summary>
        private readonly Dictionary<SimpleButton, FindPanelButtonWindow> _findPanelButtonWindows;

        /// <summary>
        /// Also a WinForms timer, so its ticks run on the UI thread alongside the find panel
        /// controls.
        /// </summary>
        private readonly Timer _findFilterTextMonitorTimer;

        /// <summary>
        /// Starts as null until a find filter text is recorded.
        /// </summary>
        private string _lastRecordedFindFilterText;

        /// <summary>
        /// The band header defaults below repeat these column header defaults for colour and
        /// thickness, so both kinds of header look alike until one is changed.
        /// </summary>
        private Color _headerBackColor = Color.FromArgb(242, 246, 251);

        private Color _headerForeColor = Color.FromArgb(42, 82, 133);

        /// <summary>
        /// Starts as null, and HeaderFont accepts null as well. The band, cell, indicator and find
        /// panel fonts also start as null.
        /// </summary>
        private Font _headerFont;

        private Color _headerBorderColor = Color.FromArgb(211, 218, 226);

        /// <summary>
        /// Padding takes left, top, right, bottom, so (0, 0, 1, 1) gives a 1-pixel right and bottom
        /// edge and none on the left or top.
        /// </summary>
        private Padding _headerBorderThickness = new Padding(0, 0, 1, 1);

        private Color _bandHeaderBackColor = Color.FromArgb(242, 246, 251);

        private Color _bandHeaderForeColor = Color.FromArgb(42, 82, 133);

        private Font _bandHeaderFont;

        private Color _bandHeaderBorderColor = Color.FromArgb(211, 218, 226);

        private Padding _bandHeaderBorderThickness = new Padding(0, 0, 1, 1);

        /// <summary>
        /// Starts with the same RGB (211, 218, 226) as both header border colours.
        /// </summary>
        private Color _gridLineColor = Color.FromArgb(211, 218, 226);

        private Color _rowBackColor = Color.White;

        /// <summary>
        /// A light tint against the white RowBackColor, used for the alternate row background.
        /// </summary>
        private Color _rowAltBackColor = Color.FromArgb(248, 250, 252);

        private Color _rowSelectedBackColor = Color.FromArgb(208, 227, 246);

        private Color _rowSelectedForeColor = Color.FromArgb(42, 82, 133);

        private Color _cellForeColor = Color.FromArgb(51, 65, 85);

        private Font _cellFont;

        /// <summary>
        /// All six indicator colours start as Color.Empty, and their setters store Empty like any
        /// other colour.
        /// </summary>
        private Color _indicatorBackColor = Color.Empty;

        private Color _indicatorAltBackColor = Color.Empty;

        private Color _indicatorSelectedBackColor = Color.Empty;

        private Color _indicatorForeColor = Color.Empty;

        private Color _indicatorSelectedForeColor = Color.Empty;

        private Color _indicatorBorderColor = Color.Empty;

        private Font _indicatorFont;

        /// <summary>
        /// Created once and exposed through a get-only property, so callers change its settings in
        /// place and cannot replace the object.
        /// </summary>
        private readonly AppearanceObject _indicatorAppearanceHeader = new AppearanceObject();

        /// <summary>
        /// Same default as the column and band header thickness, a 1-pixel right and bottom edge
        /// only.
        /// </summary>
        private Padding _indicatorHeaderBorderThickness = new Padding(0, 0, 1, 1);

        private Color _findPanelBackColor = Color.FromArgb(242, 248, 255);

        /// <summary>
        /// Empty by default. The flag below records whether a non-empty value has been assigned.
        /// </summary>
        private Color _findPanelOuterBackColor = Color.Empty;

        /// <summary>
        /// True only while a non-empty FindPanelOuterBackColor is set; assigning Color.Empty sets
        /// it back to false.
        /// </summary>
        private bool _findPanelOuterBackColorCustomized;

        private Color _lastAppliedFindPanelAppearanceBackColor = Color.Empty;

        private Color _findPanelForeColor = Color.FromArgb(43, 87, 154);

        private Font _findPanelFont;

        private Color _findPanelBorderColor = Color.FromArgb(170, 201, 239);

        /// <summary>
        /// The setter keeps this at 1 or more; the text box and button border widths follow the
        /// same floor.
        /// </summary>
        private int _findPanelBorderWidth = 1;

        private int _findPanelCornerRadius = 3;

        /// <summary>
        /// Starts at 36. The setter raises anything below 24 to 24, so 10 becomes 24 and 40 stays
        /// 40.
        /// </summary>
        private int _findPanelHeight = 36;

        /// <summary>
        /// 10 pixels left and right, 6 pixels top and bottom; the setter raises each negative side
        /// to 0 on its own.
        /// </summary>
        private Padding _findPanelContentPadding = new Padding(10, 6, 10, 6);

        private int _findPanelControlGap = 6;

        private Color _findPanelTextBoxBackColor = Color.White;

        private Color _findPanelTextBoxForeColor = Color.FromArgb(51, 51, 51);

        private Color _findPanelTextBoxBorderColor = Color.Empty;

        private Color _findPanelTextBoxFocusBorderColor = Color.Empty;

        private int _findPanelTextBoxBorderWidth = 1;

        /// <summary>
        /// Starts at 0. The width and height setters for both the text box and the buttons clamp
        /// only to zero or more.
        /// </summary>
        private int _findPanelTextBoxWidth;

        private int _findPanelTextBoxHeight;

        private int _findPanelTextBoxCornerRadius = 3;

        private Image _findPanelWatermarkImage;

        /// <summary>
        /// 29 by 29 pixels. FindPanelWatermarkImageSize applies no clamp, so negative or zero sizes
        /// are stored as given.
        /// </summary>
        private Size _findPanelWatermarkImageSize = new Size(29, 29);

        private Color _findPanelWatermarkForeColor = Color.FromArgb(160, 170, 185);

        private Color _findPanelTextBoxButtonBackColor = Color.Empty;

        private Color _findPanelTextBoxButtonForeColor = Color.Empty;

        /// <summary>
        /// 24 pixels, and the setter raises anything under 18 to 18.
        /// </summary>
        private int _findPanelTextBoxButtonWidth = 24;

        private Color _findPanelButtonBackColor = Color.Empty;

        private Color _findPanelButtonForeColor = Color.Empty;

        private Color _findPanelButtonHoverBackColor = Color.Empty;

        private Color _findPanelButtonPressedBackColor = Color.Empty;

        private Color _findPanelButtonBorderColor = Color.Empty;

        private int _findPanelButtonBorderWidth = 1;

        private int _findPanelButtonWidth;

        private int _findPanelButtonHeight;

        private int _findPanelButtonCornerRadius = 3;

        /// <summary>
        /// Header text is centred both ways on one line and cut with an ellipsis when it does not
        /// fit.
        /// </summary>
        private readonly StringFormat _headerNoWrapFormat = new StringFormat{Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap, Trimming = StringTrimming.EllipsisCharacter};

        /// <summary>
        /// Without NoWrap the text wraps onto more lines; NoClip lets glyphs draw past the layout
        /// box, and no trimming is applied.
        /// </summary>
        private readonly StringFormat _headerWrapFormat = new StringFormat{Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoClip, Trimming = StringTrimming.None};

        /// <summary>
        /// Cell text is placed at the near edge (left in left-to-right layouts), centred
        /// vertically, kept to one line and cut with an ellipsis.
        /// </summary>
        private readonly StringFormat _cellNoWrapFormat = new StringFormat{Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap, Trimming = StringTrimming.EllipsisCharacter};

        /// <summary>
        /// The wrapping cell variant, with the same near alignment, drawn unclipped and untrimmed.
        /// </summary>
        private readonly StringFormat _cellWrapFormat = new StringFormat{Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoClip, Trimming = StringTrimming.None};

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
                // Back colour, fore colour and font changes go through ApplyHeaderAppearances
                // before the repaint. The border colour and thickness setters skip it and only
                // repaint.
                ApplyHeaderAppearances();
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color HeaderForeColor
        {
            get
            {
                return _headerForeColor;
            }
            set
            {
                _headerForeColor = value;
                ApplyHeaderAppearances();
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Font HeaderFont
        {
            get
            {
                return _headerFont;
            }
            set
            {
                // Null is stored as given, and no fallback font is chosen here.
                _headerFont = value;
                ApplyHeaderAppearances();
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color HeaderBorderColor
        {
            get
            {
                return _headerBorderColor;
            }
            set
            {
                _headerBorderColor = value;
                Invalidate();
            }
        }

        [Description("Column header border thickness in Left, Top, Right, Bottom order. Use Padding just like WPF Thickness.")]
        [Category("Appearance")]
        public Padding HeaderBorderThickness
        {
            get
            {
                return _headerBorderThickness;
            }
            set
            {
                // The stored value is whatever NormalizeBorderThickness returns, so the getter may
                // not return the exact Padding that was assigned.
                _headerBorderThickness = NormalizeBorderThickness(value);
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color BandHeaderBackColor
        {
            get
            {
                return _bandHeaderBackColor;
            }
            set
            {
                _bandHeaderBackColor = value;
                // The band header setters follow the column header pattern: back colour, fore
                // colour and font refresh the header appearances, while border settings only
                // repaint.
                ApplyHeaderAppearances();
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color BandHeaderForeColor
        {
            get
            {
                return _bandHeaderForeColor;
            }
            set
            {
                _bandHeaderForeColor = value;
                ApplyHeaderAppearances();
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Font BandHeaderFont
        {
            get
            {
                return _bandHeaderFont;
            }
            set
            {
                _bandHeaderFont = value;
                ApplyHeaderAppearances();
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color BandHeaderBorderColor
        {
            get
            {
                return _bandHeaderBorderColor;
            }
            set
            {
                _bandHeaderBorderColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Band header border thickness in Left, Top, Right, Bottom order. Use Padding just like WPF Thickness.")]
        public Padding BandHeaderBorderThickness
        {
            get
            {
                return _bandHeaderBorderThickness;
            }
            set
            {
                // Uses the same normalization as the column header thickness.
                _bandHeaderBorderThickness = NormalizeBorderThickness(value);
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color GridLineColor
        {
            get
            {
                return _gridLineColor;
            }
            set
            {
                // GridLineColor and the row and cell setters below only store the value and
                // repaint; none of them calls a refresh routine.
                _gridLineColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color RowBackColor
        {
            get
            {
                return _rowBackColor;
            }
            set
            {
                _rowBackColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color RowAltBackColor
        {
            get
            {
                return _rowAltBackColor;
            }
            set
            {
                _rowAltBackColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color RowSelectedBackColor
        {
            get
            {
                return _rowSelectedBackColor;
            }
            set
            {
                _rowSelectedBackColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color RowSelectedForeColor
        {
            get
            {
                return _rowSelectedForeColor;
            }
            set
            {
                _rowSelectedForeColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Color CellForeColor
        {
            get
            {
                return _cellForeColor;
            }
            set
            {
                _cellForeColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        public Font CellFont
        {
            get
            {
                return _cellFont;
            }
            set
            {
                _cellFont = value;
                Invalidate();
            }
        }

        [Category("Indicator Appearance")]
        [Description("Background color for even node-indicator rows. Empty uses RowBackColor.")]
        public Color IndicatorBackColor
        {
            get
            {
                return _indicatorBackColor;
            }
            set
            {
                // Every indicator setter only stores the value and repaints.
                _indicatorBackColor = value;
                Invalidate();
            }
        }

        [Category("Indicator Appearance")]
        [Description("Background color for odd node-indicator rows. Empty uses RowAltBackColor.")]
        public Color IndicatorAltBackColor
        {
            get
            {
                return _indicatorAltBackColor;
            }
            set
            {
                _indicatorAltBackColor = value;
                Invalidate();
            }
        }

        [Description("Background color for the focused node indicator. Empty uses RowSelectedBackColor.")]
        [Category("Indicator Appearance")]
        public Color IndicatorSelectedBackColor
        {
            get
            {
                return _indicatorSelectedBackColor;
            }
            set
            {
                _indicatorSelectedBackColor = value;
                Invalidate();
            }
        }

        [Description("Text color for node indicators. Empty uses CellForeColor.")]
        [Category("Indicator Appearance")]
        public Color IndicatorForeColor
        {
            get
            {
                return _indicatorForeColor;
            }
            set
            {
                _indicatorForeColor = value;
                Invalidate();
            }
        }

        [Category("Indicator Appearance")]
        [Description("Text color for the focused node indicator. Empty uses RowSelectedForeColor.")]
        public Color IndicatorSelectedForeColor
        {
            get
            {
                return _indicatorSelectedForeColor;
            }
            set
            {
                _indicatorSelectedForeColor = value;
                Invalidate();
            }
        }

        [Category("Indicator Appearance")]
        [Description("Font for node-indicator text. Null uses CellFont.")]
        public Font IndicatorFont
        {
            get
            {
                return _indicatorFont;
            }
            set
            {
                _indicatorFont = value;
                Invalidate();
            }
        }

        [Category("Indicator Appearance")]
        [Description("Border color for node indicators. Empty uses GridLineColor.")]
        public Color IndicatorBorderColor
        {
            get
            {
                return _indicatorBorderColor;
            }
            set
            {
                _indicatorBorderColor = value;
                Invalidate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [MergableProperty(false)]
        [Description("Appearance settings for the node-indicator header, equivalent to a column's AppearanceHeader.")]
        [Category("Indicator Appearance")]
        public AppearanceObject IndicatorAppearanceHeader
        {
            get
            {
                // Returns the same instance on every call, the one created with the field.
                return _indicatorAppearanceHeader;
            }
        }

        [Category("Indicator Appearance")]
        [Description("Node-indicator header border thickness in Left, Top, Right, Bottom order.")]
        public Padding IndicatorHeaderBorderThickness
        {
            get
            {
                return _indicatorHeaderBorderThickness;
            }
            set
            {
                // Normalized the same way as the column and band header thickness.
                _indicatorHeaderBorderThickness = NormalizeBorderThickness(value);
                Invalidate();
            }
        }

        [DefaultValue(true)]
        [Category("Find Panel Appearance")]
        public bool UseCustomFindPanelStyle
        {
            get
            {
                return _useCustomFindPanelStyle;
            }
            set
            {
                // Assigning the current value returns at once, so it neither hides the panel nor
                // re-runs the refresh.
                if (_useCustomFindPanelStyle == value)
                {
                    return;
                }
                _useCustomFindPanelStyle = value;
                // Any real change hides the base find panel before RefreshFindPanelStyle runs, so
                // switching styles closes a panel that is open.
                base.FindPanelVisible = false;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        [DefaultValue(false)]
        public bool FindPanelAlwaysVisible
        {
            get
            {
                // Reads base.FindPanelVisible directly, so it reflects every change to that
                // property, including the one UseCustomFindPanelStyle makes.
                return base.FindPanelVisible;
            }
            set
            {
                // With the custom style on, setting true does nothing and skips the refresh.
                // Setting false always goes through, and with the custom style off, setting true
                // shows the base panel and refreshes.
                if (_useCustomFindPanelStyle && value)
                {
                    return;
                }
                base.FindPanelVisible = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public string FindPanelWatermarkText
        {
            get
            {
                // No field backs this property; the text is kept in the base FindPanelText.
                return base.FindPanelText;
            }
            set
            {
                base.FindPanelText = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelBackColor
        {
            get
            {
                return _findPanelBackColor;
            }
            set
            {
                _findPanelBackColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelOuterBackColor
        {
            get
            {
                return _findPanelOuterBackColor;
            }
            set
            {
                _findPanelOuterBackColor = value;
                // Setting a colour such as White raises the flag, and setting Color.Empty lowers
                // it again.
                _findPanelOuterBackColorCustomized = value != Color.Empty;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelForeColor
        {
            get
            {
                return _findPanelForeColor;
            }
            set
            {
                _findPanelForeColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Font FindPanelFont
        {
            get
            {
                return _findPanelFont;
            }
            set
            {
                _findPanelFont = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelBorderColor
        {
            get
            {
                return _findPanelBorderColor;
            }
            set
            {
                _findPanelBorderColor = value;
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(1)]
        [Category("Find Panel Appearance")]
        public int FindPanelBorderWidth
        {
            get
            {
                return _findPanelBorderWidth;
            }
            set
            {
                // 0 or a negative width is stored as 1.
                _findPanelBorderWidth = Math.Max(1, value);
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        [DefaultValue(3)]
        public int FindPanelCornerRadius
        {
            get
            {
                return _findPanelCornerRadius;
            }
            set
            {
                // A negative radius is stored as 0; the text box and button radius setters clamp
                // the same way.
                _findPanelCornerRadius = Math.Max(0, value);
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        [DefaultValue(0)]
        public int FindPanelHeight
        {
            get
            {
                return _findPanelHeight;
            }
            set
            {
                // The floor of 24 applies to every assignment, including the designer's
                // DefaultValue of 0.
                _findPanelHeight = Math.Max(24, value);
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Padding FindPanelContentPadding
        {
            get
            {
                return _findPanelContentPadding;
            }
            set
            {
                // Each side is clamped on its own, so (-4, 6, 10, -1) is stored as (0, 6, 10, 0).
                _findPanelContentPadding = new Padding(Math.Max(0, value.Left), Math.Max(0, value.Top), Math.Max(0, value.Right), Math.Max(0, value.Bottom));
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(6)]
        [Category("Find Panel Appearance")]
        public int FindPanelControlGap
        {
            get
            {
                return _findPanelControlGap;
            }
            set
            {
                // A negative gap is stored as 0.
                _findPanelControlGap = Math.Max(0, value);
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxBackColor
        {
            get
            {
                return _findPanelTextBoxBackColor;
            }
            set
            {
                _findPanelTextBoxBackColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxForeColor
        {
            get
            {
                return _findPanelTextBoxForeColor;
            }
            set
            {
                _findPanelTextBoxForeColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxBorderColor
        {
            get
            {
                return _findPanelTextBoxBorderColor;
            }
            set
            {
                _findPanelTextBoxBorderColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxFocusBorderColor
        {
            get
            {
                return _findPanelTextBoxFocusBorderColor;
            }
            set
            {
                _findPanelTextBoxFocusBorderColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        [DefaultValue(1)]
        public int FindPanelTextBoxBorderWidth
        {
            get
            {
                return _findPanelTextBoxBorderWidth;
            }
            set
            {
                // 0 or a negative width is stored as 1.
                _findPanelTextBoxBorderWidth = Math.Max(1, value);
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(0)]
        [Category("Find Panel Appearance")]
        public int FindPanelTextBoxWidth
        {
            get
            {
                return _findPanelTextBoxWidth;
            }
            set
            {
                // -5 is stored as 0, and positive widths are kept as given.
                _findPanelTextBoxWidth = Math.Max(0, value);
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(0)]
        [Category("Find Panel Appearance")]
        public int FindPanelTextBoxHeight
        {
            get
            {
                return _findPanelTextBoxHeight;
            }
            set
            {
                _findPanelTextBoxHeight = Math.Max(0, value);
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        [DefaultValue(3)]
        public int FindPanelTextBoxCornerRadius
        {
            get
            {
                return _findPanelTextBoxCornerRadius;
            }
            set
            {
                _findPanelTextBoxCornerRadius = Math.Max(0, value);
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        [DefaultValue(null)]
        public Image FindPanelWatermarkImage
        {
            get
            {
                return _findPanelWatermarkImage;
            }
            set
            {
                _findPanelWatermarkImage = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Size FindPanelWatermarkImageSize
        {
            get
            {
                return _findPanelWatermarkImageSize;
            }
            set
            {
                // Stored without a clamp, unlike the numeric find panel settings around it.
                _findPanelWatermarkImageSize = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelWatermarkForeColor
        {
            get
            {
                return _findPanelWatermarkForeColor;
            }
            set
            {
                _findPanelWatermarkForeColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxButtonBackColor
        {
            get
            {
                return _findPanelTextBoxButtonBackColor;
            }
            set
            {
                _findPanelTextBoxButtonBackColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelTextBoxButtonForeColor
        {
            get
            {
                return _findPanelTextBoxButtonForeColor;
            }
            set
            {
                _findPanelTextBoxButtonForeColor = value;
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(24)]
        [Category("Find Panel Appearance")]
        public int FindPanelTextBoxButtonWidth
        {
            get
            {
                return _findPanelTextBoxButtonWidth;
            }
            set
            {
                // 10 is stored as 18, and 30 stays 30.
                _findPanelTextBoxButtonWidth = Math.Max(18, value);
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelButtonBackColor
        {
            get
            {
                return _findPanelButtonBackColor;
            }
            set
            {
                _findPanelButtonBackColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelButtonForeColor
        {
            get
            {
                return _findPanelButtonForeColor;
            }
            set
            {
                _findPanelButtonForeColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelButtonHoverBackColor
        {
            get
            {
                return _findPanelButtonHoverBackColor;
            }
            set
            {
                _findPanelButtonHoverBackColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelButtonPressedBackColor
        {
            get
            {
                return _findPanelButtonPressedBackColor;
            }
            set
            {
                _findPanelButtonPressedBackColor = value;
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        public Color FindPanelButtonBorderColor
        {
            get
            {
                return _findPanelButtonBorderColor;
            }
            set
            {
                _findPanelButtonBorderColor = value;
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(1)]
        [Category("Find Panel Appearance")]
        public int FindPanelButtonBorderWidth
        {
            get
            {
                return _findPanelButtonBorderWidth;
            }
            set
            {
                // 0 or a negative width is stored as 1.
                _findPanelButtonBorderWidth = Math.Max(1, value);
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(0)]
        [Category("Find Panel Appearance")]
        public int FindPanelButtonWidth
        {
            get
            {
                return _findPanelButtonWidth;
            }
            set
            {
                // A negative button width is stored as 0; FindPanelButtonHeight below does the
                // same.
                _findPanelButtonWidth = Math.Max(0, value);
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(0)]
        [Category("Find Panel Appearance")]
        public int FindPanelButtonHeight
        {
            get
            {
                return _findPanelButtonHeight;
            }
            set
            {
                _findPanelButtonHeight = Math.Max(0, value);
                RefreshFindPanelStyle();
            }
        }

        [Category("Find Panel Appearance")]
        [DefaultValue(3)]
        public int FindPanelButtonCornerRadius
        {
            get
            {
                return _findPanelButtonCornerRadius;
            }
            set
            {
                _findPanelButtonCornerRadius = Math.Max(0, value);
                RefreshFindPanelStyle();
            }
        }

        [DefaultValue(true)]
        [Category("Appearance")]
        public bool UseCustomDraw
        {
            get
            {
                return _useCustomDraw;
            }
            set
            {
                // There is no equality check, so every assignment re-runs ApplyTreeStyle even when
                // the value is unchanged.
                _useCustomDraw = value;
                ApplyTreeStyle();
                Invalidate();
            }
        }

        [Category("Appearance")]
        [DefaultValue(false)]
        [Description("Use a 1px single-line table style; true enables flat borders and custom single-line cell drawing, false restores DevExpress default style.")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool UseSingleLineGridStyle
        {
            get
            {
                return _useSingleLineGridStyle;
            }
            set
            {
                // Does not change _useFlatTreeStyle, so turning the single-line style off leaves
                // the flat flag as it was.
                _useSingleLineGridStyle = value;
                ApplyTreeStyle();
                Invalidate();
            }
        }

        [Category("Appearance")]
        [DefaultValue(true)]
        public bool UseFlatTreeStyle
        {
            get
            {
                return _useFlatTreeStyle;
            }
            set
            {
                _useFlatTreeStyle = value;
                // Flat true with single-line false turns single-line on; flat false with
                // single-line false leaves it false; when single-line is already true it is left
                // unchanged. So this setter can turn single-line on but never off.
                if (!_useSingleLineGridStyle)
                {
                    _useSingleLineGridStyle = value;
                }
                ApplyTreeStyle();
                Invalidate();
            }
        }

        [DefaultValue(true)]
        [Category("Appearance")]
        public bool UseCxScrollBar
        {
            get
            {
                return _useCxScrollBar;
            }
            set
            {
                _useCxScrollBar = value;
                // RefreshCxScrollBars runs on every assignment, even when the value is unchanged.
                RefreshCxScrollBars();
                Invalidate();
            }
        }

        [DefaultValue(typeof(Color), "139, 139, 139")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance")]
        public Color ScrollBarThumbColor
        {
            get
            {
                return _scrollBarThumbColor;
            }
            set
            {
                _scrollBarThumbColor = value;
                // Both bars receive the colour even while UseCxScrollBar is false, so they already
                // hold the current colour if the bars are enabled later.
                _verticalScrollBar.ThumbColor = value;
                _horizontalScrollBar.ThumbColor = value;
                if (_useCxScrollBar)
                {
                    // The repaint is requested only while the custom scroll bars are in use.
                    Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "118, 118, 118")]
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ScrollBarThumbActiveColor
        {
            get
            {
                return _scrollBarThumbActiveColor;
            }
            set
            {
                _scrollBarThumbActiveColor = value;
                _verticalScrollBar.ThumbActiveColor = value;
                _horizontalScrollBar.ThumbActiveColor = value;
                if (_useCxScrollBar)
                {
                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Transparent")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public Color ScrollBarThumbBorderColor
        {
            get
            {
                return _scrollBarThumbBorderColor;
            }
            set
            {
                _scrollBarThumbBorderColor = value;
                _verticalScrollBar.BorderColor = value;
                _horizontalScrollBar.BorderColor = value;
                if (_useCxScrollBar)
                {
                    Invalidate();
                }
            }
        }

        [DefaultValue(9)]
        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int ScrollBarThickness
        {
            get
            {
                return _scrollBarThickness;
            }
            set
            {
                _scrollBarThickness = value;
                // The unclamped value goes to both bars. RefreshCxScrollBars then runs whether or
                // not the custom bars are enabled, and only the repaint depends on
                // _useCxScrollBar.
                _verticalScrollBar.ScrollBarThickness = value;
                _horizontalScrollBar.ScrollBarThickness = value;
                RefreshCxScrollBars();
                if (_useCxScrollBar)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// NativeWindow is the WinForms type for attaching to an existing window handle and seeing
        /// its messages. This one pairs the owning tree list with one find panel text box, the same
        /// pairing the watermark dictionary stores.
        /// </summary>
        private class FindPanelWatermarkWindow : NativeWindow
        {
            /// <summary>
            /// Not readonly, unlike the text box reference, so it can be reassigned after
            /// construction.
            /// </summary>
            private CxSkinTreeListPlus _owner;

            private readonly TextBoxBase _textBox;
        }

        /// <summary>
        /// The button counterpart of the watermark window, pairing the owning tree list with one
        /// find panel SimpleButton as stored in _findPanelButtonWindows.
        /// </summary>
        private class FindPanelButtonWindow : NativeWindow
        {
            /// <summary>
            /// Not readonly, unlike the button reference, so it can be reassigned after
            /// construction.
            /// </summary>
            private CxSkinTreeListPlus _owner;

            private readonly SimpleButton _button;
        }
    }
}
