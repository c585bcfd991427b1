/*
 * Owner-drawn list that shows each OptionItem as a box with its name on rows 43 pixels apart,
 * highlights the hovered row's border and flips IsChecked on a left click. SetData keeps the
 * caller's list itself, so clicks change the same OptionItem objects the caller holds, and
 * CheckedChanged fires after each toggle. Hit testing maps a y coordinate to a row by dividing by
 * 43, the same step the painter adds for each row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace RaldaZa.QD2013.材料汇总
{
    public class FixedDrawPanel : Panel
    {
        // 核心数据
        public List<OptionItem> Items { get; private set; } = new List<OptionItem>();
        public event Action CheckedChanged;

        //悬停索引
        private int _hoverIndex = -1;

        public FixedDrawPanel()
        {
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 设置数据源
        /// </summary>
        public void SetData(List<OptionItem> items)
        {
            // Null becomes an empty list, and the hover index resets because an old index may not
            // fit the new list.
            items = items ?? new List<OptionItem>();
            Items = items;
            _hoverIndex = -1;
            this.Invalidate();
        }

        /// <summary>
        /// 根据当前坐标判断选中项索引
        /// </summary>
        private int GetItemIndex(Point mousePos)
        {
            // Uses integer division, so y 100 gives row 2. Rows are counted from y 0 while
            // painting starts at y 5, and any y from -42 to 42 maps to row 0.
            return (mousePos.Y - 0) / 43;
        }

        #region 事件处理
        /// <summary>
        /// 鼠标移动-更新悬停项
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            int idx = GetItemIndex(e.Location);
            // The stored index may lie past the end of the list; the painter checks the range
            // before using it.
            if (idx != _hoverIndex)
            {
                _hoverIndex = idx;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hoverIndex = -1;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        // 点击切换选中状态
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || Items == null || Items.Count == 0) return;

            int itemIndex = GetItemIndex(e.Location);
            if (itemIndex < 0 || itemIndex >= Items.Count) return;

            var opt = Items[itemIndex];
            // Default options ignore clicks and keep their current state.
            if (opt.IsDefault) return; // 默认项不可取消
            opt.IsChecked = !opt.IsChecked;
            this.Invalidate(); // 重绘
            this.CheckedChanged?.Invoke();
        }

        #endregion

        #region 绘制逻辑（复选框）
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Items == null || Items.Count == 0) return;

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            int y = 5;
            foreach (var opt in Items)
            {
                // 悬停与选中状态颜色
                Color borderColor = _hoverIndex >= 0 && _hoverIndex < Items.Count && Items[_hoverIndex] == opt ?
                    ColorTranslator.FromHtml("#3BC878") : Color.FromArgb(160, 200, 255);
                Color backColor = _hoverIndex >= 0 && _hoverIndex < Items.Count && Items[_hoverIndex] == opt ?
                    (opt.IsChecked ? ColorTranslator.FromHtml("#82E6A6") : ColorTranslator.FromHtml("#B4D2FF")) :
                    (opt.IsChecked ? ColorTranslator.FromHtml("#82E6A6") : ColorTranslator.FromHtml("#B4D2FF"));

                // 绘制区域
                var pnlRect = new Rectangle(5, y - 1, 29, 29);
                var pnlarRect = new Rectangle(5, y + 1, 29, 29);
                var innerRect = new Rectangle(5, y + 5, 29, 29);

                // 绘制边框+背景
                g.DrawRectangle(new Pen(borderColor, 1f), pnlRect);
                g.FillRectangle(new SolidBrush(backColor), innerRect);

                // 绘制复选框和文字
                if (opt.checkebox != null) opt.checkebox.Bounds = innerRect;

                // Text starts 10 pixels right of the box, is 220 wide and is trimmed with an
                // ellipsis.
                var textRect = new Rectangle(pnlarRect.Right + 10, pnlRect.Y, 220, pnlRect.Height);
                TextRenderer.DrawText(
                    g, opt.OptName, new Font("新宋体", 12.5f), textRect, Color.Black,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                );

                // Must match the divisor in GetItemIndex, or clicks land on the wrong row.
                y += 43; // 每项间距
            }
        }

        #endregion

    }
}
