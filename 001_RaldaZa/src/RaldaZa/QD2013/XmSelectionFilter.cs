/*
 * Exposes the selection held by an ElementSelectionHelper as several views of XmItem sets. Some
 * pass the helper's lists straight through, and others filter them by kind (IXmGroup, IXmDe,
 * XmItemDe). Others flatten XmItemMaster items into their Siblings until only non-master items are
 * left. The helper is the only state, so each property is recomputed on every read. Query-based
 * views are deferred, while the flattening views build a fresh list each time.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013
{
    public class XmSelectionFilter : IXmSelectionFilter
    {
        /// <summary>
        /// Every property reads through this, so a change in the helper shows on the next read.
        /// </summary>
        private ElementSelectionHelper _selectionHelper;
        public XmSelectionFilter(ElementSelectionHelper selectionHelper)
        {
            this._selectionHelper = selectionHelper;
        }
        public XmItem SelectItem
        {
            get
            {
                return this._selectionHelper.SelectItem;
            }
        }
        /// <summary>
        /// First of SelectItems, not of SelectDistinctItems; null when nothing is selected.
        /// </summary>
        public XmItem SelectTopItem
        {
            get
            {
                return this._selectionHelper.SelectItems.FirstOrDefault<XmItem>();
            }
        }
        public XmItem SelectDeItem
        {
            get
            {
                return this._selectionHelper.SelectDeItem;
            }
        }
        public IEnumerable<XmItem> SelectItems
        {
            get
            {
                return this._selectionHelper.SelectItems;
            }
        }
        public IEnumerable<XmItem> SelectDistinctItems
        {
            get
            {
                return this._selectionHelper.SelectDistinctItems;
            }
        }
        public IEnumerable<XmItem> SelectTopItems
        {
            get
            {
                // The distinct selection minus groups; deferred, so the helper is read only when
                // the result is enumerated.
                return from p in this._selectionHelper.SelectDistinctItems
                       where !(p is IXmGroup)
                       select p;
            }
        }
        /// <summary>
        /// Same flattening as TopItems, then DistinctBy keyed on SourceXmItemGuid.
        /// </summary>
        public IEnumerable<XmItem> SelectTopItemsPlus
        {
            get
            {
                List<XmItem> list = new List<XmItem>();
                // Assigned null first so the lambda can call itself: a master's Siblings are
                // walked and any nested master is opened in turn, e.g. M{A, N{B, C}} gives A, B,
                // C.
                Action<XmItem> action = null;
                action = delegate (XmItem x)
                {
                    if (x is XmItemMaster)
                    {
                        foreach (XmItem current in ((XmItemMaster)x).Siblings)
                        {
                            action(current);
                        }
                    }
                    else
                    {
                        list.Add(x);
                    }
                };
                foreach (XmItem item in this.SelectDistinctItems)
                {
                    action(item);
                }
                return list.DistinctBy((XmItem x) => x.SourceXmItemGuid);
            }
        }
        public IEnumerable<XmItem> SelectDeItems
        {
            get
            {
                return this.SelectItems.WhereType<XmItemDe>();
            }
        }
        /// <summary>
        /// Flattened selection with no deduplication, so an item reached through two selected
        /// masters appears twice; DeItems and QdItems filter this list.
        /// </summary>
        public IEnumerable<XmItem> TopItems
        {
            get
            {
                List<XmItem> list = new List<XmItem>();
                Action<XmItem> action = null;
                action = delegate (XmItem x)
                {
                    if (x is XmItemMaster)
                    {
                        foreach (XmItem current in ((XmItemMaster)x).Siblings)
                        {
                            action(current);
                        }
                    }
                    else
                    {
                        list.Add(x);
                    }
                };
                foreach (XmItem item in this.SelectDistinctItems)
                {
                    action(item);
                }
                return list;
            }
        }
        public IEnumerable<XmItem> DeItems
        {
            get
            {
                return from x in this.TopItems
                       where x is IXmDe
                       select x;
            }
        }
        public IEnumerable<XmItem> QdItems
        {
            get
            {
                // Items that are neither IXmDe nor IXmGroup.
                return from x in this.TopItems
                       where !(x is IXmDe) && !(x is IXmGroup)
                       select x;
            }
        }
        /// <summary>
        /// Walks SelectItems (not the distinct set) and opens a selected master only one level: a
        /// nested master is kept only when IsTotalCost or IsAmountCost holds.
        /// </summary>
        public IEnumerable<XmItem> MasterItems
        {
            get
            {
                List<XmItem> list = new List<XmItem>();
                this.SelectItems.ForEach(delegate (XmItem x)
                {
                    if (x is XmItemMaster)
                    {
                        XmItemMaster xmMaster = (XmItemMaster)x;
                        list.AddRange(
                            from p in xmMaster.Siblings
                            where !(p is XmItemMaster) || p.IsTotalCost() || p.IsAmountCost()
                            select p);
                        // Ends this item's case, acting as continue inside the ForEach delegate.
                        return;
                    }
                    if (x is IXmGroup)
                    {
                        // Every child of a group is cast to XmItemMaster, so any other child
                        // throws InvalidCastException; here nested masters pass only on
                        // IsTotalCost, not IsAmountCost.
                        list.AddRange(from c in ((IXmGroup)x).Children
                                      from p in ((XmItemMaster)c).Siblings
                                      where !(p is XmItemMaster) || p.IsTotalCost()
                                      select p);
                        return;
                    }
                    list.Add(x);
                });
                return list;
            }
        }
    }
}
