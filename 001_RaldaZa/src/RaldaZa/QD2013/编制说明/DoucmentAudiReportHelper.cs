/*
 * Collects audit figures from a workspace's project tree into lists that the report classes read.
 * GenerateData is the entry point: it fills per-single-project and per-unit entries (DxgcInfos,
 * DwgcInfos), then builds one FxgcInfo in FxgcInfos[0] that gathers the numbered bill items and
 * the fee rows of chosen categories, with a running signed difference. Every figure is read fresh
 * from _workspace.Document through Catalogs, which collects matching descendants, and BillItems,
 * which keeps items with a non-empty BH; sent amounts come from SqJe and audited ones from HJ. The
 * private generators write to FxgcInfos[0], so they can run only after GenerateData has created
 * it, while GetXmInfoList and GetDwStr read the tree on their own.
 */
using RaldaZa.QD2013.Model;
using DevExpress.XtraRichEdit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Diagnostics;
using System.Windows;
using DevExpress.XtraVerticalGrid.Rows;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// 循环处理data
    /// </summary>
    public class DoucmentAudiReportHelper : DecimalOperation, IDisposable
    {
        /// <summary>
        /// Source of every figure; Catalogs and BillItems read its Document on each call, so
        /// nothing is cached between calls.
        /// </summary>
        private IDocumentWorkspace _workspace;
        private FilterState _filter;
        /// <summary>
        /// Selects the branch in GenerateData: -1 builds per-unit amount rows, and any other value
        /// collects fee rows of categories 02, 09, 10 and 11.
        /// </summary>
        private int _hzjPointValue;

        /// <summary>
        /// Stores the arguments without checks; a null workspace surfaces as a
        /// NullReferenceException on the first Catalogs or BillItems call.
        /// </summary>
        public DoucmentAudiReportHelper(IDocumentWorkspace workspace, FilterState filter)
        {
            _workspace = workspace;
            _filter = filter;
        }

        #region 报表数据信息
        /// <summary>
        /// 单项工程列表
        /// </summary>
        public List<GcCatalogInfo> DxgcInfos { get; set; }
        /// <summary>
        /// 单位工程列表
        /// </summary>
        public List<GcCatalogInfo> DwgcInfos { get; set; }
        /// <summary>
        /// 费用表是否存在清单列表
        /// </summary>
        public Dictionary<string, bool> RationsDic { get; set; }
        /// <summary>
        /// 多个清单/模型的算量列表
        /// </summary>
        public Dictionary<string, bool> ListingsDic { get; set; }

        /// <summary>
        /// 是否存在同费用表
        /// </summary>
        public bool IsHaveTongSj { get; set; }
        #endregion

        /// <summary>
        /// 生成单项工程的基本信息
        /// </summary>
        public void GenerateGcCatalogInfoData()
        {
            // Both lists are replaced, so a later call discards earlier results, including the
            // entries GenerateData appended.
            DxgcInfos = new List<GcCatalogInfo>();
            DwgcInfos = new List<GcCatalogInfo>();
            //获取全部单项工程的名称，审定金额，送审金额
            foreach (GcCatalog c in Catalogs(p => p is Dxgc))
            {
                // The nullable locals receive non-nullable sums, so of the skip conditions only
                // the both-zero case can apply here.
                double? shje = AuditedJe(c);
                double? sqje = SentJe(c);
                //金额为空 金额为0
                if (IsFitShowCondition(shje, sqje))
                {
                    // Example: audited 0 and sent 0 is skipped; audited 0 and sent 50 is kept with
                    // IsIncrease false.
                    continue;
                }
                // IncreaseOrDecreaseJe is the absolute value of DecimalSubtract's result turned
                // into text with default formatting, not the "0.00" format used for the bill
                // amounts.
                GcCatalogInfo g = new GcCatalogInfo { Mc = c.Name, IsIncrease = shje > sqje, IncreaseOrDecreaseJe = Math.Abs(DecimalSubtract(shje.Value, sqje.Value)).ToString() };
                DxgcInfos.Add(g);
            }

            // 单位工程：每个名称一次，不带金额与方向
            foreach (GcCatalog c in Catalogs(p => p is Dwgc))
            {
                // Units sharing a name under different single projects collapse into the first one
                // met.
                if (DwgcInfos.Exists(p => p.Mc == c.Name)) continue;//已存在，跳过，只要取到值即可
                DwgcInfos.Add(new GcCatalogInfo { Mc = c.Name });
            }
        }

        /// <summary>工程中符合条件的目录（不含工程本身），按树的先后</summary>
        private List<GcCatalog> Catalogs(Func<GcCatalog, bool> kind)
        {
            // Gathers the descendants that ForEachDescendants visits, leaving out the document
            // itself; each call returns a new list and walks the tree again.
            var list = new List<GcCatalog>();
            _workspace.Document.ForEachDescendants(c =>
            {
                if (c != _workspace.Document && kind(c))
                    list.Add(c);
            });
            return list;
        }

        /// <summary>目录的清单项（有编号的项）</summary>
        private static List<XmItem> BillItems(GcCatalog c)
        {
            // Items with a null or empty BH are dropped, leaving only the numbered bill lines.
            return c.GetXmItems(XmListType.All, false, true).Where(p => !string.IsNullOrEmpty(p.BH)).ToList();
        }

        /// <summary>目录的送审金额：清单的审前金额之和</summary>
        private static double SentJe(GcCatalog c)
        {
            // A sum over an empty list is 0, so a catalog without numbered items reports 0 here
            // and in AuditedJe.
            return BillItems(c).Sum(p => p.SqJe);
        }

        /// <summary>目录的审定金额：清单的合价之和</summary>
        private static double AuditedJe(GcCatalog c)
        {
            return BillItems(c).Sum(p => p.HJ);
        }

        /// <summary>目录所在的单项、单位工程的名称</summary>
        private static string Belong<T>(GcCatalog c) where T : GcCatalog
        {
            // The walk starts at c itself, so a catalog of type T returns its own name; a parent
            // that is not a GcCatalog ends the walk and yields an empty string.
            for (GcCatalog p = c; p != null; p = p.Parent as GcCatalog)
                if (p is T)
                    return p.Name;
            return "";
        }
        /// <summary>
        /// 是否满足显示条件
        /// </summary>
        /// <param name="shje"></param>
        /// <param name="sqje"></param>
        /// <returns></returns>
        private bool IsFitShowCondition(double? shje, double? sqje)
        {
            // Returns true for rows to hide: either amount missing, or both exactly zero; a row
            // with only one zero amount stays.
            return shje == null || sqje == null || (shje == 0 && sqje == 0);
        }

        #region 修缮来源

        /// <summary>
        /// 附项工程列表
        /// </summary>
        public List<FxgcInfo> FxgcInfos { get; set; }
        #endregion
        private void GenerateXmItemInfoData()
        {
            // The whole-document bill items serve only as an emptiness test; with none, the early
            // return also skips the name sorting below.
            var XmItemList = BillItems(_workspace.Document);
            if (XmItemList.Count == 0)
            {
                return;
            }
            // Keeps the list GenerateData created and only makes one when it is null.
            FxgcInfos[0].QdDeZxList = FxgcInfos[0].QdDeZxList ?? new List<QdItem>();
            // Unlike BillItems, this tests each catalog's direct XmItems, so any descendant
            // holding numbered items directly is visited, whatever its type.
            foreach (GcCatalog unit in Catalogs(c => c.XmItems != null && c.XmItems.Cast<XmItem>().Any(x => !string.IsNullOrEmpty(x.BH))))
            {
                // Overwritten on each pass, so after the loop both names describe the last catalog
                // visited.
                FxgcInfos[0].DxgcMc = Belong<Dxgc>(unit);
                FxgcInfos[0].DwgcMc = unit.Name;
                GenerateQdDataByXmList(unit.XmItems.Cast<XmItem>().Where(x => !string.IsNullOrEmpty(x.BH)).ToList(), FxgcInfos[0]);
            }
            //单位排序 
            List<GcCatalogInfo> sortInfos = DwgcInfos.OrderBy(x => x.Mc).ToList();
            // Clearing and re-adding reorders the existing list object instead of assigning a new
            // one, so holders of the reference see the sorted order; OrderBy keeps equal names in
            // their previous order.
            DwgcInfos.Clear();
            foreach (var K in sortInfos)
            {
                DwgcInfos.Add(K);
            }
            //单项排序
            sortInfos = DxgcInfos.OrderBy(x => x.Mc).ToList();
            DxgcInfos.Clear();
            foreach (var K in sortInfos)
            {
                DxgcInfos.Add(K);

            }
        }

        private void GenerateQdDataByXmList(List<XmItem> xmList, FxgcInfo fxgcInfo)
        {
            // Null or empty input adds nothing and leaves the running difference unchanged.
            if (xmList == null || xmList.Count == 0)
            {
                return;
            }
            //获取清单项：送审为审前金额，审定为合价
            foreach (var x in xmList)
            {
                double sqje = x.SqJe, shje = x.HJ;
                // SortIndex is computed before Add, giving 1-based positions that continue across
                // units because the list is shared: three items from the first unit get 1 to 3 and
                // the next unit starts at 4.
                fxgcInfo.QdDeZxList.Add(new QdItem
                {
                    Mc = x.MC,
                    Bh = x.BH,
                    Dw = x.DW,
                    Sqje = sqje.ToString("0.00"),
                    Shje = shje.ToString("0.00"),
                    Shgcl = x.SL.ToString(),
                    IsJeIncrease = shje > sqje,
                    IncreaseOrDecreaseJe = Math.Abs(DecimalSubtract(shje, sqje)).ToString(),
                    DeList = x.XmItems.Cast<XmItem>().ToList(),
                    SortIndex = fxgcInfo.QdDeZxList.Count + 1
                });
                //得到 变更增减金额
                fxgcInfo.IncreaseOrDecreaseJe = (Convert.ToDouble(fxgcInfo.IncreaseOrDecreaseJe) + DecimalSubtract(shje, sqje)).ToString();
            }
        }
        /// <summary>
        /// Returns extra reason text only when the amount and the quantity both changed and the
        /// audited quantity is positive, otherwise an empty string. Example: sent 100, audited 120,
        /// quantities 5 and 8 give the text followed by 3.
        /// </summary>
        private string GetShyyPlus(string sqje, string shje, string sqgcl, string shgcl)
        {
            string returnValue = "";
            if (string.IsNullOrEmpty(sqje))
            {
                sqje = "0";
            }
            if (string.IsNullOrEmpty(sqgcl))
            {
                sqgcl = "0";
            }

            if (Convert.ToDouble(sqje) != Convert.ToDouble(shje) && Convert.ToDouble(sqgcl) != Convert.ToDouble(shgcl) && Convert.ToDouble(shgcl) > 0)
            {
                returnValue = "其中，工程量增（减）" + System.Math.Abs(Convert.ToDouble(shgcl) - Convert.ToDouble(sqgcl));
            }
            return returnValue;
        }

        /// <summary>
        /// 增加指标参数：本程序的工程没有指标参数（indexmessage），不增加措施行
        /// </summary>
        private void GenerateZjcsInfoData()
        {
            // Only guarantees a non-null list; no rows are added.
            FxgcInfos[0].ZjcsList = FxgcInfos[0].ZjcsList ?? new List<ZjcsItem>();
        }

        /// <summary>
        /// 其它项目：各单位工程造价汇总表中费用类别为其它项目（02）的费用行
        /// </summary>
        private void GenerateQtxmInfoData()
        {
            // Replaces any earlier QtxmZxList instead of merging, then adds the signed
            // audited-minus-sent total of the category 02 rows to the running difference.
            var q = FeeRows("02").ToList();
            FxgcInfos[0].QtxmZxList = q;
            FxgcInfos[0].IncreaseOrDecreaseJe = (Convert.ToDouble(FxgcInfos[0].IncreaseOrDecreaseJe) + q.Sum(x => Convert.ToDouble(x.Shje) - Convert.ToDouble(x.Sqje))).ToString();
        }

        /// <summary>
        /// 各单位工程造价汇总表（造价汇总）中该费用类别的费用行：送审金额为行的送审值（SQ.HJ），审定金额为行的金额（HJ）
        /// </summary>
        private IEnumerable<QtxmItem> FeeRows(string fylb)
        {
            // Deferred: rows are produced only as the caller enumerates, and every enumeration
            // walks the tree again; ZjHz() is called once in the filter and again for the loop.
            foreach (GcCatalog unit in Catalogs(c => c.FyTables != null && c.FyTables.ZjHz() != null))
                foreach (FyItem row in unit.FyTables.ZjHz().FyItems)
                {
                    // Categories are matched as exact strings, so "02" does not match "2".
                    if (row.Fylb != fylb)
                        continue;
                    // JLDW is always "%", Gcl is FL with "%" appended, and Shde is always
                    // "100.00%"; BelongFxgc holds the unit's own name.
                    yield return new QtxmItem
                    {
                        Mc = row.MC,
                        XH = row.Xh,
                        JLDW = "%",
                        Gcl = row.FL + "%",
                        Sqje = row.SQ.HJ.ToString("0.00"),
                        Shde = "100.00%",
                        Shje = row.HJ.ToString("0.00"),
                        IsJeIncrease = row.HJ > row.SQ.HJ,
                        IncreaseOrDecreaseJe = Math.Abs(DecimalSubtract(row.HJ, row.SQ.HJ)).ToString(),
                        BelongDxgc = Belong<Dxgc>(unit),
                        BelongFxgc = unit.Name
                    };
                }
        }

        /// <summary>
        /// 生成不老收费的数据，其它费、规费、税金
        /// </summary>
        /// <param name="fylb">费用类别</param>
        private void GenerateFyItemInfoData(string fylb)
        {
            // Creates the list only if missing, so rows from earlier calls stay and take part in
            // the duplicate check.
            FxgcInfos[0].QtxmZxList = FxgcInfos[0].QtxmZxList ?? new List<QtxmItem>();
            // Because GenerateData calls this for 02, 09, 10 and 11 in that order, a fee name
            // repeated across categories in one unit keeps only its first category's row.
            foreach (QtxmItem q in FeeRows(fylb))
            {
                // A fee already listed under the same name in the same unit is skipped.
                if (FxgcInfos[0].QtxmZxList.Exists(p => p.Mc == q.Mc && p.BelongFxgc == q.BelongFxgc))
                    continue;
                FxgcInfos[0].QtxmZxList.Add(q);
            }
        }

        /// <summary>
        /// 循环处理data
        /// </summary>
        public void GenerateData()
        {

            // Must run first: it creates DxgcInfos and DwgcInfos, which the -1 branch appends to
            // and GenerateXmItemInfoData sorts.
            GenerateGcCatalogInfoData();
            // A fresh list on each call, so repeated calls rebuild FxgcInfos[0] from scratch; the
            // private generators all write to index 0.
            FxgcInfos = new List<FxgcInfo>();

            //循环工程量
            FxgcInfos.Add(new FxgcInfo { QdDeZxList = new List<QdItem>(), ZjcsList = new List<ZjcsItem>(), QtxmZxList = new List<QtxmItem>() });
            // With -1, each unit gets a row with its amounts, appended after the name-only entries
            // already in DwgcInfos, so a unit name can appear twice; any other value collects fee
            // rows instead.
            if (_hzjPointValue == -1)
            {
                //计划金额只取此时的 送审金额：各单位工程一行
                foreach (GcCatalog rt in Catalogs(p => p is Dwgc))
                {
                    double sqje = SentJe(rt), shje = AuditedJe(rt);
                    string fxgcMc = rt.Name;
                    // A null RationsDic skips nothing; a unit whose name is a key is left out
                    // whatever its value.
                    if (RationsDic != null && RationsDic.ContainsKey(fxgcMc))
                    {
                        continue;
                    }
                    GcCatalogInfo g = new GcCatalogInfo
                    {
                        Mc = fxgcMc,
                        IsIncrease = shje > sqje,
                        IncreaseOrDecreaseJe = Math.Abs(DecimalSubtract(shje, sqje)).ToString()
                    };
                    FxgcInfos[0].DxgcMc = Belong<Dxgc>(rt);
                    FxgcInfos[0].DwgcMc = fxgcMc;
                    DwgcInfos.Add(g);
                }
            }
            else
            {
                GenerateFyItemInfoData("02");
                GenerateFyItemInfoData("09");
                GenerateFyItemInfoData("10");
                GenerateFyItemInfoData("11");

            }
            // Runs after the branch so that entries appended there are included in the name sort
            // inside GenerateXmItemInfoData.
            GenerateZjcsInfoData();
            GenerateXmItemInfoData();

            //按序号升序，目前有工程量清单、资金措施相关数据
            FxgcInfos[0].QdDeZxList = FxgcInfos[0].QdDeZxList.OrderBy(r => r.SortIndex).ToList();
            FxgcInfos[0].ZjcsList = FxgcInfos[0].ZjcsList.OrderBy(r => r.SortIndex).ToList();
        }

        /// <summary>有清单的各目录与其清单（报告的措施、清单明细按目录名取）</summary>
        public List<XmInfo> GetXmInfoList()
        {
            // Reads the tree directly, testing each catalog's direct XmItems, and returns one
            // XmInfo per catalog with only its numbered items.
            return Catalogs(c => c.XmItems != null && c.XmItems.Cast<XmItem>().Any(x => !string.IsNullOrEmpty(x.BH)))
                .Select(c => new XmInfo { Caption = c.Name, Items = c.XmItems.Cast<XmItem>().Where(x => !string.IsNullOrEmpty(x.BH)).ToList() })
                .ToList();
        }

        /// <summary>
        /// 金额单位的说明：工程的送审、审定金额，及所选的核增（outputHz）、核减（outputHj）合计，单位为元
        /// </summary>
        public string GetDwStr(bool outputHj, bool outputHz)
        {
            // Computed over every bill item of the document, not from the generated lists.
            // Example: items sent 100/audited 120 and sent 50/audited 40 give sent 150.00, audited
            // 160.00, an increase of 20.00 and a decrease of 10.00.
            List<XmItem> items = BillItems(_workspace.Document);
            double sent = items.Sum(p => p.SqJe), audited = items.Sum(p => p.HJ);
            string text = "单位：元；送审金额 " + sent.ToString("0.00") + "，审定金额 " + audited.ToString("0.00");
            if (outputHz)
                text += "，核增 " + items.Where(p => p.HJ > p.SqJe).Sum(p => p.HJ - p.SqJe).ToString("0.00");
            if (outputHj)
                text += "，核减 " + items.Where(p => p.HJ < p.SqJe).Sum(p => p.SqJe - p.HJ).ToString("0.00");
            return text;
        }

        /// <summary>把报告数据写成文字文件：各单项、单位工程与清单的送审、审定金额</summary>
        public static void WriteInTxt(string path, DoucmentAudiReportHelper helper)
        {
            // Generates data only while FxgcInfos is null, so a helper that has already run
            // GenerateData is written as it stands, without re-reading the project.
            if (helper.FxgcInfos == null)
                helper.GenerateData();
            var lines = new List<string>();
            // One tab-separated line per entry, in the order single projects, units, bill items,
            // fee rows; each single project is labelled increase or decrease from IsIncrease.
            lines.AddRange(helper.DxgcInfos.Select(g => "单项工程\t" + g.Mc + "\t" + (g.IsIncrease ? "核增" : "核减") + "\t" + g.IncreaseOrDecreaseJe));
            lines.AddRange(helper.DwgcInfos.Select(g => "单位工程\t" + g.Mc));
            lines.AddRange(helper.FxgcInfos[0].QdDeZxList.Select(q => "清单\t" + q.Bh + "\t" + q.Mc + "\t" + q.Sqje + "\t" + q.Shje));
            lines.AddRange(helper.FxgcInfos[0].QtxmZxList.Select(q => "费用\t" + q.Mc + "\t" + q.Sqje + "\t" + q.Shje));
            // Creates any missing parent folders first; WriteAllLines then overwrites an existing
            // file.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, lines);
        }


        private ShItem _documentInfo;
        /// <summary>
        /// 生成基本信息
        /// </summary>
        public ShItem DocumentInfo
        {
            get
            {
                return _documentInfo;
            }
            set
            {
                _documentInfo = value;
            }
        }
        /// <summary>
        /// 组织机构数据
        /// </summary>
        private void GenerateZZJInfoData()
        {
            // For each single project, collects the names of units whose direct parent it is and
            // drops single projects with none; Catalogs is re-run for every single project.
            var zzj = (from p in Catalogs(c => c is Dxgc)
                       let names = Catalogs(c => c is Dwgc && c.Parent == p).Select(c => c.Name).ToList()
                       where names.Count > 0
                       select new
                       {
                           SzName = p.Name,
                           TzMcs = string.Format("{0}全专业包括:{1}，", p.Name, string.Join(";", names))
                       }).ToList();
            string zzjcontent = "", zzStr = "", zzTemp = "";
            bool zzFrag = false;
            foreach (var zz in zzj)
            {
                // TzMcs always ends with a full-width comma, which is cut off here and replaced by
                // a full-width period.
                zzjcontent += zz.SzName + "为" + (zz.TzMcs.Length > 1 ? zz.TzMcs.Substring(0, zz.TzMcs.Length - 1) + "。" : "");
                // Finds the first three-character prefix shared by more than one single-project
                // name; a name shorter than three characters makes Substring throw
                // ArgumentOutOfRangeException.
                var zztostr = zzj.Select(p => p.SzName).GroupBy(p => p.Substring(0, 3)).ToDictionary(p => p.Key, p => p.Count()).FirstOrDefault(p => p.Value > 1);
                // With no shared prefix, the default pair has a null Key and the rest of this pass
                // is skipped.
                if (zztostr.Key == null)
                {
                    continue;
                }

                short cha = (short)(FxgcInfos[0].DwgcMc.IndexOf(zztostr.Key) - FxgcInfos[0].DwgcMc.IndexOf("价计程工工造建至土从及"));
                if (cha > 1)
                {
                    zzStr += FxgcInfos[0].DwgcMc.Substring(FxgcInfos[0].DwgcMc.IndexOf("从及"), cha) + "、";
                }
                if (!zzFrag)
                {

                    // Only the first qualifying single project sets zzTemp: its fourth character
                    // when the name contains '#', otherwise its second-to-last character.
                    zzTemp = zz.SzName.Contains("#") ? zz.SzName.Substring(3, 1) : zz.SzName.Substring(zz.SzName.Length - 2, 1);
                }
                zzFrag = true;

            }
            if (zzj.Count == 1)
            {
                zzjcontent = zzjcontent.Replace("、", "、，");
            }
        }
        public Dictionary<string, string> GetOutputState()
        {
            // Returns a new empty dictionary on every call.
            return new Dictionary<string, string>() { };

        }

        public void Dispose()
        {
            // Nothing is held open: the data are read from the project each time.
        }

    }
}
