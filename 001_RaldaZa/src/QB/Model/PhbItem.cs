/*
 * Extends ClItem with three data-contract properties, the decimal DJ and the strings LB and GYFS,
 * each a plain field-backed value that serializes under its member name.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace QB.Model
{
    [Serializable]
    [ComVisible(false)]
    [DataContract]
    public class PhbItem : ClItem
    {
        /// <summary>
        /// Until set, these fields keep their defaults: DJ reads as 0, while LB and GYFS read as
        /// null.
        /// </summary>
        decimal dj;
        string lb;
        string gyfs;
        public PhbItem()
            : base()
        { }

        /// <summary>
        /// 甲供费
        /// </summary>
        [DataMember]
        public decimal DJ
        {
            get { return dj; }
            set { dj = value; }
        }

        /// <summary>
        /// 类别
        /// </summary>
        [DataMember]
        public string LB
        {
            get { return lb; }
            set { lb = value; }
        }

        /// <summary>
        /// 供应方式
        /// </summary>
        [DataMember]
        public string GYFS
        {
            get { return gyfs; }
            set { gyfs = value; }
        }
    }
}
