using System;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class BaseStoreInfo : Element, IBaseStoreInfo
    {
        /// <summary>
        /// Not serialized, so it returns to its default value after deserialization.
        /// </summary>
        [NonSerialized]
        public StoreElementType StoreType;

        public BaseStoreInfo()
        {
        }

        public BaseStoreInfo(object owner) : base(owner)
        {
        }

        /// <summary>
        /// Push, Pop, Clear and AssignValue do nothing here; subclasses override what they need.
        /// </summary>
        public virtual void Push()
        {
        }

        public virtual void Pop()
        {
        }

        public virtual void Clear()
        {
        }

        public virtual void AssignValue(IBaseStoreInfo info)
        {
        }

        /// <summary>
        /// 规费项目 work data carried with the store info; a new, empty one until set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GFXMWorkInfo GFXMWorkInfo { get; set; } = new GFXMWorkInfo();
    }
}
