using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;

namespace CalmeVik
{
    /// <summary>
    /// The rest of <see cref="CxSkinTreeListPlus"/>: the set-up and the appliers its properties call
    /// (header, tree and find-panel appearances, the floating scroll bars), done as
    /// <see cref="CxSkinTreeList"/> does them for the plain tree list.
    /// </summary>
    public partial class CxSkinTreeListPlus
    {
        public CxSkinTreeListPlus()
        {
            _headerFont = new Font(Font.FontFamily, 8.6f, FontStyle.Bold);
            _bandHeaderFont = new Font(Font.FontFamily, 9.25f, FontStyle.Bold);
            _cellFont = new Font(Font.FontFamily, 9.25f);
            _findPanelFont = new Font(Font.FontFamily, 9.25f);
            _verticalScrollBar = new CxScrollBar { Orientation = Orientation.Vertical, Visible = false, ThumbColor = _scrollBarThumbColor, ThumbActiveColor = _scrollBarThumbActiveColor, BorderColor = _scrollBarThumbBorderColor, ScrollBarThickness = _scrollBarThickness };
            _horizontalScrollBar = new CxScrollBar { Orientation = Orientation.Horizontal, Visible = false, ThumbColor = _scrollBarThumbColor, ThumbActiveColor = _scrollBarThumbActiveColor, BorderColor = _scrollBarThumbBorderColor, ScrollBarThickness = _scrollBarThickness };
            _findPanelPaintControls = new HashSet<Control>();
            _findPanelWatermarkWindows = new Dictionary<TextBoxBase, FindPanelWatermarkWindow>();
            _findPanelButtonWindows = new Dictionary<SimpleButton, FindPanelButtonWindow>();
            Controls.Add(_verticalScrollBar);
            Controls.Add(_horizontalScrollBar);
            _verticalScrollBar.Scroll += OnVerticalScrollBarScroll;
            _horizontalScrollBar.Scroll += OnHorizontalScrollBarScroll;
            TopVisibleNodeIndexChanged += (sender, e) => UpdateCustomScrollBars();
            LeftCoordChanged += (sender, e) => UpdateCustomScrollBars();
            NodesReloaded += (sender, e) => RefreshCxScrollBars();
            ApplyHeaderAppearances();
            ApplyTreeStyle();
        }

        /// <summary>A border side is never negative.</summary>
        private static Padding NormalizeBorderThickness(Padding thickness)
        {
            return new Padding(Math.Max(0, thickness.Left), Math.Max(0, thickness.Top), Math.Max(0, thickness.Right), Math.Max(0, thickness.Bottom));
        }

        /// <summary>Column and band headers take the header colours and fonts.</summary>
        private void ApplyHeaderAppearances()
        {
            Appearance.HeaderPanel.BackColor = _headerBackColor;
            Appearance.HeaderPanel.ForeColor = _headerForeColor;
            Appearance.HeaderPanel.Font = _headerFont;
            Appearance.HeaderPanel.Options.UseBackColor = true;
            Appearance.HeaderPanel.Options.UseForeColor = true;
            Appearance.HeaderPanel.Options.UseFont = _headerFont != null;
            Appearance.BandPanel.BackColor = _bandHeaderBackColor;
            Appearance.BandPanel.ForeColor = _bandHeaderForeColor;
            Appearance.BandPanel.Font = _bandHeaderFont;
            Appearance.BandPanel.Options.UseBackColor = true;
            Appearance.BandPanel.Options.UseForeColor = true;
            Appearance.BandPanel.Options.UseFont = _bandHeaderFont != null;
        }

        /// <summary>Flat tree (no expand buttons), grid lines, row and selected-row colours.</summary>
        private void ApplyTreeStyle()
        {
            OptionsView.ShowButtons = !_useFlatTreeStyle;
            OptionsView.EnableAppearanceOddRow = _useCustomDraw;
            Appearance.HorzLine.BackColor = _gridLineColor;
            Appearance.HorzLine.Options.UseBackColor = _useSingleLineGridStyle;
            Appearance.VertLine.BackColor = _gridLineColor;
            Appearance.VertLine.Options.UseBackColor = _useSingleLineGridStyle;
            Appearance.Row.BackColor = _rowBackColor;
            Appearance.Row.ForeColor = _cellForeColor;
            Appearance.Row.Options.UseBackColor = true;
            Appearance.Row.Options.UseForeColor = true;
            Appearance.OddRow.BackColor = _rowAltBackColor;
            Appearance.OddRow.Options.UseBackColor = true;
            Appearance.FocusedRow.BackColor = _rowSelectedBackColor;
            Appearance.FocusedRow.ForeColor = _rowSelectedForeColor;
            Appearance.FocusedRow.Options.UseBackColor = true;
            Appearance.FocusedRow.Options.UseForeColor = true;
        }

