// Stands in for the DevExpress library (the tree list's painting): band and column headers, rows with tree lines,
// expand buttons, check boxes and images, cells, the indicator and the footer, drawn with plain WinForms drawing;
// each element raises its custom draw event first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList
    {
        /// <summary>
        /// Grid lines are always drawn in this fixed color, while the DevExpress tree list takes
        /// their colors from its HorzLine and VertLine appearances.
        /// </summary>
        private static readonly Color GridLineColor = Color.FromArgb(208, 215, 229);

        /// <summary>An image from an ImageList or ImageCollection, or null.</summary>
        internal static Image ImageOf(object images, int index)
        {
            if (index < 0 || images == null) return null;
            var list = images as ImageList;
            if (list == null && images is ImageCollection) list = ((ImageCollection)images).ImageList;
            return list != null && index < list.Images.Count ? list.Images[index] : null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var cache = new GraphicsCache(e.Graphics))
            {
                Rectangle area = DataArea;
                List<TreeListColumn> shown = GetVisibleColumns();
                Dictionary<TreeListColumn, int> widths = ColumnWidths(shown);
                DrawEmptyArea(cache, area);
                DrawRows(cache, area, shown, widths);
                ViewInfo.Update(area, topVisibleIndex, Math.Min(GetVisibleNodes().Count - topVisibleIndex, VisibleRowCapacity + 1), RowAppearanceForViewInfo());
                if (OptionsView.ShowColumns)
                {
                    e.Graphics.TranslateTransform(0, PanelTop);
                    DrawHeaders(cache, shown, widths);
                    e.Graphics.TranslateTransform(0, -PanelTop);
                }
                if (OptionsView.ShowSummaryFooter) DrawFooter(cache, area, shown, widths);
            }
        }

        private void DrawEmptyArea(GraphicsCache cache, Rectangle area)
        {
            var appearance = new AppearanceObject(Appearance.Empty);
            if (appearance.BackColor.IsEmpty) appearance.BackColor = BackColor;
            Action draw = () => appearance.DrawBackground(cache.Graphics, ClientRectangle);
            if (CustomDrawEmptyArea != null)
            {
                var args = new CustomDrawEmptyAreaEventArgs(cache, area, appearance, draw);
                CustomDrawEmptyArea(this, args);
                if (args.Handled) return;
            }
            draw();
        }

        private void DrawHeaders(GraphicsCache cache, List<TreeListColumn> shown, Dictionary<TreeListColumn, int> widths)
        {
            int bandHeight = BandDepth * BandRowHeight;
            var indicator = new Rectangle(0, 0, IndicatorWidthValue, HeaderHeight);
            if (indicator.Width > 0) DrawHeaderBox(cache, indicator, MergeHeader(Appearance.HeaderPanel, null), string.Empty);
            if (ShowBands) DrawBands(cache, bands, 0, IndicatorWidthValue - leftCoord, widths);
            int x = IndicatorWidthValue - leftCoord;
            foreach (TreeListColumn column in shown)
            {
                var bounds = new Rectangle(x, bandHeight, widths[column], ColumnHeaderHeight);
                x += widths[column];
                if (bounds.Right < IndicatorWidthValue) continue;
                AppearanceObject appearance = MergeHeader(Appearance.HeaderPanel, column.AppearanceHeader);
                var info = new HeaderObjectInfoArgs { Cache = cache, Bounds = bounds, Appearance = appearance, Caption = column.OptionsColumn.ShowCaption ? column.GetCaption() : string.Empty, Column = column };
                Action draw = () => DrawHeaderBox(cache, bounds, appearance, info.Caption);
                if (CustomDrawColumnHeader != null)
                {
                    var args = new CustomDrawColumnHeaderEventArgs(cache, bounds, appearance, column, info, draw);
                    CustomDrawColumnHeader(this, args);
                    if (args.Handled) continue;
                }
                draw();
            }
        }

        /// <summary>Draws the bands of one level and their children below; returns the width drawn.</summary>
        private int DrawBands(GraphicsCache cache, TreeListBandCollection level, int depth, int x, Dictionary<TreeListColumn, int> widths)
        {
            int start = x;
            foreach (TreeListBand band in level)
            {
                if (!band.Visible) continue;
                int width = band.Bands.Count > 0 ? 0 : BandColumnsWidth(band, widths);
                if (band.Bands.Count > 0) width = DrawBands(cache, band.Bands, depth + 1, x, widths);
                int rows = band.Bands.Count > 0 ? 1 : BandDepth - depth;
                var bounds = new Rectangle(x, depth * BandRowHeight, width, rows * BandRowHeight);
                x += width;
                if (width <= 0) continue;
                AppearanceObject appearance = MergeHeader(Appearance.BandPanel, band.AppearanceHeader);
                var info = new HeaderObjectInfoArgs { Cache = cache, Bounds = bounds, Appearance = appearance, Caption = band.OptionsBand.ShowCaption ? band.Caption : string.Empty, Band = band };
                Action draw = () => DrawHeaderBox(cache, bounds, appearance, info.Caption);
                if (CustomDrawBandHeader != null)
                {
                    var args = new CustomDrawBandHeaderEventArgs(cache, bounds, appearance, band, info, draw);
                    CustomDrawBandHeader(this, args);
                    if (args.Handled) continue;
                }
                draw();
            }
            return x - start;
        }

        private int BandColumnsWidth(TreeListBand band, Dictionary<TreeListColumn, int> widths)
        {
            int width = 0;
            foreach (TreeListColumn column in band.Columns) { int w; if (widths.TryGetValue(column, out w)) width += w; }
            return width;
        }

        private AppearanceObject MergeHeader(AppearanceObject panel, AppearanceObject own)
        {
            var appearance = new AppearanceObject(panel);
            if (own != null)
            {
                if (!own.BackColor.IsEmpty) { appearance.BackColor = own.BackColor; appearance.BackColor2 = own.BackColor2; }
                if (!own.ForeColor.IsEmpty) appearance.ForeColor = own.ForeColor;
                if (own.Options.UseFont) appearance.Font = own.Font;
                if (own.Options.UseTextOptions) appearance.TextOptions.Assign(own.TextOptions);
                appearance.FontStyleDelta |= own.FontStyleDelta;
            }
            if (!appearance.Options.UseFont && (own == null || !own.Options.UseFont)) appearance.Font = Font;
            if (appearance.BackColor.IsEmpty) appearance.BackColor = SystemColors.Control;
            if (appearance.ForeColor.IsEmpty) appearance.ForeColor = SystemColors.ControlText;
            if (appearance.TextOptions.HAlignment == HorzAlignment.Default) appearance.TextOptions.HAlignment = HorzAlignment.Center;
            return appearance;
        }

        private static void DrawHeaderBox(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, string caption)
        {
            appearance.DrawBackground(cache.Graphics, bounds);
            cache.Graphics.DrawRectangle(cache.GetPen(SystemColors.ControlDark), bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            var text = Rectangle.Inflate(bounds, -3, -1);
            using (StringFormat format = appearance.GetStringFormat()) appearance.DrawString(cache.Graphics, caption, text, format);
        }

        private void DrawRows(GraphicsCache cache, Rectangle area, List<TreeListColumn> shown, Dictionary<TreeListColumn, int> widths)
        {
            List<TreeListNode> rows = GetVisibleNodes();
            int rowHeight = RowHeightValue;
            Region clip = cache.Graphics.Clip;
            cache.Graphics.SetClip(area);
            for (int i = topVisibleIndex, y = area.Top; i < rows.Count && y < area.Bottom; i++, y += rowHeight)
            {
                TreeListNode node = rows[i];
                int x = IndicatorWidthValue - leftCoord;
                if (node == focusedNode && CustomDrawFocusedRow != null)
                {
                    var rowBounds = new Rectangle(x, y, area.Right - x, rowHeight);
                    var focused = new CustomDrawFocusedRowEventArgs(cache, rowBounds, RowAppearance(node, i), node, null);
                    CustomDrawFocusedRow(this, focused);
                    if (focused.Handled) { if (IndicatorWidthValue > 0) DrawIndicator(cache, node, new Rectangle(0, y, IndicatorWidthValue, rowHeight)); continue; }
                }
                for (int c = 0; c < shown.Count; c++)
                {
                    TreeListColumn column = shown[c];
                    var cell = new Rectangle(x, y, widths[column], rowHeight);
                    x += widths[column];
                    if (cell.Right < IndicatorWidthValue || cell.Left > area.Right) continue;
                    if (c == 0)
                    {
                        int indent = TreeIndent(node);
                        DrawTreeArea(cache, node, new Rectangle(cell.X, y, Math.Min(indent, cell.Width), rowHeight), i % 2 == 1);
                        cell = new Rectangle(cell.X + indent, y, Math.Max(0, cell.Width - indent), rowHeight);
                    }
                    DrawCell(cache, node, column, cell, i);
                }
                if (IndicatorWidthValue > 0) DrawIndicator(cache, node, new Rectangle(0, y, IndicatorWidthValue, rowHeight));
            }
            cache.Graphics.Clip = clip;
        }

        private AppearanceObject RowAppearanceForViewInfo()
        {
            var appearance = new AppearanceObject(Appearance.Row);
            if (!Appearance.Row.Options.UseFont) appearance.Font = Font;
            return appearance;
        }

        private AppearanceObject RowAppearance(TreeListNode node, int visibleIndex)
        {
            var appearance = new AppearanceObject(Appearance.Row);
            if (!Appearance.Row.Options.UseFont) appearance.Font = Font;
            if (OptionsView.EnableAppearanceOddRow && visibleIndex % 2 == 1 && !Appearance.OddRow.BackColor.IsEmpty) appearance.BackColor = Appearance.OddRow.BackColor;
            if (OptionsView.EnableAppearanceEvenRow && visibleIndex % 2 == 0 && !Appearance.EvenRow.BackColor.IsEmpty) appearance.BackColor = Appearance.EvenRow.BackColor;
            bool selected = selection.Contains(node) || node == focusedNode;
            if (selected && OptionsSelection.EnableAppearanceFocusedRow)
            {
                AppearanceObject source = node == focusedNode ? Appearance.FocusedRow : Appearance.SelectedRow;
                appearance.BackColor = source.BackColor.IsEmpty ? (Focused || ContainsFocus ? SystemColors.Highlight : SystemColors.ControlLight) : source.BackColor;
                appearance.ForeColor = source.ForeColor.IsEmpty ? (Focused || ContainsFocus ? SystemColors.HighlightText : SystemColors.ControlText) : source.ForeColor;
            }
            if (appearance.BackColor.IsEmpty) appearance.BackColor = BackColor;
            if (appearance.ForeColor.IsEmpty) appearance.ForeColor = ForeColor;
            return appearance;
        }

        private void DrawTreeArea(GraphicsCache cache, TreeListNode node, Rectangle bounds, bool odd)
        {
            Graphics graphics = cache.Graphics;
            Color back = OptionsView.ShowIndentAsRowStyle ? RowAppearance(node, odd ? 1 : 0).BackColor : BackColor;
            graphics.FillRectangle(cache.GetSolidBrush(back), bounds);
            int x = bounds.X + node.Level * TreeLevelWidth;
            if (OptionsView.ShowRoot || node.Level > 0)
            {
                if (OptionsView.ShowTreeLines)
                {
                    Pen pen = cache.GetPen(Appearance.TreeLine.ForeColor.IsEmpty ? Color.Gray : Appearance.TreeLine.ForeColor);
                    int middleX = x + TreeLevelWidth / 2, middleY = bounds.Y + bounds.Height / 2;
                    graphics.DrawLine(pen, middleX, node.PrevNode != null || node.ParentNode != null ? bounds.Y : middleY, middleX, node.NextNode != null ? bounds.Bottom : middleY);
                    graphics.DrawLine(pen, middleX, middleY, x + TreeLevelWidth, middleY);
                }
                if (node.HasChildren && OptionsView.ShowButtons)
                {
                    var button = new Rectangle(x + TreeLevelWidth / 2 - 4, bounds.Y + bounds.Height / 2 - 4, 8, 8);
                    graphics.FillRectangle(Brushes.White, button);
                    graphics.DrawRectangle(cache.GetPen(Color.Gray), button);
                    graphics.DrawLine(Pens.Black, button.Left + 2, button.Top + 4, button.Right - 2, button.Top + 4);
                    if (!node.Expanded) graphics.DrawLine(Pens.Black, button.Left + 4, button.Top + 2, button.Left + 4, button.Bottom - 2);
                }
                if (OptionsView.ShowRoot) x += TreeLevelWidth;
            }
            if (OptionsView.ShowCheckBoxes)
            {
                var box = new Rectangle(x + 1, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
                // ButtonState has no indeterminate value, so an indeterminate node check box is
                // drawn as a grayed checked box; the DevExpress tree list draws a separate
                // indeterminate glyph.
                ButtonState state = node.CheckState == CheckState.Checked ? ButtonState.Checked : node.CheckState == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
                ControlPaint.DrawCheckBox(graphics, box, state | ButtonState.Flat);
                x += 16;
            }
            int imageIndex = node.ImageIndex;
            if (GetSelectImage != null)
            {
                var e = new GetSelectImageEventArgs(node, node == focusedNode && node.SelectImageIndex >= 0 ? node.SelectImageIndex : node.ImageIndex, node == focusedNode);
                GetSelectImage(this, e);
                imageIndex = e.NodeImageIndex;
            }
            Image image = ImageOf(SelectImageList, imageIndex);
            if (image != null) graphics.DrawImage(image, new Rectangle(x + 1, bounds.Y + (bounds.Height - 16) / 2, 16, 16));
        }

        private void DrawCell(GraphicsCache cache, TreeListNode node, TreeListColumn column, Rectangle bounds, int visibleIndex)
        {
            if (bounds.Width <= 0) return;
            AppearanceObject appearance = RowAppearance(node, visibleIndex);
            bool focusedRow = node == focusedNode || selection.Contains(node);
            if (!focusedRow)
            {
                AppearanceObject own = column.AppearanceCell;
                if (!own.BackColor.IsEmpty) appearance.BackColor = own.BackColor;
                if (!own.ForeColor.IsEmpty) appearance.ForeColor = own.ForeColor;
            }
            if (column.AppearanceCell.Options.UseFont) appearance.Font = column.AppearanceCell.Font;
            if (column.AppearanceCell.Options.UseTextOptions) appearance.TextOptions.Assign(column.AppearanceCell.TextOptions);
            appearance.FontStyleDelta |= column.AppearanceCell.FontStyleDelta;
            if (node == focusedNode && column == focusedColumn && OptionsSelection.EnableAppearanceFocusedCell && !Appearance.FocusedCell.BackColor.IsEmpty)
            {
                appearance.BackColor = Appearance.FocusedCell.BackColor;
                if (!Appearance.FocusedCell.ForeColor.IsEmpty) appearance.ForeColor = Appearance.FocusedCell.ForeColor;
            }
            NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, column, appearance));
            object value = GetNodeValue(node, column);
            string text = GetDisplayText(node, column);
            RepositoryItem item = GetCellEditor(node, column, false);
            CustomDrawNodeCellEventArgs args = null;
            Action draw = () => DrawCellContent(cache, bounds, appearance, item, value, args.CellText);
            args = new CustomDrawNodeCellEventArgs(cache, bounds, appearance, node, column, value, text, draw) { Focused = node == focusedNode && column == focusedColumn };
            if (CustomDrawNodeCell != null)
            {
                CustomDrawNodeCell(this, args);
                if (!args.Handled) draw();
            }
            else draw();
            Graphics graphics = cache.Graphics;
            if (OptionsView.ShowVertLines) graphics.DrawLine(cache.GetPen(GridLineColor), bounds.Right - 1, bounds.Top, bounds.Right - 1, bounds.Bottom - 1);
            if (OptionsView.ShowHorzLines) graphics.DrawLine(cache.GetPen(GridLineColor), bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
            if (args.Focused && OptionsView.ShowFocusedFrame && OptionsView.FocusRectStyle == DrawFocusRectStyle.CellFocus && (Focused || ContainsFocus))
                ControlPaint.DrawFocusRectangle(graphics, Rectangle.Inflate(bounds, -1, -1));
        }

        private static void DrawCellContent(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, RepositoryItem item, object value, string text)
        {
            appearance.DrawBackground(cache.Graphics, bounds);
            var check = item as RepositoryItemCheckEdit;
            if (check != null)
            {
                CheckState state = check.GetStateByValue(value);
                var box = new Rectangle(bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
                if (check.GlyphAlignment == HorzAlignment.Near) box.X = bounds.X + 2;
                else if (check.GlyphAlignment == HorzAlignment.Far) box.X = bounds.Right - 15;
                ButtonState buttonState = state == CheckState.Checked ? ButtonState.Checked : state == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
                ControlPaint.DrawCheckBox(cache.Graphics, box, buttonState | ButtonState.Flat);
                return;
            }
            Image image = value as Image;
            if (image != null && item is RepositoryItemPictureEdit) { cache.Graphics.DrawImage(image, Rectangle.Inflate(bounds, -1, -1)); return; }
            var textBounds = Rectangle.Inflate(bounds, -2, 0);
            using (StringFormat format = appearance.GetStringFormat())
            {
                if (appearance.TextOptions.HAlignment == HorzAlignment.Default && IsNumber(value)) format.Alignment = StringAlignment.Far;
                appearance.DrawString(cache.Graphics, text, textBounds, format);
            }
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is decimal || value is double || value is float || value is short;
        }

        private void DrawIndicator(GraphicsCache cache, TreeListNode node, Rectangle bounds)
        {
            var appearance = MergeHeader(Appearance.HeaderPanel, null);
            var info = new IndicatorObjectInfoArgs { Cache = cache, Bounds = bounds, Appearance = appearance, IsRowIndicator = true, ImageIndex = node == focusedNode ? 0 : -1 };
            if (node == focusedNode) info.State = ObjectState.Selected;
            Action draw = () =>
            {
                DrawHeaderBox(cache, bounds, appearance, info.DisplayText);
                if (info.ImageIndex == 0 && string.IsNullOrEmpty(info.DisplayText))
                {
                    int middle = bounds.Y + bounds.Height / 2;
                    cache.Graphics.FillPolygon(Brushes.Black, new[] { new Point(bounds.X + 4, middle - 4), new Point(bounds.X + 8, middle), new Point(bounds.X + 4, middle + 4) });
                }
            };
            if (CustomDrawNodeIndicator != null)
            {
                var args = new CustomDrawNodeIndicatorEventArgs(cache, bounds, appearance, node, info, draw) { Indicator = new IndicatorPainter(cache, appearance) };
                CustomDrawNodeIndicator(this, args);
                if (args.Handled) return;
            }
            draw();
        }

        private void DrawFooter(GraphicsCache cache, Rectangle area, List<TreeListColumn> shown, Dictionary<TreeListColumn, int> widths)
        {
            var panel = new Rectangle(0, area.Bottom, area.Width, FooterHeight);
            AppearanceObject appearance = MergeHeader(Appearance.FooterPanel, null);
            appearance.DrawBackground(cache.Graphics, panel);
            int x = IndicatorWidthValue - leftCoord;
            foreach (TreeListColumn column in shown)
            {
                var bounds = new Rectangle(x, panel.Top, widths[column], panel.Height);
                x += widths[column];
                CustomDrawFooterCellEventArgs args = null;
                Action draw = () => DrawHeaderBox(cache, bounds, appearance, args.Text);
                // Footer cells start with empty text and no summary item, so no column summary is
                // computed in this stub. In DevExpress, a column's SummaryFooter setting makes its
                // footer cell show the computed value. Here only a CustomDrawFooterCell handler
                // that sets the text puts anything in a footer cell.
                args = new CustomDrawFooterCellEventArgs(cache, bounds, appearance, column, null, string.Empty, draw);
                if (CustomDrawFooterCell != null)
                {
                    CustomDrawFooterCell(this, args);
                    if (args.Handled) continue;
                }
                draw();
            }
        }
    }
}
