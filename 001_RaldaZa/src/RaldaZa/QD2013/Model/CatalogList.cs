using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The child catalogs of a catalog; read through IGcCatalogList its items are GcCatalog.
    /// </summary>
    [Serializable]
    public class CatalogList<T> : ElementList<T>, IGcCatalogList where T : GcCatalog, new()
    {
        public CatalogList() : base()
        {
        }

        public CatalogList(object owner) : base(owner)
        {
        }

        [System.NonSerialized]
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, CalcDataDic>> _allBgDataDic;

        /// <summary>
        /// 各汇总口径下各专业的计算数据；第一次取用时为空
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, CalcDataDic>> AllBgDataDic
        {
            get { return _allBgDataDic ?? (_allBgDataDic = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, CalcDataDic>>()); }
        }

        /// <summary>
        /// Setting an item that is not a T throws InvalidCastException.
        /// </summary>
        GcCatalog IGcCatalogList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }
    }
}
