/*
 * Work-content row that adds two strings, Tzxm and Tzms, and an int view of the inherited string
 * ListingID that is excluded from XML. For that view, ListingID "12" reads 12, a null or
 * non-numeric value reads 0, and setting 5 stores "5".
 */
namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    public class CustomListingWorkContents : ListingWorkContents
    {
        private string _tzxm;

        /// <summary>
        /// 调整说明
        /// </summary>
        private string _tzms;

        public string Tzxm
        {
            get { return _tzxm; }
            set { _tzxm = value; }
        }

        public string Tzms
        {
            get { return _tzms; }
            set { _tzms = value; }
        }

        /// <summary>
        /// 所属清单的 ID（ListingID 的数值，不另存）
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ListingId { get { int id; return int.TryParse(ListingID, out id) ? id : 0; } set { ListingID = value.ToString(); } }
    }
}
