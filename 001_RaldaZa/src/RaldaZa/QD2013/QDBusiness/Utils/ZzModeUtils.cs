/*
 * Checks whether a document meets the rules of its mode and manages its locks. CheckZzMode runs
 * file-name, installed-version, hardware and expiry checks in that order. For a root catalog it
 * then runs per-catalog layout and naming checks, and finally naming checks on the document's own
 * catalog, returning false at the first failure. The other methods check XML codes against
 * installed versions, clear read-only state, and test fee table codes, Fxgc hashes or the hardware
 * binding.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.RyjInfo;
using System;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.QDBusiness.Extension;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 字重标准转自
    /// </summary>
    public static class ZzModeUtils
    {
        /// <summary>
        /// 校验字重标准的算法，先检验文件，目录是否符合标准
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static bool CheckZzMode(Document document)
        {
            // A document without a catalog or without Dwgcs passes with no further check.
            if (document.Catalog == null) return true;

            if (document.Catalog.Dwgcs.IsEmpty()) return true;

            // Prefers the first Dwgc whose FxNumber is 0 or null, else the first Dwgc in the list.
            var firstDw = document.Catalog.Dwgcs.FirstOrDefault(x => x.FxNumber == 0 || x.FxNumber.IsNull()) ?? document.Catalog.Dwgcs[0];

            // If neither the Dwgcs nor firstDw's Fxgcs have a name starting with the 软件产品增值税退税表-
            // prefix, any Fxgc in another Dwgc that has this prefix fails the document.
            if (document.Catalog.Dwgcs.FirstOrDefault(x => x.FileName.StartsWith("软件产品增值税退税表-")) == null
                 && firstDw.Fxgc.FirstOrDefault(x => x.FileName.StartsWith("软件产品增值税退税表-")) == null)
            {
                foreach (var d in document.Catalog.Dwgcs)
                {
                    foreach (var fx in d.Fxgc)
                    {
                        if (fx.FileName.StartsWith("软件产品增值税退税表-"))
                        {
                            return false;
                        }
                    }
                }
            }
            var utils = new ProgramInstallInfo();
            // The ItemCodes of the catalogs from GetList are checked by VersionIsVaild only when
            // CheckPlatInit succeeds.
            if (utils.CheckPlatInit())
            {
                var codes = document.Catalog.GetList<GcCatalog>(x => x.Parent).Select(x => x.ItemCode).ToList();
                if (!new ProgramInstallInfo().VersionIsVaild(codes))
                {
                    return false;
                }
            }

            RyjxxHelper helper = new RyjxxHelper();
            // CheckData receives the four identifiers stored in RyjSetInfo; the expiry date is
            // checked only after they match.
            if (!helper.CheckData(
            document.Catalog.RyjSetInfo.HardwareId,
              document.Catalog.RyjSetInfo.CardSn,
               document.Catalog.RyjSetInfo.MacAddress,
               document.Catalog.RyjSetInfo.SysDiskId
               ))
            {
                return false;
            }
            else
            {
                if (!helper.VailDate(document.Catalog.RyjSetInfo.GetExpireDate()))
                {
                    return false;
                }
            }
            //校验目录
            if (document.Catalog.Parent == null)
            {
                var list = document.Catalog.GetList<GcCatalog>(x => x.Parent);
                var dwList = document.Catalog.GetList<Dwgc>(x => x.Catalog);


                var fxNames = document.Catalog.GetList<Fxgc>(x => x.Catalog).Select(x => x.FileName).ToList();
                // A Dwgc whose name equals any Fxgc name, ignoring case, fails the document.
                if (dwList.Exists(x => fxNames.ContainsIgnoreCase(x.FileName)))
                {
                    return false;
                }
                // Every rule in this loop fails the whole document as soon as one catalog breaks
                // it.
                foreach (var catalog in list)
                {
                    var workBookStyle = catalog.WorkBookStyle;
                    var pageLayOutStyle = catalog.PageLayOutStyle;
                    if (workBookStyle == null) return false;
                    if (pageLayOutStyle == null) return false;
                    // The selected cell zones, converted to page zones, must match the page
                    // layout's running zones in number.
                    var selectCellZonesCount = workBookStyle.ConvertBaseToPageCellZones(catalog.SelectCellZones.ToList()).Count();
                    if (pageLayOutStyle.RunningCellZones.PageCellZones.Count() != selectCellZonesCount)
                    {
                        return false;
                    }
                    // With count 2, IsCalculating returns true for any tree, as traced in
                    // CheckCatalogExtension, so these rules apply to every catalog in the list.
                    if (CheckCatalogExtension.IsCalculating(catalog, 2))
                    {
                        foreach (var dw in catalog.Dwgc)
                        {
                            switch (dw.FileName)
                            {
                                case StringConstants.GCCATALOG_INTRO:
                                    // FxNumber != 0 is also true for null, so the HasValue test
                                    // lets both null and 0 pass; any other number fails.
                                    if (dw.FxNumber != 0 && dw.FxNumber.HasValue)
                                        return false;
                                    break;

                                case StringConstants.GCCATALOG_FILENAME:
                                    if (dw.FxNumber != 0 && dw.FxNumber.HasValue)
                                        return false;
                                    break;

                                case StringConstants.FXSETTING_SJ:
                                    if (dw.FxNumber != 0 && dw.FxNumber.HasValue)
                                        return false;
                                    break;

                                case StringConstants.FXSETTING_HL:
                                     if (dw.FxNumber != 0 && dw.FxNumber.HasValue)
                                        return false;
                                    
                                    break;

                            }
                        }
                        if (catalog.Fxgc.Count>0)
                        {
                            // The first Fxgc must be of JsType; an empty list skips this rule.
                            if (catalog.Fxgc[0].FxType != FxType.JsType)
                            {
                                return false;
                            }
                        }
                      
                        foreach (var fx in catalog.Fxgc)
                        {

                            if (fx.FileName.IsNullOrEmpty())
                            {
                                continue;
                            }

                            // Non-empty names must start with one of the three GCCATALOG name
                            // constants; empty names are skipped.
                            if (!fx.FileName.StartsWith(StringConstants.GCCATALOG_JGFB_NAME)
                                && !fx.FileName.StartsWith(StringConstants.GCCATALOG_CJ_NAME)
                                && !fx.FileName.StartsWith(StringConstants.GCCATALOG_TH_NAME))
                                return false;
                           
                        }

                    }
                }
                if (document.Catalog.Fxgcs.IsNotEmpty())
                {
                    // A root catalog with Fxgcs fails when its ItemCode starts with the Stock of
                    // any custom output folder returned by the provider.
                    foreach (var path in ServerConfig.DBProvider.GetCustomOutputFolder())
                    {
                        if (document.Catalog.ItemCode.StartsWith(path.Stock))
                        {
                            return false;
                        }
                    }
                }
            }


            // These checks run for every catalog, root or not, and repeat the per-catalog rules on
            // the document's own catalog.
            var dwgc = document.Catalog.Dwgcs;
            foreach (var dw in dwgc)
            {
                switch (dw.FileName)
                {
                    case StringConstants.GCCATALOG_INTRO:
                        if (dw.FxNumber != 0 && dw.FxNumber.HasValue)
                            return false;
                        break;

                    case StringConstants.GCCATALOG_FILENAME:
                        if (dw.FxNumber != 0 && dw.FxNumber.HasValue)
                            return false;
                        break;

                    case StringConstants.FXSETTING_SJ:
                        if (dw.FxNumber != 0 && dw.FxNumber.HasValue)
                            return false;
                        break;

                    case StringConstants.FXSETTING_HL:
                        if (dw.FxNumber != 0 && dw.FxNumber.HasValue)
                            return false;

                        break;

                }
            }
            if (document.Catalog.Fxgcs.Count>0)
            {
                if (document.Catalog.Fxgcs[0].FxType != FxType.JsType)
                {
                    return false;
                }
            }
            foreach (var fx in document.Catalog.Fxgcs)
            {
                if (fx.FileName.IsNullOrEmpty())
                {
                    continue;
                }

                // Names listed in fxNamesOtherLock are exempt from the prefix rule here, unlike in
                // the per-catalog loop above.
                if (document.fxNamesOtherLock.Contains(fx.FileName)) continue;
            
                if (!fx.FileName.StartsWith(StringConstants.GCCATALOG_JGFB_NAME)
                            && !fx.FileName.StartsWith(StringConstants.GCCATALOG_CJ_NAME)
                            && !fx.FileName.StartsWith(StringConstants.GCCATALOG_TH_NAME))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 单项工程word导出的时候判断xml
        /// </summary>
        /// <param name="xElement"></param>
        /// <returns></returns>
        public static bool CheckXmlZzMode(XElement xElement)
        {
            // Collects the FY_CODE child of each element from ExXmlElementsByGcCatalog, null where
            // that child is missing, and passes all of them to VersionIsVaild.
            var codes = xElement.ExXmlElementsByGcCatalog().Select(x => x.Element(StringConstants.FY_CODE)?.Value).ToList();
            return new ProgramInstallInfo().VersionIsVaild(codes);
        }
        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="document"></param>
        public static void UnlockAqwmsgf(Document document)
        {
            //清空对锁
            document.Catalog.TraverseTrees(x => x.Children, item => item.IsReadOnly = false, false, false, true);

            //清空编辑行
            document.worksBook.SheetAdapters.Foreach(x => x.UnProtect());
        }

        /// <summary>
        /// 判断是属于哪种加锁模式，判断文件中是否有包含加锁代码
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static bool IsJzByFxgc(Document doc)
        {
            // A fee table whose Codes start with CX makes the result false before any hash is
            // checked.
            foreach (var dw in doc.Catalog.Dwgcs)
            {
                if (dw.Fytable != null)
                {
                    if (dw.Fytable.Codes.IsNotEmpty())
                    {
                        if (dw.Fytable.Codes.StartsWith("CX"))
                        {
                            return false;
                        }
                    }

                }
            }
            foreach (var fx in doc.Catalog.Fxgcs)
            {
                // Fxgcs without HashSetInfo and those of the AutoJs type are skipped; any other
                // Fxgc that fails CheckHashValue gives false.
                if (fx.HashSetInfo != null)
                {
                    if (fx.HashSetInfo.TypeIsAutoJs)
                    {
                        continue;
                    }
                    if (!fx.HashSetInfo.CheckHashValue)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 是否来自自动加锁
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static bool CheckAutoLockAqwmsgf(Document document)
        {
            // A missing catalog, Dwgcs or RyjSetInfo, or empty RyjSetInfo data, yields false.
            if (document.Catalog == null) return false;
            if (document.Catalog.Dwgcs == null) return false;
            if (document.Catalog.Dwgcs.IsEmpty()) return false;
            if (document.Catalog.RyjSetInfo == null) return false;
            if (document.Catalog.RyjSetInfo.IsEmptyData()) return false;
            try
            {
                foreach (var dw in document.Catalog.Dwgcs)
                {
                    if (dw.Fytable != null)
                    {
                        if (dw.Fytable.Codes.IsNotEmpty())
                        {
                            if (dw.Fytable.Codes.StartsWith("CX"))
                            {
                                return false;
                            }
                        }
                    }
                }
                bool hasReadInfo = false;
                foreach (var fx in document.Catalog.Fxgcs)
                {
                    // Hashes are checked only when at least one AutoJs Fxgc has FxHjProps with
                    // AutolockUseTimes set.
                    if (fx.HashSetInfo != null && fx.HashSetInfo.TypeIsAutoJs && fx.FxHjProps != null && fx.FxHjProps.AutolockUseTimes != null)
                    {
                        hasReadInfo = true;
                    }
                }
                // hash校验已经失效只校验单个分项
                if (hasReadInfo)
                {
                    foreach (var fx in document.Catalog.Fxgcs)
                    {
                        if (fx.HashSetInfo != null)
                        {
                            // This is the opposite filter to IsJzByFxgc: only AutoJs Fxgcs have
                            // their hash checked here.
                            if (!fx.HashSetInfo.TypeIsAutoJs)
                            {
                                continue;
                            }
                            if (!fx.HashSetInfo.CheckHashValue)
                                return false;
                        }
                    }
                }
                
            }
            catch (Exception)
            {
                // Any exception during the checks is reported as false.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 是否通过分项校验
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public static bool CheckXMFxfMode(Document document)
        {
            if (document.Catalog.Fxgcs.Count > 0)
            {                    
                // Documents with no Fxgcs or with a JsType first Fxgc pass. Otherwise RyjSetInfo
                // must have data and a HardwareId, and the result is whatever CheckData returns.
                if (document.Catalog.Fxgcs[0].FxType != FxType.JsType)
                {
                    if (document.Catalog.RyjSetInfo == null) return false;
                    if (document.Catalog.RyjSetInfo.IsEmptyData()) return false;

                    if (document.Catalog.RyjSetInfo.HardwareId.IsNullOrEmpty())
                        return false;
                    RyjxxHelper helper = new RyjxxHelper();
                    return helper.CheckData(document.Catalog.RyjSetInfo.HardwareId,
                document.Catalog.RyjSetInfo.CardSn,
                 document.Catalog.RyjSetInfo.MacAddress,
                 document.Catalog.RyjSetInfo.SysDiskId);
                }
            }
            return true;
        }
    }
}
