/*
 * A serializable list of SbItem holding a lookup table that binary serialization skips, a flag
 * that starts false and marks when the table must be rebuilt, and a read-only accessor.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace RaldaZa.QD2013.Model.工具类.SbHz
{
    [Serializable]
    public class SbItemList : ElementList<SbItem>
    {
        [field: NonSerialized]
        private Hashtable _SbHzHaTable;
        /// <summary>
        /// 是否需要重新生成HASHTABLE
        /// </summary>
        private bool NeedRegener=false;
        [XmlIgnore]
        private Hashtable htSbHz { get; }
    }
}
