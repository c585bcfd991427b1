/*
 * Holds the program-wide data caches. DataCenterCache keeps the chosen default material library in
 * DefRcj and exposes per-edition libraries, which it reads from ClientManager.DataCenterCache on
 * every access. Each IJjDataCache class routes material lookups to one of these libraries, and the
 * BllCache subclasses keep one business object per database path. Setting DefaultClkName is what
 * loads DefRcj, and SetDefaultClkName checks the name before setting it.
 */
using RaldaZa.QD2013.Common.Structs;

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    using RaldaZa.QD2013.Data.Core;
    using RaldaZa.QD2013.Data.Core.Listing;
    using RaldaZa.QD2013.Data;
    using RaldaZa.QD2013.Common.Utility;
    using RaldaZa.QD2013.Data.Core.Material;
    using RaldaZa.QD2013.Data.Core.Standard;

    public static class DataCenterCache
    {
        private static string defaultClkName;
        #region 生成原始材料缓存信息(原始材料列表)
        /// <summary>
        /// Set by the DefaultClkName setter; it stays null until a name is set, and also when both
        /// loads fail.
        /// </summary>
        public static ClkCache DefRcj;
        #endregion

        #region 初始化
        public static void Init()
        {
        }
        #endregion

        #region 精细
        public static string DefaultClkName
        {
            get
            {
                return defaultClkName;
            }
            // The name is stored before loading, so DefaultClkName reports it even when loading
            // fails. LoadMaterial with PrjConstant.EngPath is tried first and LoadM2014 is the
            // fallback; if both give null, an error is logged and DefRcj stays null.
            set
            {
                defaultClkName = value;

                DefRcj = ClientManager.DataCenterCache.LoadMaterial(PrjConstant.EngPath, value);
                if (DefRcj == null)
                {
                    DefRcj = ClientManager.DataCenterCache.LoadM2014;
                }
                if (DefRcj == null)
                {
                    Logger.Error("设置的默认材料库载入失败:" + value);
                }
            }
        }

        /// <summary>
        /// A name absent from m2016 falls back to LoadM2014's LibName, which still goes through the
        /// setter and LoadMaterial, and the invalid name is logged afterwards. A valid name is
        /// passed to the setter unchanged.
        /// </summary>
        public static void SetDefaultClkName(string name)
        {
            if (!ClientManager.DataCenterCache.m2016.ContainsKey(name))
            {
                DataCenterCache.DefaultClkName = ClientManager.DataCenterCache.LoadM2014.LibName;
                Logger.Error("选择的材料库名称无效:" + name);
                return;
            }
            DefaultClkName = name;
        }
        #endregion

        private static ClkCache _rcjOf17;
        /// <summary>
        /// Read from ClientManager.DataCenterCache on every access, so a library replaced there is
        /// seen here at once; RcjOf12 and JxOf20New work the same way.
        /// </summary>
        public static ClkCache RcjOf17
        {
            get
            {
                return ClientManager.DataCenterCache.RcjOf17;
            }
        }

        private static ClkCache _jxOf20New;
        public static ClkCache JxOf20New
        {
            get
            {
                return ClientManager.DataCenterCache.JxOf20New;
            }
        }

        private static ClkCache _rcjOf12;
        public static ClkCache RcjOf12
        {
            get
            {
                return ClientManager.DataCenterCache.RcjOf12;
            }
        }
        #region 标准清单模板缓存

        /// <summary>
        /// Public static fields that Init does not set; they stay null until assigned from outside.
        /// </summary>
        public static RationDbCache RationDbCache;

        public static RationContentDbCache RationContentDbCache;

        #endregion


        #region 自编清单模板缓存

        public static CustomRationDbCache CustomRationDbCache;
        #endregion
        #region 标准清单缓存
        public static ListingDbCache ListingDbCache;
        #endregion


        #region 广东清单缓存
        public static CustomListingDbCache CustomListingDbCache;
        #endregion
    }


    /// <summary>
    /// Each BllCache subclass in this file builds its Bll from the path on the first request and
    /// reuses it afterwards.
    /// </summary>
    public class ListingDbCache : BllCache<ListingBll>
    {
        protected override ListingBll NewBall(string path)
        {
            return new ListingBll(path);
        }
    }

    public class CustomListingDbCache : BllCache<CustomListingBll>
    {
        protected override CustomListingBll NewBall(string path)
        {
            return new CustomListingBll(path);
        }
    }

    /// <summary>
    /// Looks up through ClientManager.DataCenterCache.DefaultCLK rather than DefRcj.
    /// </summary>
    public class JjDataCache : IJjDataCache
    {
        public IMaterialData GetMaterialData(string bh)
        {
            return ClientManager.DataCenterCache.DefaultCLK.GetMat(bh);
        }

        public IMaterialData GetMaterialData(IBaseReadClInfo clInfo)
        {
            return ClientManager.DataCenterCache.DefaultCLK.GetMat(clInfo);
        }

        public IMaterialData GetMaterialDataNew(IBaseReadClInfo clInfo)
        {
            return ClientManager.DataCenterCache.DefaultCLK.GetMatNew(clInfo);
        }
    }

    /// <summary>
    /// Sends every lookup to JxOf20New; Jj17DataCache and Jj12DataCache below do the same for
    /// RcjOf17 and RcjOf12.
    /// </summary>
    public class Jx20DataCache : IJjDataCache
    {
        public IMaterialData GetMaterialData(string bh)
        {
            return DataCenterCache.JxOf20New.GetMat(bh);
        }

        public IMaterialData GetMaterialData(IBaseReadClInfo clInfo)
        {
            return DataCenterCache.JxOf20New.GetMat(clInfo);
        }

        public IMaterialData GetMaterialDataNew(IBaseReadClInfo clInfo)
        {
            return DataCenterCache.JxOf20New.GetMatNew(clInfo);
        }
    }

    public class Jj17DataCache : IJjDataCache
    {
        public IMaterialData GetMaterialData(string bh)
        {
            return DataCenterCache.RcjOf17.GetMat(bh);
        }

        public IMaterialData GetMaterialData(IBaseReadClInfo clInfo)
        {
            return DataCenterCache.RcjOf17.GetMat(clInfo);
        }

        public IMaterialData GetMaterialDataNew(IBaseReadClInfo clInfo)
        {
            return DataCenterCache.RcjOf17.GetMatNew(clInfo);
        }
    }

    public class Jj12DataCache : IJjDataCache
    {
        public IMaterialData GetMaterialData(string bh)
        {
            return DataCenterCache.RcjOf12.GetMat(bh);
        }

        public IMaterialData GetMaterialData(IBaseReadClInfo clInfo)
        {
            return DataCenterCache.RcjOf12.GetMat(clInfo);
        }

        public IMaterialData GetMaterialDataNew(IBaseReadClInfo clInfo)
        {
            return DataCenterCache.RcjOf12.GetMatNew(clInfo);
        }
    }
    public class RationDbCache : BllCache<RationBll>
    {
        protected override RationBll NewBall(string path)
        {
            return new RationBll(path);
        }
    }
    public class CustomRationDbCache : BllCache<CustomRationBll>
    {
        protected override CustomRationBll NewBall(string path)
        {
            return new CustomRationBll(path);
        }
    }

    public class RationCatalogDbCache : BllCache<RationCatalogBll>
    {
        protected override RationCatalogBll NewBall(string path)
        {
            return new RationCatalogBll(path);
        }
    }

    public class RationContentDbCache : BllCache<RationContentBll>
    {
        protected override RationContentBll NewBall(string path)
        {
            return new RationContentBll(path);
        }
    }
}
