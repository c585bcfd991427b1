/*
 * Static helpers for information-price files. They locate those files in data directories by area,
 * county and kind, and derive sort keys and area names from file names. They also test archive
 * signatures, extract the "sentnote" XML entry from zip archives and check the bid hardware lock.
 * GetInfoPrices(area, filter, ...) is the main lookup: it either hands off to GetJxtb or GetPpj,
 * or gathers from the base and personal roots through CollectInfoPricesFromRoot, and falls back to
 * the county overload and AppendOpositeInfoPrices when both roots give nothing. Shared state is
 * limited to the settable data-cache properties and the lazily loaded AreaInfoHelper, which
 * GetCountryBhByXxjName needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CxXxjDbLibrary;
using ICSharpCode.SharpZipLib.Zip;

namespace RaldaZa.QD2013.QDCommon
{
    public static partial class JjUtils
    {
        /// <summary>
        /// These caches are assigned from outside this class; of the four, GetJxData reads only
        /// JjData and Jx20Data, and returns whatever was assigned, possibly null.
        /// </summary>
        public static DataCenter.DataCache.IJjDataCache JjData { get; set; }
        public static DataCenter.DataCache.IJjDataCache Jj17Data { get; set; }
        public static DataCenter.DataCache.IJjDataCache Jj12Data { get; set; }
        public static DataCenter.DataCache.IJjDataCache Jx20Data { get; set; }

        /// <summary>
        /// JjData is chosen only when both hold: not stagnated and tax mode Old. Every other
        /// combination, for example isStagnated true with Old, returns Jx20Data.
        /// </summary>
        public static DataCenter.DataCache.IJjDataCache GetJxData(bool isStagnated,
            Model.GcPayTaxMode taxMode)
        {
            if (!isStagnated && taxMode == Model.GcPayTaxMode.Old)
            {
                return JjData;
            }

            return Jx20Data;
        }

        /// <summary>
        /// 解压信息价文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="dest"></param>
        /// <returns></returns>
        public static bool DecompressInfoPrice(string fileName, string dest)
        {
            // Returns exactly the result of DecompressInfoPriceBy7Z; the branch adds no other
            // outcome.
            if (!DecompressInfoPriceBy7Z(fileName, dest))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Four action kinds map to project kinds; any other value ends at the PartJj17 return
        /// below.
        /// </summary>
        public static XmNewKind ToXmNewKind(this InvokeDataActionKind kind)
        {
            switch (kind)
            {
                case InvokeDataActionKind.Jj17:
                    {
                        return XmNewKind.Jj17;
                    }
                case InvokeDataActionKind.Jj17And12:
                    {
                        return XmNewKind.Jj1712;
                    }
                case InvokeDataActionKind.Jj17And20:
                    {
                        return XmNewKind.Jj1720;
                    }
                case InvokeDataActionKind.Everything:
                    {
                        return XmNewKind.Bid;
                    }
            }

            return XmNewKind.PartJj17;
        }

        /// <summary>
        /// 信息价文件是否是rar格式
        /// </summary>
        public static bool IsFileRar(string fileName)
        {
            // Only the first 10 bytes are read and tested for the ASCII prefix "Rar!". Unlike the
            // stream overload, an error opening or reading the file propagates to the caller.
            byte[] bytes = new byte[10];
            using (var stream = new StreamReader(fileName))
            {
                stream.BaseStream.Read(bytes, 0, 10);
            }

            return Encoding.ASCII.GetString(bytes).StartsWith("Rar!");
        }

        /// <summary>
        /// Reading advances the stream by up to 10 bytes from its current position, so a caller
        /// that reads the stream afterwards has to rewind it first. Any exception is reported as
        /// false.
        /// </summary>
        public static bool IsFileRar(Stream fs)
        {
            try
            {
                byte[] bytes = new byte[10];
                fs.Read(bytes, 0, 10);

                return Encoding.ASCII.GetString(bytes).StartsWith("Rar!");
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取投标区的信息价类型
        /// </summary>
        /// <returns></returns>
        public static List<InfoPrice> GetJxtb(bool newJxtbcontainsTheOld = true)
        {
            // Result order: JX12 folders (only when newJxtbcontainsTheOld), then one entry for the
            // 申报投标文件树_平米价 folder tagged "JX17", then 信息价JX17 folders, then 信息价JX20 folders.
            var root = Common.Utils.SpecialDir.ZtbData();
            var jj17List = Common.Utils.DirUtils.FindSubDirsByName(root, "信息价JX17");
            var jj12List = Common.Utils.DirUtils.FindSubDirsByName(root, "JX12");
            var jj20List = Common.Utils.DirUtils.FindSubDirsByName(root, "信息价JX20");
            List<InfoPrice> list = new List<InfoPrice>();
            if (newJxtbcontainsTheOld)
            {
                list.AddRange(jj12List);
            }

            // This entry is added whether or not any matching subfolder exists, so the returned
            // list always has at least one item.
            var mm = Common.Utils.SpecialDir.申报投标文件树_平米价(root);
            list.Add(new InfoPrice(mm, "JX17"));
            list.AddRange(jj17List);
            list.AddRange(jj20List);
            return list;
        }

        /// <summary>
        /// Only the 信息价JX17 subfolders: no JX12 or JX20 folders and no extra folder entry.
        /// </summary>
        public static List<InfoPrice> GetYlmm()
        {
            var root = Common.Utils.SpecialDir.ZtbData();
            var jj17List = Common.Utils.DirUtils.FindSubDirsByName(root, "信息价JX17");
            return jj17List;
        }

        /// <summary>
        /// Same ordering as GetJxtb, with PJ folder names and the extra entry tagged "PJ17".
        /// </summary>
        public static List<InfoPrice> GetPpj(bool newPpjcontainsTheOld = true)
        {
            var root = Common.Utils.SpecialDir.ZtbData();
            var jj17List = Common.Utils.DirUtils.FindSubDirsByName(root, "信息价PJ17");
            var jj12List = Common.Utils.DirUtils.FindSubDirsByName(root, "PJ12");
            var jj20List = Common.Utils.DirUtils.FindSubDirsByName(root, "信息价PJ20");
            List<InfoPrice> list = new List<InfoPrice>();
            if (newPpjcontainsTheOld)
            {
                list.AddRange(jj12List);
            }

            var mm = Common.Utils.SpecialDir.申报投标文件树_平米价(root);
            list.Add(new InfoPrice(mm, "PJ17"));
            list.AddRange(jj17List);
            list.AddRange(jj20List);
            return list;
        }

        /// <summary>
        /// Unlike GetJxtb and GetPpj, the CK12 folders are included unconditionally.
        /// </summary>
        public static List<InfoPrice> GetCkj()
        {
            var root = Common.Utils.SpecialDir.ZtbData();
            var jj17List = Common.Utils.DirUtils.FindSubDirsByName(root, "信息价CK17");
            var jj12List = Common.Utils.DirUtils.FindSubDirsByName(root, "CK12");
            var jj20List = Common.Utils.DirUtils.FindSubDirsByName(root, "信息价CK20");
            var list = new List<InfoPrice>();
            list.AddRange(jj12List);
            var mm = Common.Utils.SpecialDir.申报投标文件树_平米价(root);
            list.Add(new InfoPrice(mm, "CK17"));
            list.AddRange(jj17List);
            list.AddRange(jj20List);
            return list;
        }

        /// <summary>
        /// 是否包含商品价信息价文件夹
        /// </summary>
        /// <returns></returns>
        public static bool IsExistPpj()
        {
            // True when at least one 信息价PJ17 or PJ12 folder exists; 信息价PJ20 folders are not
            // counted, so a root holding only PJ20 folders reports false.
            var root = Common.Utils.SpecialDir.ZtbData();
            var jj17List = Common.Utils.DirUtils.FindSubDirsByName(root, "信息价PJ17");
            var jj12List = Common.Utils.DirUtils.FindSubDirsByName(root, "PJ12");

            if (jj17List.Count == 0 && jj12List.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取信息价文件名集
        /// </summary>
        /// <param name="area"></param>
        /// <param name="county"></param>
        /// <param name="filter"></param>
        /// <param name="addLinkFun"></param>
        /// <returns></returns>
        public static List<InfoPrice> GetInfoPrices(string area, string county,
            string filter, bool addLinkFun = false)
        {
            // Root and name fragment are chosen by filter; for any other filter both stay null and
            // are passed on as null. The Ppj fragment is "PJ" alone, while the other two carry the
            // 信息价 prefix.
            string root = null;
            string marchPart = null;
            if (filter == InfoPrice.XxjFilter)
            {
                root = Common.Utils.SpecialDir.Ampp信息价路径();
                marchPart = "信息价JX";
            }
            else if (filter == InfoPrice.PpjFilter)
            {
                root = Common.Utils.SpecialDir.Ampp商品价信息价路径();
                marchPart = "PJ";
            }
            else if (filter == InfoPrice.CkjFilter)
            {
                root = Common.Utils.SpecialDir.Ampp仓库价信息价路径();
                marchPart = "信息价CK";
            }

            return GetInfoPrices(root, area, county, marchPart, filter);
        }

        /// <summary>
        /// 获取信息价名字
        /// </summary>
        /// <param name="area"></param>
        /// <param name="filter"></param>
        /// <param name="appendOldInfoPrice"></param>
        /// <returns></returns>
        public static List<InfoPrice> GetInfoPrices(string area,
            string filter, bool appendOldInfoPrice = true)
        {
            // Source order: "jxtb" under the Xxj filter, and the Ppj filter, return straight away. Otherwise the base
            // library is read first, then the personal library. Only when both give nothing are
            // the per-county folders and the opposite root searched.
            var county = SystemConfigure.Instance().DefaultCounty;
            // Read fresh from the configuration on every call, so a changed setting takes effect
            // on the next lookup.
            var newJxtbcontainsTheOld = SystemConfigure.Instance()
                .NewJxtbcontainsTheOld;
            var newPpjcontainsTheOld = SystemConfigure.Instance()
                .NewPpjcontainsTheOld;

            // Taken only when the filter is XxjFilter and the area is exactly "jxtb".
            if (IsJxtbAreaOrFilter(area, filter))
            {
                return GetJxtb(newJxtbcontainsTheOld);
            }
            else if (IsMaterialInfoPriceFilter(filter))
            {
                // files?.Count == 0 is false for a null list, so null is returned as is; only an
                // empty list triggers the retry with the JX12-style old folders forced in.
                var files = GetPpj(newPpjcontainsTheOld);
                if (files?.Count == 0)
                {
                    return GetPpj(true);
                }
                return files;
            }

            // CollectInfoPricesFromRoot appends without duplicate checks, so an entry present in
            // both the base and the personal library appears twice.
            var infoPrices = new List<InfoPrice>();

            //查基础库
            CollectInfoPricesFromRoot(ref infoPrices,
                RootPathHelper.RootPath.沈阳信息价, area, filter);

            //查个人库
            if (appendOldInfoPrice)
            {
                CollectInfoPricesFromRoot(ref infoPrices,
                    RootPathHelper.RootPath.个人库, area, filter);
            }

            //如果为空，则直接查询指定目录，注意目录可能为各地市
            if (infoPrices.IsEmpty())
            {
                // Reached also when area is empty or 请选择, because CollectInfoPricesFromRoot skips
                // those. The county used here is the configured DefaultCounty.
                infoPrices.AddRange(GetInfoPrices(area, county, filter,
                    appendOldInfoPrice));

                //后去对方信息价
                AppendOpositeInfoPrices(ref infoPrices, area, filter);
            }

            return infoPrices;
        }

        /// <summary>
        /// True only when both hold: filter equals XxjFilter and area is exactly "jxtb".
        /// </summary>
        private static bool IsJxtbAreaOrFilter(string area, string filter)
        {
            if (filter == InfoPrice.XxjFilter)
            {
                return area == "jxtb";
            }
            return false;
        }

        private static bool IsMaterialInfoPriceFilter(string filter)
        {
            return filter == InfoPrice.PpjFilter;
        }

        /// <summary>
        /// Does nothing unless root is an existing directory and area is non-empty and not 请选择.
        /// Otherwise it reads every container that GetXxjs finds under root/area, keeps entries
        /// whose Kind equals filter, and appends them to the caller's list.
        /// </summary>
        private static void CollectInfoPricesFromRoot(ref List<InfoPrice> list,
            string root, string area, string filter)
        {
            if (!Common.Utils.DirUtils.IsDirctionary(root))
            {
                return;
            }

            if (!string.IsNullOrEmpty(area) && area != "请选择")
            {
                var xxjs = GetXxjs(RootPathHelper.PathSubDir(root, area));
                var infoPrices = new List<InfoPrice>();
                foreach (var xxj in xxjs)
                {
                    infoPrices.AddRange(xxj.GetInfoPriceList());
                }
                infoPrices = infoPrices.Where(p => p.Kind == filter).ToList();
                list.AddRange(infoPrices);
            }
        }

        /// <summary>
        /// Same selection as CollectInfoPricesFromRoot, but an item is appended only if the list
        /// does not already Contain it, so InfoPrice equality decides what counts as a duplicate.
        /// </summary>
        private static void AppendInfoPricesFromRoot(ref List<InfoPrice> list,
            string root, string area, string filter)
        {
            if (!Common.Utils.DirUtils.IsDirctionary(root))
            {
                return;
            }

            if (!string.IsNullOrEmpty(area) && area != "请选择")
            {
                var xxjs = GetXxjs(RootPathHelper.PathSubDir(root, area));
                var infoPrices = new List<InfoPrice>();
                foreach (var xxj in xxjs)
                {
                    infoPrices.AddRange(xxj.GetInfoPriceList());
                }
                infoPrices = infoPrices.Where(p => p.Kind == filter).ToList();

                foreach (var item in infoPrices)
                {
                    if (!list.Contains(item))
                    {
                        list.Add(item);
                    }
                }
            }
        }


        /// <summary>
        /// 获取全部信息价文件名集
        /// </summary>
        /// <param name="area"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static List<InfoPrice> GetAllInfoPrices(string area, string filter)
        {
            // An area not found by Equals gives an empty list.
            DataCenter.InfoPriceArea ipa =
                DataCenter.InfoPricAreaContainer.Instance().AllAreaList.Find(t => Equals(t, area));
            if (ipa == null)
            {
                return new List<InfoPrice>();
            }

            // DefaultCounty acts only as a gate: if it is not among the area's counties the result
            // is empty, and if it is, the loop still visits every county.
            var county = SystemConfigure.Instance().DefaultCounty;
            var icounty = ipa.Counties.Find(t => Equals(t, county));
            if (icounty == null)
            {
                return new List<InfoPrice>();
            }

            var infoPices = new List<InfoPrice>();
            foreach (var county1 in ipa.Counties)
            {
                List<InfoPrice> priceinfo = GetInfoPrices(area,
                    county1, filter);
                foreach (InfoPrice price in priceinfo)
                {
                    // Duplicates are judged by Name, and the first county visited keeps its entry;
                    // for example, a file name listed under two counties appears once, taken from
                    // the earlier county.
                    var find = infoPices.Find(info => info.Name == price.Name);
                    if (find == null)
                    {
                        infoPices.Add(price);
                    }
                }
            }
            return infoPices;
        }

        /// <summary>
        /// 后去对方的信息价，以防没有
        /// </summary>
        /// <param name="infoPrices"></param>
        /// <param name="area"></param>
        /// <param name="filter"></param>
        private static void AppendOpositeInfoPrices(ref List<InfoPrice> infoPrices,
            string area, string filter)
        {
            //区域不是沈阳的方法
            if (area == null || area == "请选择" || area != RootPathHelper.RootName.沈阳
            || RootPathHelper.Instance().是否沈阳公用信息价)
            {
                // The list is left unchanged unless area is exactly RootName.沈阳 and the 是否沈阳公用信息价
                // flag is false.
                return;
            }

            // 不是信息价的方法
            if (filter != InfoPrice.XxjFilter)
            {
                // Only the information-price filter gets the extra entries; other filters return
                // here.
                return;
            }

            // 当前不是沈阳公用的方法
            var root = RootPathHelper.PathSubDir(RootPathHelper.RootPath.沈阳信息价, area);
            // Continues only when Same_info_price_file is true for the area folder in the base
            // library.
            if (!build_info_price_32.DirHelper.Same_info_price_file(root))
            {
                return;
            }

            // 找到另外的根目录
            var new_root = build_info_price_32.DirHelper.方法(area);
            DataCenter.InfoPriceArea ipa = DataCenter.InfoPricAreaContainer.Instance()
                .AllAreaList.Find(t => Equals(t, area));
            if (ipa == null)
            {
                return;
            }

            var infoPices = new List<InfoPrice>();
            foreach (var county in ipa.Counties)
            {
                // Containers for each county under new_root/area are merged using Contains checks,
                // so an item seen for an earlier county is not added again.
                var xxjs = GetXxjs(RootPathHelper.PathSubDir(new_root, area), county);
                foreach (var xxj in xxjs)
                {
                    var tmpinfoPrices = xxj.GetInfoPriceList();
                    foreach (var item in tmpinfoPrices)
                    {
                        if (!infoPices.Contains(item))
                        {
                            infoPices.Add(item);
                        }
                    }
                }

                // The Kind filter is reapplied after every county, so items of other kinds never
                // survive a round; with no counties at all the list stays empty.
                infoPices = infoPices.Where(p => p.Kind == filter).ToList();
            }

            foreach (var item in infoPices)
            {
                // New items are appended after the caller's existing entries, skipping any the
                // list already Contains.
                if (!infoPrices.Contains(item))
                {
                    infoPrices.Add(item);
                }
            }
        }

        /// <summary>
        /// 商品价文件集是否存在
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool ExistPricePackFile(string name)
        {
            // Exact membership test of the name against the file list of czjDirMenus.
            var fs = PricePackManager.Instance().czjDirMenus.GetFileList();
            return fs.Contains(name);
        }

        /// <summary>
        /// 通过信息价文件名获取所属县
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetContryByInfoPriceName(string name)
        {
            // Scans every county of every area, calling GetInfoPrices once per county, so the cost
            // grows with the total number of counties.
            var com = DataCenter.CountyInfoPriceComparer.Default;

            var dt = DateTime.MaxValue;
            string county = null;
            foreach (string area in DataCenter.InfoPricAreaContainer.Instance().AllAreaNameList)
            {
                foreach (var c in DataCenter.InfoPricAreaContainer.Instance()
                    .InfoPricAreaList(area).Counties)
                {
                    List<InfoPrice> priceinfo = GetInfoPrices(area, c, InfoPrice.XxjFilter);
                    foreach (InfoPrice price in priceinfo)
                    {
                        if (price.Name == name)
                        {
                            // Because price.Name equals name here, dtNow and dtNow1 come from the
                            // same string and are equal, so the continue is not taken and county
                            // is overwritten on each hit. The result is the last county, in
                            // iteration order, whose list contains the name, or null if none does.
                            var dtNow = com.GetDateTimeByInfoPriceLongName(name);
                            var dtNow1 = dt = com.GetDateTimeByInfoPriceLongName(price.Name);
                            if (dtNow != DateTime.MinValue)
                            {
                                if (dtNow1 > dtNow)
                                {
                                    continue;
                                }

                                dt = dtNow;
                            }
                            county = c;
                        }
                    }
                }
            }

            return county;
        }

        /// <summary>
        /// 将清单定额原资源类别转换为标准资源类别
        /// </summary>
        /// <param name="ration"></param>
        /// <returns></returns>
        public static string Ration2Zylb(string ration, bool addGcTag = true)
        {
            var defStr = ration;

            ration = Common.Biz.MatterCommonFun.RationTypeConvertTo(ration);
            // The returned value is derived from the original input through
            // ConvertRationTypeByClentRule.
            string defzylb = Common.Biz.MatterCommonFun.ConvertRationTypeByClentRule(defStr);

            if (addGcTag)
            {
                // With addGcTag set and an input of exactly H, Z, L, R, G or B, an empty or null
                // conversion becomes that letter: for example, "R" with an empty conversion
                // returns "R". A non-empty conversion is returned unchanged.
                switch (defStr)
                {
                    case "H":
                    case "Z":
                    case "L":
                    case "R":
                    case "G":
                    case "B":
                        if (defStr.Length < 3)
                        {
                            if (string.IsNullOrEmpty(defzylb))
                            {
                                defzylb += defStr;
                            }
                        }
                        break;
                }
            }

            return defzylb;
        }

        static AreaInfoHelper _areaInfoHelper;
        public static AreaInfoHelper AreaInfoHelper
        {
            get
            {
                // Loaded on first access from the path given by reg_info("ampp_info_price2"), and
                // only if that file exists. When it does not, null is returned and the next access
                // tries again.
                if (_areaInfoHelper == null)
                {
                    var s = strobo.Util.SpecialDir.reg_info("ampp_info_price2") as string;
                    if (Common.Utils.FileUtils.IsFileExisting(s))
                    {
                        // Path must be set before LoadFromFile, which reads from it.
                        _areaInfoHelper = new AreaInfoHelper();
                        _areaInfoHelper.Path = s;
                        _areaInfoHelper.LoadFromFile();
                    }
                }

                return _areaInfoHelper;
            }
        }

        /// <summary>
        /// Null or empty names are returned unchanged.
        /// </summary>
        public static string ReGetXxjName(ref string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            // Only names whose NameRule marks them as Xxj or Jxtb are rewritten. The caller sees
            // the result only through name, both the ref parameter and the return value.
            var infoPrice = new InfoPrice(name);
            // 是信息价则进行转换
            if (infoPrice.NameRule.IsXxj || infoPrice.NameRule.IsJxtb)
            {
                infoPrice.Name = name.Replace("信息价", "");
                // IsXxj is read after Name has been set without "信息价". In this branch only the
                // extension changes: every ".rar" becomes ".7z".
                if (infoPrice.IsXxj)
                {
                    name = name.Replace(".rar", ".7z");
                    infoPrice.NameRule.IsJxtb = false;
                }
                else
                {
                    // Here every ".rar" becomes ".7z" and every "信息价" is removed; for example
                    // "信息价X.rar" becomes "X.7z".
                    name = name.Replace(".rar", ".7z").Replace("信息价", "");
                    if (infoPrice.NameRule.IsZlfs)
                    {
                        infoPrice.NameRule.IsHk = true;
                        infoPrice.NameRule.IsZlfs = false;
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Applied before the county lookup in GetCountryBhByXxjName, so 沈抚新区 names are resolved in
        /// 沈阳's county table.
        /// </summary>
        private static string ChangeCityName(string cityName)
        {
            switch (cityName)
            {
                case "沈抚新区":
                    return "沈阳";
                default:
                    return cityName;
            }
        }

        /// <summary>
        /// Any other name, null included, falls to default and is returned unchanged.
        /// </summary>
        public static string ConvertArea(string str)
        {
            switch (str)
            {
                case "内江和顺":
                case "内江市中区":
                    return "内江";
                case "内江隆昌":
                    return "隆昌";
                case "沈阳市浑南新城":
                    return "沈抚新区";
                default:
                    return str;
            }
        }

        /// <summary>
        /// Acts only when the parsed area is "JD"; a true result means name was rewritten.
        /// </summary>
        public static bool ReGetJxtbName(ref string name)
        {
            var infoPrice = new InfoPrice(name);
            if (infoPrice.BasicInfo.Area == "JD")
            {
                var dq = "江东公司";
                // If no loaded container has area 江东公司, the name is rebuilt with that area. If
                // containers with it exist, the name is rebuilt with 开展工程建设项目电子化招投标 instead,
                // unless that area also exists, in which case name is left alone and false is
                // returned.
                var find = Jj2017XxjContainer.Instance.Xxjs.FindAll(cell => Equals(cell.BasicInfo.Area, dq));
                //找不到江东公司的给个这个提示
                if (find.IsEmpty())
                {
                    infoPrice.BasicInfo.Area = dq;
                    name = infoPrice.FileName;
                    return true;
                }
                else//如果找到了，则将名称变回去
                {
                    var dq1 = "开展工程建设项目电子化招投标";
                    var find1 = Jj2017XxjContainer.Instance.Xxjs.FindAll(cell => Equals(cell.BasicInfo.Area, dq1));
                    //找不到以前的给个提示
                    if (find1.IsEmpty())
                    {
                        infoPrice.BasicInfo.Area = dq1;
                        name = infoPrice.FileName;
                        return true;
                    }
                    //否则保持原名称
                }
            }
            return false;
        }

        //得到市级的编号
        private static string GetCityBh(string cityName)
        {
            // An unknown city gives an empty prefix, so the sort key then starts with the county
            // code.
            switch (cityName)
            {
                case "沈阳":
                    return "ZD";
                case "大连":
                    return "DAL";
                case "鞍山":
                    return "AS";
                case "抚顺":
                    return "FS";
                case "本溪":
                    return "BX";
                case "丹东":
                    return "DD";
                case "锦州":
                    return "JZ";
                case "营口":
                    return "YK";
                case "阜新":
                    return "FX";
                case "辽阳":
                    return "LY";
                case "盘锦":
                    return "PJ";
                case "铁岭":
                    return "TL";
                case "朝阳":
                    return "CY";
                case "葫芦岛":
                    return "HLD";
                default:
                    return "";
            }
        }


        /// <summary>
        /// 根据文件名获取信息价的编号
        /// </summary>
        /// <param name="cityName"></param>
        /// <param name="xxjName"></param>
        /// <returns></returns>
        private static string GetCountryBhByXxjName(string cityName, string xxjName)
        {
            // Null inputs give an empty code. Otherwise this needs the AreaInfoHelper property,
            // which is null when its source file is missing.
            if (cityName == null || xxjName == null)
            {
                return "";
            }

            return AreaInfoHelper.GetCountyByFileName(ChangeCityName(cityName), xxjName).Bh;
        }

        /// <summary>
        /// 根据文件名获取信息价的月份编号
        /// </summary>
        /// <param name="xxjName"></param>
        /// <returns></returns>
        public static string GetDateBhByXxjName(string xxjName)
        {
            // The first pattern requires a four-digit year before the month, and the regex
            // backtracks through the alternatives. For "2017年12月" the alternative 1 fails at "2",
            // then 12 matches, giving "12"; "2017年3月" gives "3", padded to "03". If neither
            // pattern matches, group 1 is empty and the result is "00".
            var match = Regex.Match(xxjName, @"\d\d\d\d年(1|2|3|4|5|6|7|8|9|10|11|12)月");
            if (!match.Success)
            {
                match = Regex.Match(xxjName, @"(1|2|3|4|5|6|7|8|9|10|11|12)月");
            }

            return match.Groups[1].Value.PadLeft(2, '0');
        }

        /// <summary>
        /// 获得文件名相应的序号
        /// </summary>
        /// <param name="cityName"></param>
        /// <param name="xxjName"></param>
        /// <returns></returns>
        public static string GetXxjSortBhByXxjName(string cityName, string xxjName)
        {
            // The key is built by concatenation: city code, county code, two-digit month, then a
            // type suffix. For example, a 沈阳 name from March containing 装饰 but not 安装 or 市政 gives
            // "ZD" + county code + "03" + "3".
            string tmp = GetCityBh(cityName);

            tmp += GetCountryBhByXxjName(cityName, xxjName);

            var datebh = GetDateBhByXxjName(xxjName);

            tmp += datebh;

            //用文件名结合地市编号来获取县编号
            DataCenter.InfoPriceArea ipa = DataCenter.InfoPricAreaContainer.Instance().AllAreaList.Find(t => Equals(t, cityName));
            // An unknown city returns an empty key, discarding the prefix already built.
            if (ipa == null)
            {
                return "";
            }

            int xxjnum = 0;

            //先判统文件是否是(装饰，规范，安装,市政)的
            if (cityName == "沈阳" && xxjName.IndexOf("平米") > 0)
            {
                // The IndexOf(...) > 0 tests need the word after the first character, so a name
                // that starts with it fails them. The 百万技改 and county tests use >= 0. The suffixes
                // 1 to 6 are a single digit, while the county branch adds two.
                tmp += "1";
            }
            else if (cityName == "沈阳" && xxjName.IndexOf("规范设置") > 0)
            {
                tmp += "2";
            }
            else if (xxjName.IndexOf("装饰") > 0 && xxjName.IndexOf("安装") < 0 && xxjName.IndexOf("市政") < 0)
            {
                tmp += "3";
            }
            else if (xxjName.IndexOf("安装") > 0 && xxjName.IndexOf("装饰") < 0 && xxjName.IndexOf("市政") < 0)
            {
                tmp += "4";
            }
            else if (xxjName.IndexOf("市政") > 0 && xxjName.IndexOf("装饰") < 0 && xxjName.IndexOf("安装") < 0)
            {
                tmp += "5";
            }
            else if (cityName == "沈阳" && xxjName.IndexOf("百万技改") >= 0)
            {
                tmp += "6";
            }
            else
            {
                // xxjnum ends as the index of the first county whose Bh occurs in the name, or as
                // the county count when none does; a hit at the third county gives "02".
                foreach (var a in ipa.Counties)
                {
                    if (xxjName.IndexOf(a.Bh) >= 0)
                    {
                        break;
                    }

                    xxjnum += 1;
                }

                //以下几个只考虑沈阳县城不包含的文件

                if (cityName == "沈阳" && xxjName.IndexOf("沈阳新民") >= 0)
                {
                    // These overrides run after the scan, and a later one wins: a 沈阳 name
                    // containing both 于洪区 and 苏家屯 gets 07.
                    xxjnum = 2;
                }

                if (cityName == "沈阳" && xxjName.IndexOf("于洪区") >= 0)
                {
                    xxjnum = 3;
                }

                if (cityName == "沈阳" && xxjName.IndexOf("苏家屯") >= 0)
                {
                    xxjnum = 7;
                }

                // Two digits, so indexes of 10 or more keep their own width, for example "12".
                tmp += xxjnum.ToString().PadLeft(2, '0');
            }

            return tmp;
        }


        /// <summary>
        /// 通过文件名获取城市
        /// </summary>
        /// <param name="xxjName"></param>
        /// <returns></returns>
        public static string GetCountryByXxjName(string xxjName)
        {
            // Null input and no match both default to 沈阳.
            if (xxjName == null)
            {
                return "沈阳";
            }

            foreach (var i in
                DataCenter.InfoPricAreaContainer.Instance().AllAreaList)
            {
                foreach (var a in i.Counties)
                {
                    // Matches when the name contains a county name immediately followed by its
                    // area name; the first hit in iteration order wins, and the area's Name is
                    // returned.
                    if (xxjName.IndexOf(a.Name + i.Name) >= 0)
                    {
                        return i.Name;
                    }
                }
            }

            return "沈阳";
        }

        /// <summary>
        /// 获取投标硬件错误信息
        /// </summary>
        /// <param name="includeIdentLock"></param>
        /// <returns></returns>
        private static string GetTbRyjErrInfo(bool includeIdentLock)
        {
            // Checks run in a fixed order and the first failure's message is returned. The lock
            // must be present, then readable (error number 0), then its bid tail data must be
            // non-empty and valid. Finally, when includeIdentLock is set, the authoring lock tail
            // data must equal idhash. An empty string means every check passed.
            if (!RyjUtils.存在投标硬件锁())
            {
                // AllowVersion only chooses between two message texts; the second one carries the
                // trailing (禁止使用版本) marker.
                if (SystemConfigure.Instance().AllowVersion)
                {
                    return @"未找到投标硬件锁！公用机请登清单定额大师到兼容状态。";
                }
                return @"未找到投标硬件锁！公用机请登清单定额大师到兼容状态。(禁止使用版本)";
            }
            
            if (Common.Biz.FRASIA3Tool.SIAMP.GetErrorNumberEx() != 0)
            {
                return @"无法访问硬件锁！请换个USB接口或联系技术人员解决。";
            }

            var idhash = "<IDENT_LOCK_HASH>";
            var tbenddata = RyjUtils.读_投标锁尾数据();
            DateTime dateTime;
            if (tbenddata == string.Empty)
            {
                if (SystemConfigure.Instance().AllowVersion)
                {
                    return @"投标硬件锁没有有效期限，请与清单定额公司联系更换新版软件及相应的投标硬件锁。";
                }
                return @"投标硬件锁没有有效期限，请与清单定额公司联系更换新版软件及相应的投标硬件锁。(禁止使用版本)";
            }
            else if (!tbenddata.IsValidData(out dateTime))
            {
                // dateTime is the value IsValidData returned through its out parameter, formatted
                // with the pattern yyyy年M月d日 HH时.
                return $@"投标锁无效期限为：{dateTime.ToString(@"yyyy年M月d日 HH时")}，请与清单定额公司续费。";
            }

            if (includeIdentLock)
            {
                var lockData = RyjUtils.读_编制硬件锁尾数据();
                if (lockData != idhash)
                {
                    if (SystemConfigure.Instance().AllowVersion)
                    {
                        return @"编制锁无效期限为，请与清单定额公司续费。";
                    }
                    return @"编制锁无效期限为，请与清单定额公司续费。(禁止使用版本)";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 检查投标硬件信息
        /// </summary>
        /// <param name="includeIdentLock"></param>
        public static void 检查投标硬件信息(bool includeIdentLock)
        {
            // Any non-empty message is thrown as MessageBoxEx, so the caller continues only when
            // all checks pass.
            var err = GetTbRyjErrInfo(includeIdentLock);
            if (!string.IsNullOrEmpty(err))
            {
                throw new Common.ControlUtils.MessageBoxEx(err);
            }
        }
        /// <summary>
        /// 去掉业务标记
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string TrimZTBKind(string fileName)
        {
            // Names containing 直埋 are returned untouched.
            if (fileName.IndexOf("直埋") >= 0)
            {
                return fileName;
            }

            // Only the first marker in this list found in the name is removed, with all its
            // occurrences; a name with both 招标 and 投标 loses only 招标.
            string[] kinds = { "招标", "投标", "质疑", "报名", "疑问", "回函", "对认" };
            foreach (string kind in kinds)
            {
                if (fileName.IndexOf(kind) >= 0)
                {
                    return fileName.Replace(kind, "");
                }
            }
            return fileName;
        }

        /// <summary>
        /// Tests for the "PK" signature; like IsFileRar(Stream), it advances the stream, and any
        /// exception is reported as false.
        /// </summary>
        public static bool IsZipFile(Stream fs)
        {
            try
            {
                byte[] bytes = new byte[10];
                fs.Read(bytes, 0, 10);

                return Encoding.ASCII.GetString(bytes).StartsWith("PK");
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Unlike the stream overload, an error opening or reading the file propagates to the
        /// caller.
        /// </summary>
        public static bool IsZipFile(string path)
        {
            byte[] bytes = new byte[10];
            using (var stream = new StreamReader(path))
            {
                stream.BaseStream.Read(bytes, 0, 10);
            }

            return Encoding.ASCII.GetString(bytes).StartsWith("PK");
        }

        /// <summary>
        /// 在zip文件中提取xml文件到临时路径
        /// </summary>
        /// <param name="zipPath"></param>
        /// <returns></returns>
        public static string ExtractXmlInZipFile(string zipPath)
        {
            // The first entry whose name contains "sentnote" anywhere is read as GBK and written
            // as UTF-8 to a new GUID-named .xml file in the temp folder, and that path is
            // returned. When no entry matches, no file is written and null is returned.
            var entryName = "sentnote";
            var tmpFile = System.IO.Path.GetTempPath() + "\\" + Guid.NewGuid().ToString() + ".xml";
            using (ZipFile z = new ZipFile(zipPath))
            {
                foreach (ZipEntry z1 in z)
                {
                    if (z1.Name.IndexOf(entryName) > -1)
                    {
                        using (System.IO.Stream s = z.GetInputStream(z1))
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding.GetEncoding("GBK")))
                        {
                            strobo.Util.FileUtil.FileWrite(tmpFile, sr.ReadToEnd(), "UTF-8");
                            return tmpFile;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 在zip文件中提取xml文件到临时路径
        /// </summary>
        /// <param name="zipStream"></param>
        /// <returns></returns>
        public static string ExtractXmlInZipFile(System.IO.Stream zipStream)
        {
            var entryName = "sentnote";
            var tmpFile = System.IO.Path.GetTempPath() + "\\" + Guid.NewGuid().ToString() + ".xml";
            // The finally sets IsStreamOwner before Close, so the caller's zipStream is closed as
            // well: after a match, after no match, or after an exception.
            ZipFile z = new ZipFile(zipStream);
            try
            {
                foreach (ZipEntry z1 in z)
                {
                    if (z1.Name.IndexOf(entryName) > -1)
                    {
                        using (var s = z.GetInputStream(z1))
                        using (var sr = new System.IO.StreamReader(s, Encoding.GetEncoding("GBK")))
                        {
                            strobo.Util.FileUtil.FileWrite(tmpFile, sr.ReadToEnd(), "UTF-8");
                            return tmpFile;
                        }
                    }
                }
                return null;
            }
            finally
            {
                if (z != null)
                {
                    z.IsStreamOwner = true;
                    z.Close();
                }
            }
        }

        /// <summary>
        /// 从zip文件中读取xml字符串
        /// </summary>
        /// <param name="zipStream"></param>
        /// <returns></returns>
        public static string ReadXmlInZipFile(System.IO.Stream zipStream)
        {
            // Returns the first matching entry's text, decoded as GBK, without writing a file;
            // null when none matches. The caller's stream is closed in the finally.
            var entryName = "sentnote";
            ZipFile z = new ZipFile(zipStream);
            try
            {
                foreach (ZipEntry z1 in z)
                {
                    if (z1.Name.IndexOf(entryName) > -1)
                    {
                        System.IO.Stream s = z.GetInputStream(z1);
                        System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding.GetEncoding("GBK"));
                        // ReadToEnd completes before the finally closes the archive, so the whole
                        // text is returned.
                        return sr.ReadToEnd();
                    }
                }
                return null;
            }
            finally
            {
                if (z != null)
                {
                    z.IsStreamOwner = true;
                    z.Close();
                }
            }
        }
    }
}
