/*
 * A list of quota fee split tables with lookups by sub-template id, template id and fee template
 * id, plus a choice of the default table.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 子分费对应表
    /// </summary>
    [Serializable()]
    public class FyDeTableList : ElementList<FyDeTable>
    {
        #region 构造函数

        public FyDeTableList() { }

        public FyDeTableList(object owner) : base(owner) { }

        #endregion

        #region 属性
        /// <summary>
        /// 自动默认分费表
        /// </summary>
        [XmlIgnore]
        public FyDeTable DefaultTable 
        {
            // The first table flagged IsDefault; with none flagged, the first table of the list,
            // and null when the list is empty.
            get 
            {
                return this.FirstOrDefault(p=>p.IsDefault == true) ?? this.ElementAtOrDefault(0);
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// Each lookup returns the first table whose field equals the given id, or null. Every
        /// lookup builds its key with its own prefix, so keys for ZMBID, MBID and Ration stay
        /// distinct even under the same id.
        /// </summary>
        public FyDeTable GetFyDeTableByZMbid(string mbid)
        {
            FyDeTable fyFyeTable;

            if (this.TryGetMem<FyDeTable>("GetFyDeTableByZMbid|" + mbid, out fyFyeTable))
            {
                return fyFyeTable;
            }

            return this.GetCacheItem("GetFyDeTableByZMbid|" + mbid, p => p.FirstOrDefault(q => q.ZMBID == mbid));
        }

        public FyDeTable GetFyDeTableByMbId(string mbid)
        {
            FyDeTable fyFyeTable;
            var key = "GetFyeTableByMbId|" + mbid;

            if (this.TryGetMem<FyDeTable>(key, out fyFyeTable))
            {
                return fyFyeTable;
            }
           
            return this.GetCacheItem(key, p => p.FirstOrDefault(q => q.MBID == mbid));
        }

        public FyDeTable GetFyDeTableByRation(string ration)
        {
            FyDeTable fyDeTable;
            var key = "GetFyeTableByRation|" + ration;

            if (this.TryGetMem<FyDeTable>(key, out fyDeTable))
            {
                return fyDeTable;
            }

            return this.GetCacheItem(key, p => p.FirstOrDefault(q => q.Ration == ration));
        }
        #endregion
    }
}
