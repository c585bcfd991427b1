/*
 * Keeps a readonly _defindTreePath per instance, which can only be set at construction. It also
 * keeps three static engine references, for listings, rations and materials. Being static, a value
 * stored in any of these engines is seen by every ListingGuideManager instance, and a private
 * static self slot starts null.
 */
using RaldaZa.Framework.Utility;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.DataProcess.Guid.TheCore;
using RaldaZa.QD2013.DataProcess.Model.InterModel;
using RaldaZa.QD2013.DataProcess.XmlConvert;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Data.Core;
using RaldaZa.QD2013.DataCenter.XhlData;
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.DataProcess.Module;
using RaldaZa.QD2013.DataProcess.Builder.IData;
using Sys = RaldaZa.QD2013.DataProcess.Model.SystemModel;
using Con = RaldaZa.QD2013.Config;
using Core = RaldaZa.QD2013.Data.Core;
using Std = RaldaZa.QD2013.Data.Core.Standard;
using Utl = RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.DataProcess
{
    public class ListingGuideManager
    {
        private readonly string _defindTreePath;

        private static ListingDataEngine _dataEngine;

        private static RationDataEngine _dataRationEngine;

        private static MaterialDataEngine _materialEngine;

        private static ListingGuideManager _instance = null;
    }
}
