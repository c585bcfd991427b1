/*
 * Serializable element holding three element lists and a group of caches. The caches are marked to
 * be skipped by both binary and XML serialization. After deserialization the cache dictionaries
 * and the generator are null and the flags are false until something rebuilds them. The two file
 * lists have plain get/set properties.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public sealed partial class GcClTable : Element
    {
        /// <summary>
        /// These lists are serialized with the element, unlike the cache fields.
        /// </summary>
        ElementList<XxjFileItem> _xxjItems;
        ElementList<JxtbFileItem> _jxtbItems;
        ElementList<GcClItem> _items;

        /// <summary>
        /// The setter replaces the list reference without copying, so readers such as the
        /// default-name lookups see whichever list was last assigned.
        /// </summary>
        public ElementList<XxjFileItem> XxjFileItems
        {
            get { return _xxjItems; }
            set { _xxjItems = value; }
        }
        public ElementList<JxtbFileItem> JxtbFileItems
        {
            get { return _jxtbItems; }
            set { _jxtbItems = value; }
        }

        #region 缓存项
        /// <summary>
        /// 施工机械换算的缓存
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private Dictionary<string, GcClItem> SgJxHsCache;
        /// <summary>
        /// 调差缓存
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private Dictionary<string, GcClItem> TcCache;
        /// <summary>
        /// 措施-机械费
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private Dictionary<string, GcClItem> CsJxfHsCache;
        /// <summary>
        /// 措施-仪器仪表费
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private bool _hasCsYqybfHsCache;
        /// <summary>
        /// 为在施工机械台班单价发生变化时,重新计算调差单价有用
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private bool _hasTiaoCha;
        /// <summary>
        /// 主材调整
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private bool _hasZcTzHsCache;
        /// <summary>
        /// 工内示方量缓存
        /// </summary>
        [NonSerialized]
        [System.Xml.Serialization.XmlIgnore]
        private GcClNumberGenerator _gcclSfl;

        #endregion
    }
}
