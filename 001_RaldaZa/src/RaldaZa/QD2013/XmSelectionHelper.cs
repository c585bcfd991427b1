/*
 * Holds the settings of an item selection, which the Init overloads fill in: its XmSelectionType,
 * catalog, XmListType and FyTableType, and the current items or valuation elements. OptionChanged,
 * ShowAll and SelectChanged are events with hand-written add and remove accessors over private
 * delegate fields. NotifyOptionChange raises OptionChanged and SetShowAll raises ShowAll.
 * UpdateSelectItemsShow switches the helper into IsZdyxz mode with a given item-to-flag map.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013
{
    public partial class XmSelectionHelper
    {
        public delegate void SelectChangedHandler(object sender, Dictionary<XmItem, bool> list);

        public delegate void ShowAllHandler();

        /// <summary>
        /// A plain public field, not an event, so any holder can overwrite or call it.
        /// </summary>
        public Action<XmSelectionHelper> OnXmSelectionInited;

        /// <summary>
        /// Backing stores for the events below; Delegate.Combine and Remove build the multicast
        /// chain, and each is null while no handler is attached.
        /// </summary>
        private EventHandler _optionChanged;

        private XmSelectionHelper.ShowAllHandler _showAll;

        private XmSelectionHelper.SelectChangedHandler _selectChanged;

        public bool IsCustomSelect
        {
            get;
            set;
        }

        public bool IsZdyxz { get; set; }

        public List<XmItem> CustomSelectItems
        {
            get;
            set;
        }

        public Dictionary<XmItem, bool> ZdyxzItems
        {
            get;
            set;
        }

        public XmSelectionType SelectionType { get; set; }

        public GcCatalog Catalog { get; set; }

        public XmElementSearchType XmElementSearchType { get; set; }

        public XmListType XmListType { get; set; }

        public FyTableType FyListType { get; set; }

        public IEnumerable<XmItem> CurXmItems { get; set; }

        public IEnumerable<ValuationElement> CurElements { get; set; }

        /// <summary>
        /// Defaults: SelectionType 子目和独立项, and CustomSelectItems and ZdyxzItems empty but not null.
        /// </summary>
        public XmSelectionHelper()
        {
            this.SelectionType = XmSelectionType.子目和独立项;
            this.CustomSelectItems = new List<XmItem>();
            this.ZdyxzItems = new Dictionary<XmItem, bool>();
        }

        /// <summary>
        /// Overwrites all four values, so a null curXmItems clears an earlier list; FyListType and
        /// CurElements are left as they were.
        /// </summary>
        public void Init(XmSelectionType selectionType, XmListType listType, GcCatalog catalog, IEnumerable<XmItem> curXmItems)
        {
            this.SelectionType = selectionType;
            this.XmListType = listType;
            this.Catalog = catalog;
            this.CurXmItems = curXmItems;
        }

        public void Init(XmSelectionType selectionType, GcCatalog catalog, IEnumerable<XmItem> curXmItems)
        {
            this.Init(selectionType, XmListType.None, catalog, curXmItems);
        }

        /// <summary>
        /// The overloads without curXmItems pass null, so CurXmItems is null afterwards.
        /// </summary>
        public void Init(XmSelectionType selectionType, XmListType listType, GcCatalog catalog)
        {
            this.Init(selectionType, listType, catalog, null);
        }

        public void Init(XmSelectionType selectionType, GcCatalog catalog)
        {
            this.Init(selectionType, XmListType.None, catalog, null);
        }

        /// <summary>
        /// Sets FyListType and CurElements but leaves CurXmItems untouched, so a list from an
        /// earlier Init survives.
        /// </summary>
        public void Init(XmSelectionType selectionType, XmListType xmListType, FyTableType fyListType, GcCatalog catalog, IEnumerable<ValuationElement> curElements)
        {
            this.SelectionType = selectionType;
            this.XmListType = xmListType;
            this.FyListType = fyListType;
            this.Catalog = catalog;
            this.CurElements = curElements;
        }

        /// <summary>
        /// Keeps the DeItem entries of CurXmItems; when CurXmItems is null, Enumerable.Where throws
        /// ArgumentNullException at once.
        /// </summary>
        public IEnumerable<XmItem> GetSelectDeItems()
        {
            return from x in this.CurXmItems
                   where x is DeItem
                   select x;
        }

        /// <summary>
        /// Raises OptionChanged with null event args, so handlers must not read e; with no handler
        /// attached it does nothing.
        /// </summary>
        public void NotifyOptionChange()
        {
            if (this._optionChanged != null)
            {
                this._optionChanged(this, null);
            }
        }

        public event EventHandler OptionChanged
        {
            add
            {
                this._optionChanged = (EventHandler)Delegate.Combine(this._optionChanged, value);
            }
            remove
            {
                this._optionChanged = (EventHandler)Delegate.Remove(this._optionChanged, value);
            }
        }

        /// <summary>
        /// Stores the caller's dictionary itself, not a copy, and turns IsZdyxz on; this method
        /// never turns it off.
        /// </summary>
        public void UpdateSelectItemsShow(Dictionary<XmItem, bool> xmitems)
        {
            this.IsZdyxz = true;
            this.ZdyxzItems = xmitems;
        }

        public event XmSelectionHelper.ShowAllHandler ShowAll
        {
            add
            {
                this._showAll = (XmSelectionHelper.ShowAllHandler)Delegate.Combine(this._showAll, value);
            }
            remove
            {
                this._showAll = (XmSelectionHelper.ShowAllHandler)Delegate.Remove(this._showAll, value);
            }
        }

        /// <summary>
        /// Calls every attached ShowAll handler in order; does nothing when none is attached.
        /// </summary>
        public void SetShowAll()
        {
            if (this._showAll != null)
            {
                this._showAll();
            }
        }

        public event XmSelectionHelper.SelectChangedHandler SelectChanged
        {
            add
            {
                this._selectChanged = (XmSelectionHelper.SelectChangedHandler)Delegate.Combine(this._selectChanged, value);
            }
            remove
            {
                this._selectChanged = (XmSelectionHelper.SelectChangedHandler)Delegate.Remove(this._selectChanged, value);
            }
        }
    }
}
