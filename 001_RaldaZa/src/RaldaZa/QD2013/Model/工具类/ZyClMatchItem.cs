/*
 * Pairs one price-list material row (DwZyClSbItem) with its consumption records (ClHzItems), and
 * reads code, name, spec and unit straight from that row. Quantities and most prices are scaled by
 * KZJSL / KZJDJ, so every scaled value is 0 until KZJDJ is set to a non-zero value. GetDJ also
 * needs MatchedDwgc, whose Dqgl dictionaries supply market price text keyed by the material code.
 * CreateDocItem builds unmatched items from an XML resource, and the two trailing classes only
 * hold settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 主要材料匹配项
    /// </summary>
    public class ZyClMatchItem : Element, IClMatchItem
    {
        private Dwgc _matchedDwgc;

        #region properties
        /// <summary>
        /// 市场信息价材料
        /// </summary>
        public Model.材料.DwZyClSbItem DwZyClSbItem { get; set; }

        /// <summary>
        /// 主要材料耗量
        /// </summary>
        public List<ClHzItem> ClHzItems { get; set; }

        /// <summary>
        /// 是否匹配。手动修改的时候应该对应修改
        /// </summary>
        public bool IsMatch { get; set; }

        #region IClMatchItem Members
        public string Index { get; set; }
        /// <summary>
        /// BH, MC, GG and DW return null when no material row is attached, instead of throwing.
        /// </summary>
        public string BH
        { get { return this.DwZyClSbItem != null ? this.DwZyClSbItem.BH : null; } }
        public string MC
        { get { return this.DwZyClSbItem != null ? this.DwZyClSbItem.MC : null; } }
        public string GG
        { get { return this.DwZyClSbItem != null ? this.DwZyClSbItem.GG : null; } }
        public string DW
        { get { return this.DwZyClSbItem != null ? this.DwZyClSbItem.DW : null; } }
        /// <summary>
        /// 控制价数量，计取价等于市场信息价*控制价数量
        /// </summary>
        public double KZJSL { get; set; }

        /// <summary>
        /// 控制价单价
        /// </summary>
        public double KZJDJ { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public double SL
        {
            get
            {
                // Sums each record's SL_HZ after scaling it by KZJSL / KZJDJ. ClHzItems must not
                // be null, because Enumerable.Sum throws on a null source; CreateDocItem gives
                // each item an empty list, which sums to 0.
                return this.ClHzItems.Sum(x => this.GetHzSl(x));
            }
        }

        /// <summary>
        /// 市场信息价
        /// </summary>
        /// <returns></returns>
        public string GetDJ()
        {
            // Each guard returns an empty string, so an item with no match or no material yields
            // text instead of an exception.
            if (MatchedDwgc == null)
                return "";

            if (DwZyClSbItem == null)
                return "";

            ShiChangXinXiJia sbChuBei;
            // A single entry in SbXinChuBeiJiaDic takes precedence; the list in SbJiaDic is
            // consulted only when the code is absent there.
            if (MatchedDwgc.Dqgl.SbXinChuBeiJiaDic.TryGetValue(DwZyClSbItem.BH, out sbChuBei))
                return sbChuBei.GetResult();

            List<ShiChangXinXiJia> sbList;
            if (MatchedDwgc.Dqgl.SbJiaDic.TryGetValue(DwZyClSbItem.BH, out sbList))
            {
                // Several prices are joined with semicolons inside 【】, so results A and B give
                // 【A;B】.
                return $"【{sbList.Select(x => x.GetResult()).JoinAsString(";")}】";
            }

            return "";
        }

        /// <summary>
        /// 市场单价
        /// </summary>
        public double SQDJ
        {
            get
            {
                if (this.DwZyClSbItem == null)
                    return 0;

                // Scaled through ConvertDj: SQDJ 50 with KZJSL 2 and KZJDJ 4 gives 50*2/4 = 25.
                return ConvertDj(this.DwZyClSbItem.SQDJ);
            }
        }

        /// <summary>
        /// 市场信息价*控制价数量/控制价单价
        /// </summary>
        public double SHDJ
        {
            get
            {
                if (this.DwZyClSbItem == null)
                    return 0;

                return ConvertDj(this.DwZyClSbItem.SHDJ);
            }
        }

        /// <summary>
        /// 市场信息价*控制价数量/控制价单价
        /// </summary>
        public double BHSJZDJ
        {
            get
            {
                if (this.DwZyClSbItem == null)
                    return 0;

                return ConvertSl(this.DwZyClSbItem.CBJ);
            }
        }

        public double HSJZDJ
        {
            get
            {
                if (this.DwZyClSbItem == null)
                    return 0;

                // This price is not scaled. It adds the row's own SL percentage to CBJ, so CBJ 100
                // with SL 9 gives 109. That SL belongs to DwZyClSbItem, not to this item's SL
                // property.
                return this.DwZyClSbItem.CBJ * (1 + this.DwZyClSbItem.SL / 100.0);
            }
        }

        /// <summary>
        /// 时价分析（浮动比例），小数点后两位*100+百分号
        /// </summary>
        public string FXCBFD
        {
            get
            {
                if (this.DwZyClSbItem == null)
                    return "";

                // FDBL is read as a fraction, so 0.125 becomes "12.50%".
                return (this.DwZyClSbItem.FDBL * 100).ToString("F2") + "%";
            }
        }
        public double HJ { get; set; }

        public string GetXfl()
        {
            // Gives the same total as SL, but a zero total (including no records) returns an empty
            // string. Other totals keep three decimals, so 1.5 gives "1.500".
            var xfl = this.ClHzItems.Sum(x => GetHzSl(x));
            if (xfl == 0)
                return "";

            return xfl.ToString("F3");
        }
        public string GetSlXfl()
        {
            // Works like GetXfl but totals each record's SL_HZ_SGSL instead of SL_HZ.
            var xfl = this.ClHzItems.Sum(x => GetHzSgSl(x));
            if (xfl == 0)
                return "";

            return xfl.ToString("F3");
        }
        #endregion

        #region IOriZyClItem Members

        public string SourcePath { get; set; }
        public int DwIndex { get; set; }

        public Dwgc MatchedDwgc
        {
            get { return this._matchedDwgc; }
            set { this._matchedDwgc = value; }
        }

        public int GetIdent()
        {
            return this.GetHashCode();
        }
        #endregion

        #endregion
        #region ctor & methods
        private double ConvertDj(double dj)
        {
            // A zero KZJDJ returns 0 instead of dividing, so neither Infinity nor NaN reaches
            // callers.
            if (this.KZJDJ == 0)
                return 0;

            return dj * this.KZJSL / this.KZJDJ;
        }
        private double GetHzSl(ClHzItem x)
        {
            return ConvertSl(x.SL_HZ);
        }

        /// <summary>
        /// Uses the same formula as ConvertDj and is applied to quantities and to CBJ.
        /// </summary>
        private double ConvertSl(double sl)
        {
            if (this.KZJDJ == 0)
                return 0;

            return sl * this.KZJSL / this.KZJDJ;
        }
        private double GetHzSgSl(ClHzItem x)
        {
            return ConvertSl(x.SL_HZ_SGSL);
        }
        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public string Gccldj { get; set; }
        public string Gccldw { get; set; }
        public string Gcclgg { get; set; }
        public string Gccllb { get; set; }
        public string Gccllxbm { get; set; }
        public string Gcclmc { get; set; }
        public string Qdtz { get; set; }

        /// <summary>
        /// 专业类型（如 建筑-房屋维修）；资源文件未写明时为 "未知"
        /// </summary>
        public string Ptype { get; set; } = "未知";

        /// <summary>
        /// 读入资源文件（XML）中的材料行，每行一个匹配项；专业类型取根元素的 Ptype 属性。
        /// 文件不存在时返回空表。
        /// </summary>
        public static List<ZyClMatchItem> CreateDocItem(string resourcePath, Enums.InputSourceType sourceType)
        {
            var result = new List<ZyClMatchItem>();
            // A missing path or file yields an empty list. A file that exists but is not
            // well-formed XML still throws from XDocument.Load.
            if (string.IsNullOrEmpty(resourcePath) || !System.IO.File.Exists(resourcePath))
                return result;
            var root = System.Xml.Linq.XDocument.Load(resourcePath).Root;
            // All items from one file share the root's Ptype, which falls back to "未知" like the
            // property default.
            var ptype = root.Attribute("Ptype")?.Value ?? "未知";
            // Descendants searches every depth below the root but not the root itself, and each
            // element with a BH attribute becomes one item. MC, GG and DW stay null when absent.
            foreach (var row in root.Descendants().Where(x => x.Attribute("BH") != null))
            {
                // New items have no MatchedDwgc and a KZJDJ of 0, so GetDJ returns an empty string
                // and all scaled values are 0 until a caller fills them in.
                result.Add(new ZyClMatchItem
                {
                    Ptype = ptype,
                    ClHzItems = new List<ClHzItem>(),
                    DwZyClSbItem = new Model.材料.DwZyClSbItem
                    {
                        BH = row.Attribute("BH").Value,
                        MC = row.Attribute("MC")?.Value,
                        GG = row.Attribute("GG")?.Value,
                        DW = row.Attribute("DW")?.Value,
                        SourceType = (int)sourceType
                    }
                });
            }
            return result;
        }
    }

    /// <summary>
    /// Boolean switches for the matching view, each false by default.
    /// </summary>
    public class ZyclMatchSetting
    {
        public ZyclMatchSetting()
        {

        }

        public bool KeepOriDjWhenReplace { get; set; }
        public bool ShowUnmatchedFirst { get; set; }
        public bool FocusFirstWhenRefresh { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public bool IsKeepDjWhenReplace { get; set; }
        public bool IsShowUnmatchedFirst { get; set; }
        public bool KeepDjWhenReplace { get; set; }
        public bool SetDefaultMaterial { get; set; }
    }

    /// <summary>
    /// The text-valued switches are stored as strings and the numeric fields default to 0.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// 默认0
        /// </summary>
        public int DeviationMin { get; set; }

        /// <summary>
        /// 默认0
        /// </summary>
        public int DeviationMax { get; set; }

        public string IgnoreSemiFinished { get; set; }
        public string IgnoreMachine { get; set; }

        public string MatchName { get; set; }
        public string MatchSpec { get; set; }
        public string MatchUnit { get; set; }
        public string IsChangeXxj { get; set; }

        public int MatchCount { get; set; }

        public string PrioritySort { get; set; }

        public string PeriodRange { get; set; }

        public string RegionCity { get; set; }
        public string RegionDistrict { get; set; }

        public string RegionCityCode { get; set; }
        public string RegionDistrictCode { get; set; }

        public string XxjCityName { get; set; }
        public string XxjCityCode { get; set; }

        public string XxjDistrictName { get; set; }
        public string XxjDistrictCode { get; set; }
    }
}
