/*
 * Serializable record of one feature of a listing and its value, with the owning listing kept as
 * text in ListingID. The numeric ListingId reads that text and gives 0 when it is not a whole
 * number ("12" gives 12, while "abc" or null give 0). Setting ListingId stores the number back as
 * text. Because it is marked XmlIgnore, XML serialization and the column mapping in FileDataObject
 * both skip it, so only ListingID is ever stored.
 */
using System;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    /// <summary>
    /// 清单项目特征(ListingProperties)实体：一条清单的一个特征及其取值
    /// </summary>
    [Serializable]
    public class ListingProperties
    {
        public int ID { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// 清单ID
        /// </summary>
        public string ListingID { get; set; }
        /// <summary>
        /// 特征ID
        /// </summary>
        public string PropertiesID { get; set; }
        public string PropertiesName { get; set; }
        /// <summary>
        /// 清单特征值
        /// </summary>
        public string PropertiesValue { get; set; }
        public string Unit { get; set; }
        public int? Idx { get; set; }
        public string remark1 { get; set; }
        public string remark2 { get; set; }
        public string remark3 { get; set; }
        public string remark4 { get; set; }
        public string remark5 { get; set; }

        /// <summary>
        /// 所属清单的 ID（ListingID 的数值，不另存）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ListingId { get { int id; return int.TryParse(ListingID, out id) ? id : 0; } set { ListingID = value.ToString(); } }
    }
}
