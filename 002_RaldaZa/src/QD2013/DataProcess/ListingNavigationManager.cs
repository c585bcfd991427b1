/*
 * Opens and caches the listing-price Access database for this manager. The ListingLibrary getter
 * puts the database in a folder beside the material database file, opens it through Jet and then
 * runs two RationNavigationManager update routines on it. Engine reads ListingLibrary, so the
 * first read of Engine also triggers that setup, and then wraps the library in one cached
 * ListingDataEngine.
 */
using System.Windows.Forms;
using System.IO;
using RaldaZa.DevUIControl;
using RaldaZaLib.ImportSegment;
using RaldaZaLib.PresentationLogic;
using RaldaZa.QD2013.DataCenter;


namespace RaldaZa.QD2013.DataProcess
{
    public partial class ListingNavigationManager
    {
        #region 信息价管理器

        /// <summary>
        /// Field initializer, so the path is computed each time an instance is constructed.
        /// </summary>
        private string mListingNaviMgrFilePath = GetListingNaviMgrFilePath();


        private BaseLibrary mListingLibrary;
        public BaseLibrary ListingLibrary
        {
            get
            {
                if (mListingLibrary == null)
                {
                    string listingDbName = "信息价期刊";
                    string folderPath = Path.Combine(Path.GetDirectoryName(MaterialNavigationManager.DbFilePath), listingDbName);

                    // The database-creation helper runs only when the folder already exists but
                    // the .mdb file inside it does not.
                    if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);
                    else
                    {
                        if (!File.Exists(folderPath + "\\" + listingDbName + ".mdb")) ListingDatabaseHelper.CreateDatabase();
                    }

                    string fp = Path.Combine(folderPath, listingDbName + ".mdb");
                    mListingLibrary = new BaseLibrary();
                    mListingLibrary.InitalizeWithJet32(fp, QuantityListSoftData.VersionOfDefaultRationSql, QuantityListSoftData.VersionOfDefaultRationData);

                    //更新
                    RationNavigationManager.UpdateCompanyPriceBaseLibrary(mListingLibrary);
                    RationNavigationManager.UpdateQuotaIndexBaseLibrary(mListingLibrary);
                }
                return mListingLibrary;
            }
        }

        private ListingDataEngine mListingEngine;
        public ListingDataEngine Engine
        {
            get
            {
                // Both table-creation calls run on every read of Engine, before the cache check,
                // not only on the first one.
                ImportSegmentHelper.CreateTable(this.ListingLibrary, new PriceTypeSubItemExt());
                ImportSegmentHelper.CreateTable(this.ListingLibrary, new PriceTypeAttachItemExt());

                if (mListingEngine == null) mListingEngine = new ListingDataEngine(ListingLibrary);
                return mListingEngine;
            }
        }

        #endregion


    }
}
