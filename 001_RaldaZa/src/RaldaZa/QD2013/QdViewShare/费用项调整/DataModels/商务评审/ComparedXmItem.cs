/*
 * Pairs a project item with its catalog and an order number, and can be marked serializable.
 * IsNull tells whether the item was given.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{

    [Serializable]
    public class ComparedXmItem
    {
        /// <summary> 用来标识的序号, 对应投标书中项目的序号 </summary>
        private int _orderNumber;

        private readonly XmItem _xmItem;

        private readonly GcCatalog _catalog;

        public ComparedXmItem(XmItem xmItem, GcCatalog catalog)
        {

            _xmItem = xmItem;
            _catalog = catalog;
        }


        /// <summary> 用来标识的序号, 对应投标书中项目的序号 </summary>
        public int OrderNumber
        {
            get => _orderNumber;
            set => _orderNumber = value;
        }
        
        public XmItem XmItem => _xmItem;

        public GcCatalog Catalog => _catalog;

        /// <summary>
        /// True when the object was built with a null item; the catalog is not checked.
        /// </summary>
        public bool IsNull => _xmItem == null;
    }
}
