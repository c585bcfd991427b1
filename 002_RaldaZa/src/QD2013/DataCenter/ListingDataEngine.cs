using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Resources.ComposeResource;
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataCenter
{
    public class ListingDataEngine
    {

        /// <summary>
        /// Shared instance; null until assigned.
        /// </summary>
        private static ListingDataEngine _instance = null;
    }
}
