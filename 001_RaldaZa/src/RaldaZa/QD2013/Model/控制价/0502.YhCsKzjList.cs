using System;

namespace RaldaZa.QD2013.Model.控制价
{
    [Serializable]
    public class YhCsKzjList : ElementList<YhCsKzj>, IBaseStoreInfo
    {
        #region YhCsKzjList
        /// <summary>
        /// This constructor leaves the owner unset; the other one hands the owner to the base list.
        /// </summary>
        public YhCsKzjList() { }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="owner">属主元素</param>
        public YhCsKzjList(object owner) : base(owner) { }

        #endregion

        // Walked as one of the catalog's store infos (GcCatalog.ForEachStoreInfo): like
        // BaseStoreInfo, the list keeps no stored values of its own, so these do nothing.
        void IBaseStoreInfo.Push() { }
        void IBaseStoreInfo.Pop() { }
        void IBaseStoreInfo.Clear() { }
        void IBaseStoreInfo.AssignValue(IBaseStoreInfo info) { }

        /// <summary>
        /// 规费项目 work data carried with the store info; a new, empty one until set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GFXMWorkInfo GFXMWorkInfo { get; set; } = new GFXMWorkInfo();
    }

}
