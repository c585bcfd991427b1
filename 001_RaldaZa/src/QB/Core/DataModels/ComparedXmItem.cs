/*
 * Pairs a bill item with the catalog it belongs to, plus an order number that can be set later.
 * The item and catalog are fixed when the pair is built.
 */
using System;
using QB.Model;

namespace QB.Core.DataModels
{
    [Serializable]
    public class ComparedXmItem
    {
        int _orderNumber;
        readonly XmItem _xmItem;
        readonly Catalog _catalog;

        public ComparedXmItem(XmItem xmItem, Catalog catalog)
        {
            _xmItem = xmItem;
            _catalog = catalog;
        }

        public int OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        public XmItem XmItem
        {
            get { return _xmItem; }
        }

        public Catalog Catalog
        {
            get { return _catalog; }
        }

        /// <summary>
        /// True when either the item or the catalog is missing, so callers can spot an incomplete
        /// pair.
        /// </summary>
        public bool IsNull { get { return _xmItem == null || _catalog == null; } }
    }
}
