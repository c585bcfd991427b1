/*
 * Serializable record tying one work-content text to a listing whose ID is held as a string, with
 * an optional position Idx that may be null.
 */
using System;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    /// <summary>
    /// 清单工作内容(ListingWorkContents)实体
    /// </summary>
    [Serializable]
    public class ListingWorkContents
    {
        public int ID { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// 清单ID
        /// </summary>
        public string ListingID { get; set; }
        /// <summary>
        /// 工作内容
        /// </summary>
        public string WorkType { get; set; }
        public int? Idx { get; set; }
    }
}
