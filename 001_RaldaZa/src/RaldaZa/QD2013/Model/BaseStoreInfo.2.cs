/*
 * Serializable base storage element that implements IBaseStoreInfo and exposes one internal static
 * instance.
 */
using System;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 基础存储类
    /// </summary>
    [Serializable]
    public class BaseStoreInfo : Element, IBaseStoreInfo
    {
        /// <summary>
        /// StoreType is left out of binary serialization, so a deserialized object holds the enum's
        /// default value here.
        /// </summary>
        [NonSerialized]
        public StoreElementType StoreType;
        static internal BaseStoreInfo Shared = new BaseStoreInfo();
    }
}
