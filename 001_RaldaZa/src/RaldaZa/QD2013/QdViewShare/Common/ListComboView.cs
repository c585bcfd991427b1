/*
 * A ListView subclass that pairs its items with a ComboBox and a Hashtable of combo items, and
 * keeps a list of column filter names. It offers two events: OnComboChange, whose custom delegate
 * adds a column argument, and OnComboChangeOther, a standard EventHandler. Both are backed by
 * private delegate fields through explicit add/remove accessors. The constructor runs InitCombobox
 * before InitListview, and Dispose frees the components container before the base ListView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Drawing2D;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    public class ListComboView : System.Windows.Forms.ListView
    {

        System.Windows.Forms.ListViewItem lvItem = default(System.Windows.Forms.ListViewItem);
        System.Windows.Forms.ListViewItem.ListViewSubItem subitem = default(System.Windows.Forms.ListViewItem.ListViewSubItem);
        System.Windows.Forms.ComboBox cbListViewCombo = default(System.Windows.Forms.ComboBox);
        /// <summary>
        /// A non-generic Hashtable, so its keys and values are object and must be cast when read.
        /// </summary>
        System.Collections.Hashtable comboHtItems = default(System.Collections.Hashtable);
        /// <summary>
        /// Null until assigned. ColumnFilterList hands out this same list, so callers can change
        /// its contents directly.
        /// </summary>
        System.Collections.Generic.List<string> _columnFilterList = default(System.Collections.Generic.List<string>);

        /// <summary>
        /// A plain public field, so setting it raises no notification.
        /// </summary>
        public bool IsComboChangeOther = false;

        /// <summary>
        /// Extends the usual sender and EventArgs pair with a column argument typed as object.
        /// </summary>
        public delegate void ComboChangeHandler(object sender, System.EventArgs e,
                                                object column);

        ListComboView.ComboChangeHandler _onComboChange;
        EventHandler _onComboChangeOther;
        private System.ComponentModel.IContainer components;
 
        public ListComboView()
        {
            InitCombobox();
            InitListview();
        }
        private void InitCombobox()
        {
            
        }
        private void InitListview()
        {
            
        }

        public void RemoveColumnComboItems(string columnName)
        {
            
        }

        public void RemoveAllComboItems()
        {
            
        }

        public void AddColumnComboItems(string columnName, String[] items)
        {
            
        }

        public System.Collections.Generic.List<string> ColumnFilterList
        {
            get
            {
                return _columnFilterList;
            }
        }
        private  Boolean ColumnFilter(String columnName)   
        {
            return  default(bool);
        }

        private void myListView1_MouseUp(object sender, MouseEventArgs e)
        {
            
        }

        public void ComboSelectedValueChanged(object sender, System.EventArgs e)
        {
            
        }
        /// <summary>
        /// The accessors use plain delegate += and -=, without the atomic update a field-like event
        /// gets. Concurrent subscriptions from several threads can therefore lose a handler.
        /// Removing a handler that was never added changes nothing, and the field becomes null once
        /// the last handler is removed.
        /// </summary>
        public event ComboChangeHandler OnComboChange
        {
            add
            {
                _onComboChange += value;
            }
            remove
            {
                _onComboChange -= value;
            }
        }
        public event EventHandler OnComboChangeOther
        {
            add
            {
                _onComboChangeOther += value;
            }
            remove
            {
                _onComboChangeOther -= value;
            }
        }


        /// <summary>
        /// Components are released only when disposing is true and the container exists.
        /// base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            
        }

        void ListComboView_Activated(object sender, System.EventArgs e)
        {
            
        }

        void ListComboView_Deactivate(object sender, System.EventArgs e)
        {
            
        }

        void ListComboView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            
        }
    }
}
