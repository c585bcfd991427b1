/*
 * Defines three Windows Forms pieces: a list that stores parsed-message entries, a panel-based
 * list box that tracks selection, and a ListView subclass with state for editing sub-items in
 * place. ResizableListBox exposes a ListBoxList as its items, and its selection members read and
 * write the first entry of its own index lists. ListViewEx keeps the item and column being edited,
 * plus the control that edits them, and it declares native SendMessage calls and sub-item events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    public class ListBoxList
    {
        private ArrayList items = new ArrayList();

        private ArrayList itemData = new ArrayList();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AddedEventHandler addedHandler;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private InsertEventHandler insertHandler;

        private static ListBoxList defaultInstance;

        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// Casts the stored element, so an element that is not a ParseMessageEventArgs throws
        /// InvalidCastException here, not when it was added.
        /// </summary>
        public ParseMessageEventArgs this[int index]
        {
            get
            {
                return (ParseMessageEventArgs)this.items[index];
            }
        }
    }

    public class ResizableListBox : Panel
    {
        private ListBoxList items = null;

        private ArrayList selectedIndexList = null;

        private ArrayList selectedItemIndices = null;

        private bool multiSelect = false;

        private bool isResizing = false;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler selectedIndexChangedHandler;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MeasureItemEventHandler measureItemHandler;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DrawItemEventHandler drawItemHandler;

        internal static ResizableListBox defaultInstance;

        public ListBoxList Items
        {
            get
            {
                return this.items;
            }
        }

        public object SelectedItem
        {
            get
            {
                // Looks up the child control whose name is the string form of the first selected
                // index, then returns that control's Tag rather than an entry of Items.
                return base.Controls[this.selectedItemIndices[0].ToString()].Tag;
            }
            set
            {
                // Matches by reference, since one operand is object, and stops at the first hit;
                // if nothing matches, SelectedIndex keeps its old value.
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (this.Items[i] == value)
                    {
                        this.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                // The entry is stored as object and round-tripped through text, so a boxed 3 or
                // the string "3" both yield 3.
                return int.Parse(this.selectedIndexList[0].ToString());
            }
            set
            {
                // Overwrites only the first entry, so the list must already hold at least one
                // element or ArgumentOutOfRangeException is thrown.
                this.selectedIndexList[0] = value;
            }
        }

        public ArrayList SelectedItemIndices
        {
            get
            {
                return this.selectedItemIndices;
            }
        }
    }

    public class ListViewEx : ListView
    {
        private System.ComponentModel.Container components = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SubItemEndEditingEventHandler subItemEndEditingHandler;

        private bool doubleClickActivation = false;

        private Control editingControl = null;

        private ListViewItem editItem = null;

        /// <summary>
        /// Starts at -1, which lies outside every valid column index.
        /// </summary>
        private int editSubItem = -1;

        internal static ListViewEx defaultInstance = null;

        public bool DoubleClickActivation
        {
            get
            {
                return this.doubleClickActivation;
            }
            set
            {
                this.doubleClickActivation = value;
            }
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Overload that marshals an int array by reference as lParam, for messages that fill or
        /// read an array.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi, EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref int[] lParam);

        public event SubItemEventHandler SubItemClicked;

        /// <summary>Raised when a sub-item's edit ends.</summary>
        public event SubItemEndEditingEventHandler SubItemEndEditing
        {
            // Custom accessors keep the delegate in a private field so the class can invoke it
            // directly.
            add { subItemEndEditingHandler += value; }
            remove { subItemEndEditingHandler -= value; }
        }

        /// <summary>The number of columns.</summary>
        public int ColumnCountEx
        {
            get { return Columns.Count; }
        }

        public event SubItemEventHandler SubItemBeginEditing;

        /// <summary>
        /// Struct fields default to sequential layout, so handle, index and subItem sit in memory
        /// in the order declared here.
        /// </summary>
        private struct NativeHitTestInfo
        {
            public IntPtr handle;

            public int index;

            public int subItem;
        }
    }
}
