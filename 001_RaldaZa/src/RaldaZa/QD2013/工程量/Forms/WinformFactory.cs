using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Makes the small menus of the bill-quantity windows.
    /// </summary>
    public static class WinformFactory
    {
        /// <summary>
        /// The menu of a catalog node: 组价 and 不组价, the one that holds ticked (组价 for a checked-out item). A
        /// choice checks or unchecks the catalog node the menu's Tag holds; a read-only menu offers no choice.
        /// </summary>
        public static ContextMenuStrip CreateContextMenuStrip是否组价(Form owner, bool isCheckout, bool readOnly)
        {
            var menu = new ContextMenuStrip();
            var price = new ToolStripMenuItem("组价") { Checked = isCheckout, Enabled = !readOnly };
            var noPrice = new ToolStripMenuItem("不组价") { Checked = !isCheckout, Enabled = !readOnly };
            price.Click += (sender, e) => Choose(menu, price, noPrice, true);
            noPrice.Click += (sender, e) => Choose(menu, price, noPrice, false);
            menu.Items.AddRange(new ToolStripItem[] { price, noPrice });
            return menu;
        }

        private static void Choose(ContextMenuStrip menu, ToolStripMenuItem price, ToolStripMenuItem noPrice, bool priced)
        {
            price.Checked = priced;
            noPrice.Checked = !priced;
            var node = menu.Tag as TreeNode;
            if (node != null) node.Checked = priced;
        }
    }
}
