/*
 * Holds the project's main material and equipment rows (XmZyClSbItems), one match item per row,
 * and keeps them in the project XML as 主材设备表 elements under each 分部分项工程定额项目清单. Loading reads every
 * stored 主材设备表 row at any depth and drops repeats by BH, MC, GG and DW. XmDocumentCheckAndInit
 * loads the stored rows and, only if some exist, writes the whole set into each list element that
 * still lacks a table. XmZyClMatchItem derives display text, quantity and several price figures
 * from its row and its ClHz component items.
 */
using RaldaZa.QD2013.Model.材料;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using RaldaZa.Framework.Extension;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 存放项目主材设备成分材料 单体也放这里
    /// </summary>
    public partial class XmZyclsbMatchHelper
    {
        /// <summary>
        /// 加载进项目树之后，赋为true，正在作为当前工程文件时加载一次，添加为其他工程文件时加载一次
        /// 存在的问题，如果添加为其他工程的临时文件，+又有新的工程图指定其为当前工程的临时文件，则只会加载一次，将会造成已有部分临时文件仍然保持旧的排序
        /// 当编辑模式改为工作前间不匹配再匹配时，添加的临时文件将排序错误  但由于改工作配置如果当前工程文件不在编辑状态将弹窗提示且原上下文中包含暂存的文件将会丢失
        /// 临时文件只出现在模式改变 及导出表格 删除工作等必须保存项目文件才能继续操作的地方（？） 因此只需要将 模式改变 及导出表格 这两个地方加载即可
        /// </summary>
        public static bool Imported;

        /// <summary>
        /// 判断文件是否初始化过匹配表，未初始化则初始化后返回ture，已初始化或没有工程量则返回false
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="xDocument"></param>
        /// <returns></returns>
        public static bool XmDocumentCheckAndInit(Document doc, XElement xDocument)
        {
            var helper = new XmZyclsbMatchHelper();
            helper.LoadFromXElement(xDocument);
            // The rows come from tables already stored in the document, so a document with no
            // 主材设备表 anywhere returns false and is never filled here.
            if (helper.XmZyClSbItems.Count() == 0)//没有主材则不匹配
                return false;
            // Only list elements under Qdxm that have no 主材设备表 child are taken. A filled element
            // drops out of this query, and that stops repeat matching.
            var items = xDocument.Elements("Qdxm")
                .SelectMany(x => x.Elements("分部分项工程定额项目清单"))
                .Where(x => x.Elements("主材设备表").Count() == 0);
            if (items.Count() > 0)
            {
                // The loaded rows get their match items here and are written into each unfilled
                // element. The helper is local, so only the XML changes remain afterwards.
                helper.MatchXmZycl(items, Global.EditMode);
                Logger.Info("以初始化文件时自动匹配主材设备情况：" + (doc.GetCurDwgc()?.Name ?? ""));
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计价模式下导入时更改了单价且生成材料表时引用
        /// </summary>
        public List<XmZyClSbItem> XmZyClSbItems { get; set; }

        /// <summary>
        /// 加载单项工程主材设备成份表
        /// </summary>
        public List<XmZyClMatchItem> XmZyClMatchItems { get; set; }

        public XmZyclsbMatchHelper()
        {
            // Both lists start empty, so loading and matching can add to them without null checks.
            XmZyClMatchItems = new List<XmZyClMatchItem>();
            XmZyClSbItems = new List<XmZyClSbItem>();
        }

        /// <summary>
        /// 从现有数据加载
        /// </summary>
        /// <param name="xDwgc"></param>
        public XmZyclsbMatchHelper(XElement xDwgc) : this() { Imported = true;LoadFromXElement(xDwgc); }

        public void UpdateZycl(XmZyClMatchItem matchItem, XmZyClMatchItem newItem)
        {
            // Finds the entry with == and replaces the first hit in place, keeping its position.
            // When nothing matches, the list is left unchanged.
            var index = XmZyClMatchItems.FindIndex(x => x == matchItem);
            if (index >= 0)
            {
                XmZyClMatchItems[index] = newItem;
            }
        }

        /// <summary>
        /// 匹配项目的主材设备：每个主材设备行（XmZyClSbItems）一个匹配项，并在每个清单下写入
        /// 主材设备表（有了它，XmDocumentCheckAndInit 不再重复匹配）。计价模式下写入单价（导入时更改的单价），
        /// 其他模式只写数量。
        /// </summary>
        public void MatchXmZycl(IEnumerable<XElement> items, EditMode editMode)
        {
            // Adds a match item only for rows that have none yet, so calling this after loading
            // does not create duplicates.
            foreach (var sb in XmZyClSbItems.Where(sb => !XmZyClMatchItems.Any(m => m.XmZyClSbItem == sb)))
            {
                XmZyClMatchItems.Add(new XmZyClMatchItem { XmZyClSbItem = sb });
            }
            // The sequence is copied first because the caller's query filters on the absence of
            // 主材设备表, and each pass adds one.
            foreach (var item in items.ToList())
            {
                // Each list element receives the full row set, not a subset. SL keeps the stored
                // text when it is present, else the number's text. DJ is 0 outside 计价模式.
                item.Add(new XElement("主材设备表", XmZyClSbItems.Select(x => new XElement("ClItem",
                    new XAttribute("BH", x.BH ?? ""), new XAttribute("MC", x.MC ?? ""),
                    new XAttribute("GG", x.GG ?? ""), new XAttribute("DW", x.DW ?? ""),
                    new XAttribute("LB", x.LB ?? ""), new XAttribute("SL", x.SLStr ?? x.SL.ToString()),
                    new XAttribute("DJ", editMode == EditMode.计价模式 ? x.DJ : 0),
                    new XAttribute("AAA", x.AAA), new XAttribute("BBB", x.BBB), new XAttribute("BZBFB", x.BZBFB)))));
            }
        }

        /// <summary>
        /// 从现有数据加载：读回 MatchXmZycl 写在各清单下的 主材设备表 行（同一材料只读一次）
        /// </summary>
        private void LoadFromXElement(XElement xDwgc)
        {
            // Descendants finds tables at any depth, so rows written under several list elements
            // are all seen.
            foreach (var row in xDwgc.Descendants("主材设备表").Elements())
            {
                var sb = new XmZyClSbItem
                {
                    BH = row.Attribute("BH")?.Value,
                    MC = row.Attribute("MC")?.Value,
                    GG = row.Attribute("GG")?.Value,
                    DW = row.Attribute("DW")?.Value,
                    LB = row.Attribute("LB")?.Value,
                    SLStr = row.Attribute("SL")?.Value,
                    SL = MathUtils.GetDoubleNoeof(row.Attribute("SL")?.Value),
                    DJ = MathUtils.GetDoubleNoeof(row.Attribute("DJ")?.Value),
                    AAA = MathUtils.GetDoubleNoeof(row.Attribute("AAA")?.Value),
                    BBB = MathUtils.GetDoubleNoeof(row.Attribute("BBB")?.Value),
                    BZBFB = MathUtils.GetDoubleNoeof(row.Attribute("BZBFB")?.Value)
                };
                // The same material is written under each list element, so rows equal in BH, MC,
                // GG and DW are skipped and the first one read wins. The LB and prices of later
                // copies are ignored.
                if (XmZyClSbItems.Any(x => x.BH == sb.BH && x.MC == sb.MC && x.GG == sb.GG && x.DW == sb.DW))
                    continue;
                XmZyClSbItems.Add(sb);
                XmZyClMatchItems.Add(new XmZyClMatchItem { XmZyClSbItem = sb });
            }
        }
    }

    /// <summary>
    /// 主材设备行单价的比较口径
    /// </summary>
    public static class CompareDictionary
    {
        /// <summary>
        /// Price basis for adhe. 含BHSJZ keeps the price as it is, and 含HSJZ adds tax.
        /// </summary>
        public enum XmZyClStatePtype
        {
            /// <summary>不含税指导价</summary>
            含BHSJZ,
            /// <summary>含税指导价</summary>
            含HSJZ,
        }
    }

    public partial class XmZyClMatchItem : Element, IClMatchItem
    {
        public XmZyClSbItem XmZyClSbItem { get; set; }
        public List<ClHz.ClHzItem> ClHzItems { get; set; }

        /// <summary>
        /// 是否匹配自定额材料
        /// </summary>
        public bool IsMatch { get; set; }

        public string Index { get; set; }
        /// <summary>
        /// Each of these four passes three values to MathUtils.GetStrNoempty: the row's own value,
        /// then the ClHz items' values joined (MC with 、, the rest with commas), then an empty
        /// string.
        /// </summary>
        public string BH { get { return MathUtils.GetStrNoempty(XmZyClSbItem.BH, ClHzItems.Select(x => x.BH2).JoinAsString(","), ""); } }
        public string MC { get { return MathUtils.GetStrNoempty(XmZyClSbItem.MC, ClHzItems.Select(x => x.MC2).JoinAsString("、"), ""); } }
        public string GG { get { return MathUtils.GetStrNoempty(XmZyClSbItem.GG, ClHzItems.Select(x => x.GG2).JoinAsString(","), ""); } }
        public string DW { get { return MathUtils.GetStrNoempty(XmZyClSbItem.DW, ClHzItems.Select(x => x.DW2).JoinAsString(","), ""); } }
        public double KZJSL { get; set; }
        public double KZJDJ { get; set; }
        public double SL { 
            get 
            { 
                // COMB_SL combines the row's quantity text and number. That result, the ClHz
                // average SL and 0 go to MathUtils.GetDoubleNoeof, and the outcome is scaled by
                // KZJSL.
                return MathUtils.GetDoubleNoeof(CXDEV0.Src.CalcConfig.CalcFormulas.COMB_SL(XmZyClSbItem.SLStr, XmZyClSbItem.SL), ClHzItems.Average(x => x.SL), 0) * KZJSL; 
            }
        }
        /// <summary>
        /// 根据计算时匹配到的数量及编辑模式返回单价
        /// </summary>
        /// <returns></returns>
        public string GetDJ()
        {
            var dw = DW.TrimSpace();
            // A price is returned in 计价模式, or in any mode when the unit is 元; otherwise the result
            // is the empty string.
            if(ImportContext.EditMode == EditMode.计价模式 || MathUtils.equalsWith(dw, "元"))
                return MathUtils.GetDoubleNoeof(XmZyClSbItem.DJ, ClHzItems.Average(GetClHzBaseDj, true),0).ToString();
            else 
                return ""; 
        }

        /// <summary>
        /// The row's price plus the BBB percent share of the ClHz price average, computed through
        /// GetAdjustedDj.
        /// </summary>
        public double SQDJ { get { return GetAdjustedDj(DJ); } }
        public double SHDJ { get
            {
                double sum = 0;
                foreach (var item in ClHzItems)
                {
                    // For 湖北 rule sets the component price counts in full. Otherwise machinery
                    // (台班) prices are scaled by BBB percent and other items by AAA percent. Example: DJ
                    // 200 with AAA 9 adds 18.
                    if (XmZyClSbItem.SHCustom != null && Contains(XmZyClSbItem.SHCustom.规范, "湖北"))
                        sum += item.DJ;
                    else if (item.ClItem.Lb2 == ClType.tb)
                        sum += item.DJ * XmZyClSbItem.BBB / 100;
                    else
                        sum += item.DJ * XmZyClSbItem.AAA / 100;
                }
                // The summed shares are averaged over the item count and then go through
                // GetAdjustedDj. Example: DJ 200 and 100 with AAA 9 and no 台班 give (18 + 9) / 2 =
                // 13.5 before the adjustment.
                return GetAdjustedDj(sum / ClHzItems.Count());
            }
        }
        /// <summary>
        /// Both use a fixed tax rate of 0.2, so DJ 100 gives 100 for BHSJZDJ and 120 for HSJZDJ.
        /// </summary>
        public double BHSJZDJ { get { return adhe(DJ, CompareDictionary.XmZyClStatePtype.含BHSJZ,0.2); } }
        public double HSJZDJ { get { return adhe(DJ, CompareDictionary.XmZyClStatePtype.含HSJZ,0.2); } }
        public string FXCBFD { get { return "<硬编码>"; } }

        public double HJ { get; set; }

        /// <summary>
        /// 单价：主材设备行的单价
        /// </summary>
        public double DJ { get { return XmZyClSbItem.DJ; } }

        /// <summary>
        /// 指导价：不含税口径为单价本身，含税口径为单价*(1+税率)
        /// </summary>
        private static double adhe(double dj, CompareDictionary.XmZyClStatePtype ptype, double taxRate)
        {
            return ptype == CompareDictionary.XmZyClStatePtype.含HSJZ ? dj * (1 + taxRate) : dj;
        }

        private static bool Contains(string text, string value)
        {
            return text != null && text.Contains(value);
        }

        public string GetXfl()
        {
            string xfl = "";
            try
            {
                // When MC is "--" the key is the code alone; otherwise code, name and spec are
                // joined. Each # then becomes -, so BH "A#1" with MC "--" gives "A-1".
                xfl = MC == "--"
                    ? BH.TrimSpace()
                    : (BH + MC + GG).TrimSpace();
                xfl = xfl.Replace("#", "-");
            }
            catch
            {

            }
            // Any exception while building the key is swallowed, and the empty string is returned.
            return xfl;
        }
        public string GetSlXfl()
        {
            var DW = XmZyClSbItem.DW;
            var BZBFB = XmZyClSbItem.BZBFB;
            // Builds a text such as ",<费用数量 m 5>" for DW "m" and BZBFB 5.
            return ",<费用数量 " + DW + " " + BZBFB + ">";
        }
        public string SourcePath { get; set; }
        public int DwIndex { get; set; }

        /// <summary>
        /// 匹配到的定额工程，由于是很多属性的集合，因此请确保只将这个对象用于子对象的引用传递，而不要用于临时对象
        /// </summary>
        public Dwgc MatchedDwgc { get; set; }

        public XmZyClMatchItem()
        {
            // Non-null defaults let the derived properties read the row and the ClHz items without
            // null checks.
            XmZyClSbItem = new XmZyClSbItem();
            ClHzItems = new List<ClHz.ClHzItem>();
        }

        private double GetAdjustedDj(double dj)
        {
            // Average(…, true) is the project's own overload. Its result is weighted by BBB
            // percent and added to dj: an average of 50 with BBB 10 and dj 100 gives 105.
            return ClHzItems.Average(x => GetClHzDj(x), true) * XmZyClSbItem.BBB / 100 + dj;
        }

        private double GetClHzDj(ClHz.ClHzItem x)
        {
            return x.DJ;
        }

        private double ToSl(double sl)
        {
            return MathUtils.GetDoubleNoeof(sl);
        }

        private double GetClHzBaseDj(ClHz.ClHzItem x)
        {
            // The branch order matters. A zero or blank DJ is handled first. Under 一般计税 (prices
            // without tax) the 不含税单价 BHSDJ is used when non-zero, else DJ / 1.17 (DJ 117 gives
            // 100 before the BBB share is added). Under the other tax modes the result is 0.
            var item = x.ClItem;

            // 则赋值为其他规范的单价*（1+增值税率）
            if (MathUtils.ZeroJudge(item.DJ) || string.IsNullOrEmpty((item.DJ + "").TrimSpace()))
            {
                // A zero or blank price goes through the adjustment unchanged.
                return GetAdjustedDj(item.DJ);
            }

            // 赋值为不含税单价
            if (ImportContext.PayTaxMode == GcPayTaxMode.yb && item.BHSDJ != 0)
            {
                return GetAdjustedDj(item.BHSDJ);
            }

            // 赋值为本色
            if (ImportContext.PayTaxMode == GcPayTaxMode.yb && item.BHSDJ == 0)
            {
                return GetAdjustedDj(item.DJ / 1.17);
            }

            return 0;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Gccldj { get; set; }
        public string Gccldw { get; set; }
        public string Gcclgg { get; set; }
        public string Gccllb { get; set; }
        public string Gccllxbm { get; set; }
        public string Gcclmc { get; set; }
        public string Qdtz { get; set; }
        public string RelDeXm { get; set; }
    }
}
