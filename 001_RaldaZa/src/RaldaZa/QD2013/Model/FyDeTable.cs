/*
 * Holds one quota fee split table and links its rows to the rate items of an FlTable. ResetFlTable
 * replaces the FlTable's GetMemento delegate, so each memento it yields carries the matching split
 * row as DFfItem and a Tag of "*" when this table is the default. GetFl reads a single rate value
 * from the matching row. Rows are found through FyDeFyList.GetMatchItem by the rate item's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分费定额
    /// </summary>
    [Serializable()]
    public class FyDeTable : IdentElement, IMbElement
    {
        #region 字段
        private FyDeFyList m_FyDeFyItems;
        #endregion

        #region 构造函数

        public FyDeTable()
        {
            IsDefault = false;
        }
        #endregion

        #region 属性

        /// <summary>
        /// 版本
        /// </summary>
        [XmlAttribute()]
        public string Ver { get; set; }

        /// <summary>
        /// 类型ID
        /// </summary>
        [XmlAttribute()]
        public string MBID { get; set; }

        /// <summary>
        /// 专业ID
        /// </summary>
        [XmlAttribute()]
        public string ZMBID { get; set; }

        /// <summary>
        /// 取费模板ID
        /// </summary>
        [XmlAttribute()]
        public string Ration { get; set; }

        /// <summary>
        /// 专业类别
        /// </summary>
        [XmlAttribute()]
        public string ZyLb { get; set; }

        /// <summary>
        /// 是否系统默认数据
        /// </summary>
        [XmlAttribute()]
        public bool IsDefault { get; set; }

        /// <summary>
        /// 取费定额明细
        /// </summary>
        public FyDeFyList FyDeFyItems
        {
            get
            {
                return m_FyDeFyItems;
            }
            set
            {
                m_FyDeFyItems = value;
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// Nothing is matched when this runs; the work happens each time flTable.GetMemento is
        /// called. The items covered are every top-level rate item plus the children of those whose
        /// TryRestoreElements returns true. Each item's previous GetMemento is kept as mi and
        /// called first, and then DFfItem and Tag are overwritten on its result.
        /// </summary>
        public void ResetFlTable(FlTable flTable, List<GcProp> propList)
        {
            flTable.GetMemento = () =>
            {
                IEnumerable<FlItem> tmpList = flTable.FlItems.Concat(flTable.FlItems.Where(p => p.TryRestoreElements()).SelectMany(p => p.ChildElements));

                foreach (var item in tmpList)
                {
                    var mi = item.GetMemento;

                    item.GetMemento = () =>
                    {
                        var memo = mi();

                        memo.DFfItem = this.FyDeFyItems.GetMatchItem(propList, item.Zwmc);
                        memo.Tag = this.IsDefault ? "*" : "";
                        return memo;
                    };
                }

                // tmpList is a deferred query, so it is enumerated again here, and the wrappers
                // set in the loop above are the delegates called.
                return tmpList.Select(p => p.GetMemento());
            };
        }

        /// <summary>
        /// When fyMc is given, it replaces name as the lookup name. Without a matching row this
        /// returns false with flvalue 0 and isDef false. Otherwise flvalue is the row's FLVALUE and
        /// isDef is this table's IsDefault.
        /// </summary>
        public bool GetFl(string name, IKvFinder finder, out double flvalue, out bool isDef, string fyMc = null)
        {
            var tableItem = string.IsNullOrEmpty(fyMc) ?
                this.FyDeFyItems.GetMatchItem(finder, name) :
                this.FyDeFyItems.GetMatchItem(finder, fyMc);

            if (tableItem == null)
            {
                flvalue = 0;
                isDef = false;
                return false;
            }

            isDef = this.IsDefault;
            flvalue = tableItem.FLVALUE;
            return true;
        }

        /// <summary>
        /// Each top-level rate item gets its split row resolved once, when the new delegate runs,
        /// and that row is put into its wrapped GetMemento. Only the children of the top-level
        /// items are returned as mementos.
        /// </summary>
        public void ResetFlTable(FlTable flTable, IKvFinder finder, bool saveAqwmsgf = false)
        {
            flTable.GetMemento = () =>
            {
                foreach (var fl in flTable.FlItems)
                {
                    var mi = fl.GetMemento;
                    var fflItem = this.FyDeFyItems.GetMatchItem(finder, fl.Zwmc);
                    fl.GetMemento = () =>
                    {
                        var memo = mi();                       
                        memo.DFfItem = fflItem;
                        memo.Tag = this.IsDefault ? "*" : "";

                        return memo;
                    };
                }              

                // This query is deferred, so child items are wrapped only as the caller enumerates
                // the result. Their split row is fetched when each memento is built, through
                // GetCacheItem with the key "ResetFlTable|" plus the name.
                return flTable.ChildElements.SelectMany(p => p.ChildElements).Select(item =>
                {
                    var mi = item.GetMemento;
                    Func<FyDeFyList, FyDeFyItem> func = fflist => 
                        {
                            if (string.IsNullOrEmpty(item.Zwmc))
                            {
                                return null;
                            }

                            // A name of the form "a|b" is matched on b. A name with no '|' or with
                            // two or more is matched whole, and an empty name gets no row.
                            var itemArr = item.Zwmc.Split('|');

                            if (itemArr.Length == 2)
                            {
                                return fflist.GetMatchItem(finder, itemArr[1]);
                            }

                            return fflist.GetMatchItem(finder, item.Zwmc);
                        };

                    item.GetMemento = () =>
                    {
                        var memo = mi();
                        var tmpItem = this.FyDeFyItems.GetCacheItem("ResetFlTable|" + item.Zwmc, func);

                        memo.DFfItem = tmpItem;
                        memo.Tag = this.IsDefault ? "*" : "";

                        return memo;
                    };

                    return item;
                }).Select(p => p.GetMemento());
            };
        }
        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public string JFBL { get; set; }

        /// <summary>
        /// 费用表索引: the SY of the fee table this quota fee table belongs to.
        /// </summary>
        [XmlAttribute()]
        public long SY { get; set; }
    }
}
