/*
 * Holds two serializable cost records: ZjcsItem, a data-contract entity whose amount, rate, name,
 * number and JSS are serialized, and CsfItem, a plain record with no data-contract members.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace QB.Model
{
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public class ZjcsItem : EntityBase
    {
        [DataMember]
        public decimal JE { get; set; }
        [DataMember]
        public decimal FL { get; set; }
        [DataMember]
        public string XMMC { get; set; }
        [DataMember] public string XH { get; set; }
        [DataMember]
        public string JSS { get; set; }

        /// <summary>
        /// A read-only alias of XMMC, not serialized on its own.
        /// </summary>
        public string Name
        {
            get { return XMMC; }
        }
        /// <summary>
        /// A blank XMMC ("") counts as filled, so the item is not empty.
        /// </summary>
        public bool IsEmpty()
        {
            return JE == 0 && FL == 0 && XMMC == null;
        }
    }

    [Serializable]
    [ComVisible(false)]
    public class CsfItem
    {
        public string MC { get; set; }
        public decimal FL { get; set; }
        public decimal JE { get; set; }
        public string JSS { get; set; }
        public decimal JSJC { get; set; }
    }
}
