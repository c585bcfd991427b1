/*
 * Wraps an AdjustElement as a row for the price-adjustment view. Name, code, unit, price and
 * quantity are read live from the wrapped element. The row total sums the values of its adjust
 * items, while Total and CountedShare come from price times quantity. Changing the wrapped object
 * or the selection flag raises property-change notices, so a bound view refreshes. AdjustObject
 * must be set before any element-backed property is read.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    public class VMAdjustObject : Element
    {
        private bool _added;

        private AdjustElement _adjustObject;

        private ElementMatchType _elementType;

        private List<TargetValueAdjustItem> _objectList;

        private bool _visible;

        private Dictionary<AdjustValueType, bool> _valueTypeDict;

        private bool _xz;

        public AdjustElement AdjustObject
        {
            get
            {
                return _adjustObject;
            }
            set
            {
                if (_adjustObject != value)
                {
                    _adjustObject = value;
                    // Raised only when a different object is assigned; assigning the same one
                    // again sends no notice.
                    OnPropertyChanged("AdjustObject");
                }
            }
        }

        public List<TargetValueAdjustItem> ObjectList
        {
            get
            {
                return _objectList;
            }
            set
            {
                _objectList = value;
            }
        }

        public ElementMatchType ElementType
        {
            get
            {
                return _elementType;
            }
            set
            {
                _elementType = value;
            }
        }

        public bool Added
        {
            get
            {
                return _added;
            }
            set
            {
                _added = value;
            }
        }

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        public Dictionary<AdjustValueType, bool> ValueTypeDict
        {
            get
            {
                return _valueTypeDict;
            }
            set
            {
                _valueTypeDict = value;
            }
        }

        public string MC
        {
            get
            {
                // MC, BH, DW, DJ and SL all go through AdjustObject.Element with no null check, so
                // reading them on a row without an AdjustObject throws NullReferenceException.
                return AdjustObject.Element.MC;
            }
        }

        public string BH
        {
            get
            {
                return AdjustObject.Element.BH;
            }
        }

        public string DW
        {
            get
            {
                return AdjustObject.Element.DW;
            }
        }

        public double? DJ
        {
            get
            {
                return AdjustObject.Element.ApiPRICE;
            }
        }

        public double? SL
        {
            get
            {
                // The quantity is taken from the element's ApiRATE.
                return AdjustObject.Element.ApiRATE;
            }
        }

        public double HJ
        {
            get
            {
                // Sums GetValue of each item's target, so ObjectList must not be null and every
                // item needs a TargetValue; an empty list gives 0.
                return ObjectList.Sum((TargetValueAdjustItem a) => a.TargetValue.GetValue());
            }
        }

        public bool IsZycl
        {
            get;
            private set;
        }

        public bool XZ
        {
            get
            {
                // The stored flag counts only while QDAdjustHelper.IsXzInConfig holds; with it
                // off, XZ reads false even after true was set.
                return _xz && QDAdjustHelper.IsXzInConfig;
            }
            set
            {
                // Compares with the stored flag, not the value read, so setting true while the
                // config is off still stores it and notifies.
                if (_xz != value)
                {
                    _xz = value;
                    OnPropertyChanged("XZ");
                }
            }
        }

        /// <summary>
        /// Whether the item is a price of a material line (材料价: the lines under the bill items),
        /// not a bill item's price (清单价).
        /// </summary>
        public bool SftoDeal
        {
            // Unlike the element-backed properties, this one checks for a missing AdjustObject and
            // then gives false.
            get { return AdjustObject != null && AdjustObject.Item is ClItem; }
        }

        /// <summary>
        /// The price before the adjustment.
        /// </summary>
        public double SourceValue
        {
            get { return DJ ?? 0; }
        }

        /// <summary>
        /// 合价: price times quantity.
        /// </summary>
        public double HeJia
        {
            // A missing price or quantity counts as 0: price 12.5 with no quantity gives 0, and
            // price 12.5 with quantity 4 gives 50.
            get { return (DJ ?? 0) * (SL ?? 0); }
        }

        public double Total
        {
            get { return HeJia; }
        }

        /// <summary>
        /// The item's share of the counted total.
        /// </summary>
        public double CountedShare
        {
            get { return HeJia; }
        }

        /// <summary>
        /// "++" or "--" when the item's price is only raised or only lowered; none otherwise.
        /// </summary>
        public string AdjustDirection { get; set; }

        public ElementMatchType ElementTypes
        {
            get { return ElementType; }
        }

        /// <summary>
        /// Left out of the adjustment's list.
        /// </summary>
        public bool isFilter { get; set; }

        /// <summary>
        /// 清单名称
        /// </summary>
        public string QDMC
        {
            get { return MC; }
        }
    }
}
