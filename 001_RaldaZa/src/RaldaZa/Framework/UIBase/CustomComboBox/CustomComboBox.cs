/*
 * A ComboBox that keeps a set of checked items beside its list and owner-draws each entry with a
 * check box. Committing a choice from the drop-down toggles that item. Every change rebuilds Text
 * from the checked items in list order. CheckBoxItems reports the checked items with their
 * indexes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase.CustomComboBox
{
    /// <summary>
    /// 多选下拉框: each item of the drop-down carries a check mark; choosing an item toggles it,
    /// and the text shows the checked items joined by ','.
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        /// <summary>
        /// Keyed by the item objects through Equals and GetHashCode, not by index. Two equal items,
        /// such as two identical strings, are therefore checked and unchecked together.
        /// </summary>
        private readonly HashSet<object> _checkedItems = new HashSet<object>();

        public CustomComboBox()
        {
            // OwnerDrawFixed makes the control call OnDrawItem for each entry, which is where the
            // check boxes are painted.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// 设置指定序号项的选中状态
        /// </summary>
        public void SetItemChecked(int index, bool isChecked)
        {
            // A bad index throws from Items before any state changes.
            object item = this.Items[index];
            if (isChecked)
                this._checkedItems.Add(item);
            else
                this._checkedItems.Remove(item);
            // Text is rewritten after every change. For items A, B, C, checking C and then A gives
            // "A,C".
            this.UpdateCheckedText();
        }

        /// <summary>
        /// 指定序号项是否选中
        /// </summary>
        public bool GetItemChecked(int index)
        {
            return this._checkedItems.Contains(this.Items[index]);
        }

        /// <summary>
        /// 选中的项, in the order of Items
        /// </summary>
        public List<CheckBoxItem> CheckBoxItems()
        {
            List<CheckBoxItem> result = new List<CheckBoxItem>();
            // Walks Items rather than the set, so the result follows list order, not the order in
            // which items were checked.
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this._checkedItems.Contains(this.Items[i]))
                    result.Add(new CheckBoxItem(i, Convert.ToString(this.Items[i])));
            }
            return result;
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. Then nothing is toggled, but the base
            // event still fires.
            if (this.SelectedIndex >= 0)
                this.SetItemChecked(this.SelectedIndex, !this.GetItemChecked(this.SelectedIndex));
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                // The box is a square of the item height minus 2 pixels, inset by 1. The text
                // starts 2 pixels to its right.
                Rectangle box = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
                ControlPaint.DrawCheckBox(e.Graphics, box, this.GetItemChecked(e.Index) ? ButtonState.Checked : ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, Convert.ToString(this.Items[e.Index]), e.Font,
                    new Point(box.Right + 2, e.Bounds.Y), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        private void UpdateCheckedText()
        {
            List<string> names = new List<string>();
            foreach (CheckBoxItem item in this.CheckBoxItems())
                names.Add(item.Description);
            this.Text = string.Join(",", names);
        }
    }

    /// <summary>
    /// 多选下拉框的一个选中项
    /// </summary>
    public class CheckBoxItem
    {
        public CheckBoxItem(int index, string description)
        {
            this.Index = index;
            this.Description = description;
        }

        /// <summary>
        /// 在 Items 中的序号
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// 项的文本
        /// </summary>
        public string Description { get; private set; }
    }
}
