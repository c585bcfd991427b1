/*
 * Turns a WinForms ListBox into an owner-drawn list and declares event-argument types for editing
 * ListView sub-items. The helper hooks MeasureItem and DrawItem on the given ListBox, and both
 * handlers read an item's text through GetFieldValue using the box's DisplayMember and
 * ValueMember. Measuring gives each item a height of at least 35 and a width wide enough for the
 * wider of the two texts. Drawing paints the background and draws only the display text, centred
 * vertically. Dispose detaches both handlers.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace RaldaZa.Framework.UIBase
{
    public class MyRzListBoxHelper : IDisposable
    {
        ListBox _listBox;
        Font _nfont, _tfont;
        /// <summary>
        /// These feed the item width in lst_MeasureItem; with the left margin at zero, each width
        /// is the text width plus the ListBox padding plus 3.
        /// </summary>
        readonly int _leftMargines = 0, _topMargines = 1, _distance = 3;
        public MyRzListBoxHelper(ListBox listBox)
        {
            {
                _listBox = listBox;
                _nfont = listBox.Font;
                // The bold font is used only to measure the ValueMember text; the drawn display
                // text always uses _nfont.
                _tfont = new Font(listBox.Font, FontStyle.Bold);
                // OwnerDrawVariable makes the ListBox raise MeasureItem for each item, so every
                // height and width comes from lst_MeasureItem.
                _listBox.DrawMode = DrawMode.OwnerDrawVariable;
                _listBox.DrawItem += lst_DrawItem;
                _listBox.MeasureItem += lst_MeasureItem;
            }
        }

        /// <summary>
        /// With an empty fieldName it returns item.ToString(). Otherwise it reads the named column
        /// from a DataRowView or DataRow, or else a public property found by reflection. A missing
        /// property yields the fixed text "Fee", and a null property value becomes an empty string
        /// through Convert.ToString.
        /// </summary>
        private string GetFieldValue(object item, string fieldName)
        {
            string result = item.ToString();
            if (!string.IsNullOrEmpty(fieldName))
            {
                if (item is DataRowView)
                {
                    // Indexing a column name the row does not have throws rather than falling
                    // back.
                    result = ((DataRowView)item).Row[fieldName].ToString();
                }
                else if (item is DataRow)
                {
                    result = ((DataRow)item)[fieldName].ToString();
                }
                else
                {
                    System.Type type = item.GetType();
                    System.Reflection.PropertyInfo propertyInfo = type.GetProperty(fieldName);
                    result = ((propertyInfo == null) ? "Fee" : Convert.ToString(propertyInfo.GetValue(item, null)));
                }
            }
            return result;
        }

        void lst_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            ListBox lst = (ListBox)sender;
            string drawStringL, drawStringR;
            SizeF size;
            int i = lst.GetItemHeight(e.Index), i1;
            // Sets a minimum height: if GetItemHeight reports 13, the item still gets 35.
            if (i < 35)
            {
                i = 35;
            }
            e.ItemHeight = i;
            // Without a DisplayMember no text is measured, so the width is just padding plus 3.
            if (lst.Items.Count > e.Index && !string.IsNullOrEmpty(lst.DisplayMember))
            {
                drawStringL = GetFieldValue(lst.Items[e.Index], lst.DisplayMember);
                // Blank text is replaced here the same way as in lst_DrawItem, so the measured
                // width matches the text that gets drawn.
                if (drawStringL.Trim().Length == 0) { drawStringL = "UnKnow"; }
                size = e.Graphics.MeasureString(drawStringL, _nfont);
                i = (int)size.Width;
                if (!string.IsNullOrEmpty(lst.ValueMember))
                {
                    drawStringR = GetFieldValue(lst.Items[e.Index], lst.ValueMember);
                    size = e.Graphics.MeasureString(drawStringR, _tfont);
                    i1 = (int)size.Width;
                    if (i1 > i)
                    {
                        i = i1;
                    }
                }
            }
            // Example: display text 80 px, bold value text 95 px, padding 2 left and 2 right gives
            // 95 + 4 + 0 + 3 = 102.
            e.ItemWidth = i + lst.Padding.Left + lst.Padding.Right + _leftMargines * 2 + _distance;
        }

        void lst_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox lst = (ListBox)sender;
            Graphics g = e.Graphics;
            string drawStringL;
            Rectangle l;
            SizeF size;
            using (SolidBrush backgroundBrush =
             new SolidBrush(e.BackColor))
            using (SolidBrush foregroundBrush =
             new SolidBrush(e.ForeColor))
            using (SolidBrush selectedBrush =
                 new SolidBrush(SystemColors.Highlight))
            {

                // Draw the background of the ListBox control for each item.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // Draw the background of the item as selected.
                    e.DrawBackground();
                    // The Highlight fill paints over whatever DrawBackground drew for the selected
                    // item.
                    g.FillRectangle(selectedBrush, e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height);
                }
                else
                {
                    // Draw the background of the item.
                    g.FillRectangle(backgroundBrush, e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height);
                }
                // A negative index is skipped, so only the background is painted for it.
                if (e.Index >= 0 && lst.Items.Count > e.Index && !string.IsNullOrEmpty(lst.DisplayMember))
                {
                    {
                        drawStringL = GetFieldValue(lst.Items[e.Index], lst.DisplayMember);
                        if (drawStringL.Trim().Length == 0) { drawStringL = "UnKnow"; }
                        size = e.Graphics.MeasureString(drawStringL, _nfont);
                        l = new Rectangle(e.Bounds.Location, new Size(e.Bounds.Width, (int)size.Height));
                        l.X += lst.Padding.Left + _leftMargines;
                        // Shifting right by 1 halves the spare height: with 35 px bounds and 15 px
                        // text, the text starts 10 px down.
                        l.Y += (e.Bounds.Height - (int)size.Height) >> 1;
                        e.Graphics.DrawString(drawStringL, _nfont, foregroundBrush, l);
                    }
                }
            }
        }

        /// <summary>
        /// Only the event handlers are removed; DrawMode stays OwnerDrawVariable.
        /// </summary>
        public void Dispose()
        {
            _listBox.DrawItem -= lst_DrawItem;
            _listBox.MeasureItem -= lst_MeasureItem;
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Carries a ListViewItem and the index of one of its sub-items, both fixed at construction.
    /// </summary>
    public class SubItemEventArgs : EventArgs
    {
        private int _subItemIndex;

        private ListViewItem _item;

        public int SubItem
        {
            get
            {
                return _subItemIndex;
            }
        }

        public ListViewItem Item
        {
            get
            {
                return _item;
            }
        }

        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            _subItemIndex = subItem;
            _item = item;
        }
    }

    /// <summary>
    /// Adds DisplayText and Cancel, which a handler can set; they start as null and false.
    /// </summary>
    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        private string _text;

        private bool _cancel;

        public SubItemEndEditingEventArgs(ListViewItem item, int subItem)
            : base(item, subItem)
        {
        }

        public string DisplayText
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }
    }
}
