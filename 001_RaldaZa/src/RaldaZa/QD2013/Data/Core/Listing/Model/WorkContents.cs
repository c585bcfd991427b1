/*
 * Serializable row of the work-content table: a listing reference, a required position Idx that
 * defaults to 0, a sequence label, the listing unit and the content text.
 */
using System;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    /// <summary>
    /// 工作内容表实体
    /// </summary>
    [Serializable]
    public class WorkContents
    {
        public int ID { get; set; }
        public string ListingID { get; set; }
        public int Idx { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public string XH { get; set; }
        public string ListingUnit { get; set; }
        /// <summary>
        /// 工作内容
        /// </summary>
        public string EngContent { get; set; }
    }
}
