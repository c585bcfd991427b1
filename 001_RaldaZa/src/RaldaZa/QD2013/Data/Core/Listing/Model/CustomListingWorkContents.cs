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
    }
}
