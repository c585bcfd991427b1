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

        public Action<XmSelectionHelper> OnXmSelectionInited;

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
        /// Starts with a default selection type and empty collections, so CustomSelectItems and
        /// ZdyxzItems are never null unless reassigned.
        /// </summary>
        public XmSelectionHelper()
        {
            this.SelectionType = XmSelectionType.子目和独立项;
            this.CustomSelectItems = new List<XmItem>();
            this.ZdyxzItems = new Dictionary<XmItem, bool>();
        }

        /// <summary>
        /// Core overload; the shorter ones default the list type to 无 and the items to null.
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
            this.Init(selectionType, XmListType.无, catalog, curXmItems);
        }

        public void Init(XmSelectionType selectionType, XmListType listType, GcCatalog catalog)
        {
            this.Init(selectionType, listType, catalog, null);
        }

        public void Init(XmSelectionType selectionType, GcCatalog catalog)
        {
            this.Init(selectionType, XmListType.无, catalog, null);
        }

        /// <summary>
        /// Fills CurElements and FyListType instead of CurXmItems, which keeps its previous value.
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
        /// Builds a new catalog from the items of Catalog whose names match its own top items,
        /// under Catalog.Projects[0], so Catalog needs at least one project. Matching is by name,
        /// so every item sharing a top item's name is copied.
        /// </summary>
        public GcCatalog GetDestCatalog()
        {
            string[] names = this.Catalog.Xms.Select<XmItem, string>((XmItem x) => x.Name).ToArray<string>();
            GcCatalog gcCatalog = GcCatalog.CopyNewCatalog((GcCatalog xm) => xm.Xms.Where<XmItem>((XmItem p) => names.Contains<string>(p.Name)).ToList<XmItem>(), this.Catalog.Projects[0], false);
            Action<XmItem> action = null;
            // Recurses into siblings first, then raises this item's level by one. A whole subtree
            // therefore moves one level deeper: a sibling at level 2 becomes 3.
            action = delegate (XmItem p)
            {
                if (p.Siblings.Any<XmItem>())
                {
                    foreach (XmItem current2 in p.Siblings)
                    {
                        action(current2);
                    }
                }
                p.OutlineLevel++;
            };
            foreach (XmItem current in gcCatalog.Xms)
            {
                // Top items are reset to 0 before the shift, so they always end at level 1
                // whatever level they had before.
                current.OutlineLevel = 0;
                action(current);
            }
            // The copy keeps the source catalog's path.
            gcCatalog.Path = this.Catalog.Path;
            return gcCatalog;
        }

        /// <summary>
        /// Collects the fee entries of the selected items into a single new document inside a fresh
        /// catalog that carries Catalog.Path.
        /// </summary>
        public GcCatalog GetDocument()
        {
            List<Fxgc> list = new List<Fxgc>();
            this.GetSelectXmItems(false).ForEach(delegate (XmItem x)
            {
                list.AddRange(x.ChangShuYongYuJus);
                list.AddRange(x.ChangShuQiTas);
            });
            // Fxgcs are grouped by XmName, and only the first of each group is kept. In a group
            // the others get "_1" appended in place but are not returned. Example: three entries
            // named "A" give one "A" in the list, and the other two objects become "A_1".
            list = (from x in list
                    group x by x.XmName).Select(delegate (IGrouping<string, Fxgc> x)
                    {
                        if (x.Count<Fxgc>() > 1)
                        {
                            foreach (Fxgc current in x)
                            {
                                if (current != x.FirstOrDefault<Fxgc>())
                                {
                                    current.XmName += "_1";
                                }
                            }
                        }
                        return x.FirstOrDefault<Fxgc>();
                    }).ToList<Fxgc>();
            GcCatalog gcCatalog = new GcCatalog();
            Document document = new Document();
            document.Path = this.Catalog.Path;
            document.Contents.Fxgcs = list;
            gcCatalog.Documents.Add(document);
            return gcCatalog;
        }

        /// <summary>
        /// Same collecting and per-name deduplication as GetDocument, but the source is the Fxgc
        /// objects among GetSelectItems().
        /// </summary>
        public IEnumerable<Fxgc> GetSelectFxgcs()
        {
            List<Fxgc> list = new List<Fxgc>();
            this.GetSelectItems().OfType<Fxgc>().ToList<Fxgc>().ForEach(delegate (Fxgc x)
            {
                list.AddRange(x.ChangShuYongYuJus);
                list.AddRange(x.ChangShuQiTas);
            });
            list = (from x in list
                    group x by x.XmName).Select(delegate (IGrouping<string, Fxgc> x)
                    {
                        if (x.Count<Fxgc>() > 1)
                        {
                            foreach (Fxgc current in x)
                            {
                                if (current != x.FirstOrDefault<Fxgc>())
                                {
                                    current.XmName += "_1";
                                }
                            }
                        }
                        return x.FirstOrDefault<Fxgc>();
                    }).ToList<Fxgc>();
            return list;
        }

        /// <summary>
        /// Enumerable.Where throws ArgumentNullException if CurXmItems is null, which every Init
        /// overload without an item list leaves it as.
        /// </summary>
        public IEnumerable<XmItem> GetSelectDeItems()
        {
            return from x in this.CurXmItems
                   where x is XmItemDe
                   select x;
        }

        /// <summary>
        /// Raised with null EventArgs, so handlers must not read e.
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
        /// Turns on IsZdyxz and keeps the caller's dictionary as given.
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
        /// Does nothing when no handler is attached.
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
