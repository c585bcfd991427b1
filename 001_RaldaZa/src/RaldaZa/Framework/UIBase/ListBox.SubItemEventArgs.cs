/*
 * Event data holding a sub-item number and a list view item. Only the sub-item number is exposed,
 * read-only, through SubItem.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    public class SubItemEventArgs : EventArgs
    {
        private int subItem;

        private ListViewItem item;

        internal static SubItemEventArgs defaultInstance;

        public int SubItem
        {
            get
            {
                return this.subItem;
            }
        }
    }
}