        /// <summary>The find panel (the child named "FindControl") takes the find-panel colours and font.</summary>
        public void RefreshFindPanelStyle()
        {
            if (_useCustomFindPanelStyle)
                foreach (Control control in Controls)
                    if (control.Name == "FindControl")
                        ApplyFindPanelStyle(control, true);
            RefreshCxScrollBars();
            Invalidate(true);
        }

        private void ApplyFindPanelStyle(Control control, bool isRoot)
        {
            if (control is TextBoxBase || control is BaseEdit)
            {
                control.BackColor = _findPanelTextBoxBackColor;
                control.ForeColor = _findPanelTextBoxForeColor;
            }
            else if (control is SimpleButton)
            {
                if (!_findPanelButtonBackColor.IsEmpty) control.BackColor = _findPanelButtonBackColor;
                if (!_findPanelButtonForeColor.IsEmpty) control.ForeColor = _findPanelButtonForeColor;
            }
            else
            {
                control.BackColor = isRoot && !_findPanelOuterBackColor.IsEmpty ? _findPanelOuterBackColor : _findPanelBackColor;
                control.ForeColor = _findPanelForeColor;
            }
            if (_findPanelFont != null) control.Font = _findPanelFont;
            foreach (Control child in control.Controls)
                ApplyFindPanelStyle(child, false);
        }

        /// <summary>Lays the floating bars along the right and bottom edges (above a shown find panel) and updates their range and position.</summary>
        public void RefreshCxScrollBars()
        {
            if (IsDisposed) return;
            int findPanelOffset = 0;
            foreach (Control control in Controls)
                if (control.Name == "FindControl" && control.Visible && control.Height > 0)
                    findPanelOffset = control.Height + 2;
            int thickness = Math.Max(1, _scrollBarThickness);
            int horizontalTop = ClientSize.Height - thickness - findPanelOffset;
            int verticalLeft = ClientSize.Width - thickness;
            if (_useCxScrollBar)
            {
                _verticalScrollBar.SetBounds(verticalLeft, 0, thickness, Math.Max(thickness, horizontalTop));
                _horizontalScrollBar.SetBounds(0, horizontalTop, Math.Max(thickness, verticalLeft), thickness);
            }
            UpdateCustomScrollBars();
        }

        private void UpdateCustomScrollBars()
        {
            if (_syncingScrollBars) return;
            try
            {
                _syncingScrollBars = true;
                int viewportWidth = ViewInfo == null ? 0 : ViewInfo.ViewRects.Rows.Width;
                int columnsWidth = 0;
                foreach (TreeListColumn column in VisibleColumns) columnsWidth += column.Width;
                int horizontalMaximum = Math.Max(0, columnsWidth - viewportWidth);
                int visibleRowCount = ViewInfo == null ? 1 : Math.Max(1, ViewInfo.RowsInfo.Rows.Count);
                int verticalMaximum = Math.Max(Math.Max(0, VisibleNodesCount - visibleRowCount), TopVisibleNodeIndex);
                _verticalScrollBar.Visible = _useCxScrollBar && verticalMaximum > 0;
                _horizontalScrollBar.Visible = _useCxScrollBar && horizontalMaximum > 0;
                _verticalScrollBar.Maximum = verticalMaximum;
                _verticalScrollBar.Value = TopVisibleNodeIndex;
                _verticalScrollBar.OwnerWidth = visibleRowCount;
                _horizontalScrollBar.Maximum = horizontalMaximum;
                _horizontalScrollBar.Value = LeftCoord;
                _horizontalScrollBar.OwnerWidth = viewportWidth;
                _verticalScrollBar.BringToFront();
                _horizontalScrollBar.BringToFront();
            }
            finally
            {
                _syncingScrollBars = false;
            }
        }

        private void OnVerticalScrollBarScroll(object sender, EventArgs e)
        {
            if (_syncingScrollBars) return;
            TopVisibleNodeIndex = _verticalScrollBar.Value;
        }

        private void OnHorizontalScrollBarScroll(object sender, EventArgs e)
        {
            if (_syncingScrollBars) return;
            LeftCoord = _horizontalScrollBar.Value;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RefreshCxScrollBars();
        }
    }
}
