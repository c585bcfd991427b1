using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QB.Core.DataModels;
using QB.Core.Dto;
using QB.Model;

namespace QB.Core.Evaluations
{
    /// <summary>
    /// 非竞争性费用's comparison: the non-competitive fee rows (安全文明施工费, 规费, 税金) of each
    /// unit project of the tender against each bid's, row by row (unit project | fee name).
    /// </summary>
    public partial class NonCompeteFeeEvaluation
    {
        /// <summary>The fees no bidder may change.</summary>
        public static readonly string[] NonCompeteFeeNames = { "安全文明施工费", "规费", "税金" };

        /// <summary>A bidder's column title; "?" in a left text becomes its last character.</summary>
        private readonly string tb_Item = "投标人";
        private static readonly string[] xmmclower = { "xh", "mc", "je" };
        private static readonly string[] dwmclower = { "xh", "mc", "je" };

        private static string GetPath(string path)
        {
            return path.Replace(@"\\", @"\");
        }

        /// <summary>The tender's fee rows (non-competitive ones) with each bidder's cells.</summary>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareFxCore(string RabuttonContent, Document zbdoc, bool isSection = false, bool isSmz = false)
        {
            if (zbdoc == null)
                return new NonCompeteFeeCompareDataModel[0];
            return NonCompeteFeeTable.Of(zbdoc).Rows(Xm.Bidders.Where(b => !b.Leave), "ReportData.非竞争性报价清单." + Name + "." + PathName.ToGbqdtypeString());
        }

        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareGCCore(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            return zbDocuments.SelectMany(d => NonCompeteFeeTable.Of(d).Rows(bidders, "ReportData.非竞争性报价清单." + Name + "." + PathName.ToGbqdtypeString())).ToList();
        }

        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareDXCore(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            return CompareGCCore(zbDocuments, bidders);
        }

        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareDWCore(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders)
        {
            return CompareGCCore(zbDocuments, bidders);
        }

        /// <summary>The rows compared, shaped by getModels.</summary>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareFccs(IEnumerable<Document> zbDocuments, IEnumerable<Bidder> bidders, Func<List<NonCompeteFeeCompareDataModel>, string, ElementType, List<NonCompeteFeeCompareDataModel>> getModels, bool isSmz)
        {
            return getModels(CompareGCCore(zbDocuments, bidders).ToList(), "", PathName);
        }

        /// <summary>The tender's rows under path (isZb: its cells only).</summary>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareFccsTree(bool isZb, string path, string name)
        {
            return NonCompeteFeeTable.Of(Xm).Rows(isZb ? new Bidder[0] : Xm.Bidders.Where(b => !b.Leave), path)
                .Where(r => name == null || r.Name == name);
        }

        /// <summary>A document's rows of the unit project named catalogName.</summary>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareFyzcTree(Document document, bool isZb, string catalogName)
        {
            if (document == null)
                return new NonCompeteFeeCompareDataModel[0];
            return NonCompeteFeeTable.Of(document).Rows(isZb ? new Bidder[0] : Xm.Bidders.Where(b => !b.Leave), "ReportData.非竞争性报价清单." + Name)
                .Where(r => catalogName == null || r.GCMC == catalogName);
        }

        /// <summary>A row per catalog (its name and values), under path.</summary>
        protected IEnumerable<NonCompeteFeeCompareDataModel> GetxfcsfTree(IEnumerable<Catalog> catalogs, ICatalogFinder finder, string path, string listName)
        {
            return (catalogs ?? new Catalog[0]).Select(c => new NonCompeteFeeCompareDataModel
            {
                Name = c.Name,
                GCMC = listName,
                Path = path + "." + c.Name,
                非竞争性报价清单1 = new List<ReportBaseDataModel> { new ReportLocalItem { Id = c.Id.ToString(), Path = path + "." + c.Name, Left = c.Name, Text = c.Name } },
            });
        }

        /// <summary>
        /// Puts the cells of item's path that only compareList holds under item (a path is keyed
        /// by its text before suffix).
        /// </summary>
        protected void MergeCompareResultToSubTree(NonCompeteFeeCompareDataModel item, List<NonCompeteFeeCompareDataModel> compareList, string suffix, List<ReportBaseDataModel> root)
        {
            if (item.非竞争性报价清单1 == null || item.非竞争性报价清单1.Count == 0)
                return;
            Func<string, string> key = p => p == null ? "" : (p.IndexOf(suffix, StringComparison.Ordinal) < 0 ? p : p.Substring(0, p.IndexOf(suffix, StringComparison.Ordinal)));
            string path = key(item.非竞争性报价清单1[0].Path);
            foreach (var other in compareList.Where(c => c != item && c.非竞争性报价清单1 != null && c.非竞争性报价清单1.Count > 0 && key(c.非竞争性报价清单1[0].Path) == path))
                foreach (var cell in other.非竞争性报价清单1.Where(c => !item.非竞争性报价清单1.Contains(c)))
                {
                    if (cell.Parent == null && !root.Contains(cell))
                        cell.Parent = item.非竞争性报价清单1[0];
                    item.非竞争性报价清单1.Add(cell);
                }
        }

        /// <summary>
        /// The rows a bidder's children give (callback per child, with its place m), their left
        /// path from leftPath; index places the bidder, name and type name the list compared.
        /// </summary>
        protected IEnumerable<NonCompeteFeeCompareDataModel> CompareItemTree(int index, string name, string type, int level, string prefix, Func<NonCompeteFeeCompareDataModel, string> leftPath, IEnumerable<EntityBase> children, Func<NonCompeteFeeCompareDataModel, EntityBase, int, IEnumerable<NonCompeteFeeCompareDataModel>> callback)
        {
            var result = new List<NonCompeteFeeCompareDataModel>();
            int m = 0;
            foreach (EntityBase child in children ?? new EntityBase[0])
            {
                var left = new NonCompeteFeeCompareDataModel
                {
                    Name = name,
                    Type = type,
                    Position = index.ToString(),
                    非竞争性报价清单1 = new List<ReportBaseDataModel> { new ReportLocalItem { Id = child.Id.ToString(), Path = prefix + "." + name, Left = tb_Item + "?", Text = name } },
                };
                left.Path = leftPath(left);
                result.AddRange(callback(left, child, m) ?? new NonCompeteFeeCompareDataModel[0]);
                m++;
            }
            return result;
        }

        /// <summary>
        /// Judges the combined result: each bidder of it gets a finding per row that names it
        /// (a non-competitive fee it changed), valid when it has none.
        /// </summary>
        public void JudgeResult(CompareResult compareResult)
        {
            if (EvaluationResult == null)
                return;
            foreach (Bidder bidder in compareResult.Bidders.Distinct())
            {
                BidderResult br = EvaluationResult.Results.FirstOrDefault(r => r.Bidder == bidder);
                if (br == null)
                {
                    br = new BidderResult(bidder, EvaluationResult);
                    EvaluationResult.AddResult(br);
                }
                br.Clear();
                foreach (QdItemCompareResult item in compareResult.Items.Where(i => i.Bidders.Contains(bidder)))
                    br.AddResult(new CompareResult(br) { IsValid = false, Message = item.Text, Value1 = item.Position, Value2 = bidder, ResultTypeName = Name });
                if (!br.Results.Any())
                    br.AddResult(new CompareResult(br) { IsValid = true, Message = "非竞争性费用与招标文件一致", Value2 = bidder, ResultTypeName = Name });
                bidderResultCallback(br);
                JudgeResult(br);
            }
        }
    }

    /// <summary>
    /// A document's data as the comparison reads it: its non-competitive fee table
    /// (非竞争性报价2017) and its lists (前置文件2017: the fee list, the unit fee list).
    /// </summary>
    public class NonCompeteFeeReportData
    {
        public NonCompeteFeeTable 非竞争性报价2017 { get; set; }
        public List<xfcsModel> 前置文件2017 { get; } = new List<xfcsModel>
        {
            new xfcsModel { Key = "nonCompeteFee", Name = "非竞争性费用" },
            new xfcsModel { Key = "unitFee", Name = "单位工程费用" },
        };
    }

    /// <summary>A list of a document's data: its key and name.</summary>
    public class xfcsModel
    {
        public string Key { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A bid's data (its non-competitive fee table).</summary>
    public static class ChangeToJsonCmd
    {
        /// <summary>bidder's bid read as report data (id, section id, level and name as the report names it).</summary>
        public static NonCompeteFeeReportData ChangeTo_Cmd(Bidder bidder, string id, string sectionId, string level, string name, Action<BidderResult> callback)
        {
            var table = NonCompeteFeeTable.Of(bidder.Document);
            table.Bidder = bidder;
            return new NonCompeteFeeReportData { 非竞争性报价2017 = table };
        }
    }

    /// <summary>The tender's data (its non-competitive fee table).</summary>
    public static class ChangeToXfcsCmd
    {
        public static NonCompeteFeeReportData GetNonCompeteFeeReportDataModel(NonCompeteFeeProject xm)
        {
            return new NonCompeteFeeReportData { 非竞争性报价2017 = NonCompeteFeeTable.Of(xm.Tender) };
        }
    }

    /// <summary>Finds a named catalog (a list of the tender or a bid).</summary>
    public interface ICatalogFinder
    {
        Catalog FindCatalog(QTFccsfModel model, string[] names, bool create);
    }

    /// <summary>The catalog a finder found (its path of names).</summary>
    public class QTFccsfModel
    {
        public Catalog Catalog { get; set; }
        public string[] Names { get; set; }
    }

    /// <summary>
    /// A document's non-competitive fee rows: per unit project, its fee rows named 安全文明施工费,
    /// 规费 or 税金, keyed unit project | fee name.
    /// </summary>
    public class NonCompeteFeeTable
    {
        public Document Document { get; private set; }

        /// <summary>The bidder whose bid the table is (null for the tender's).</summary>
        public Bidder Bidder { get; set; }

        /// <summary>
        /// This bid's rows against the tender's table: a row per tender fee with the bid's cell
        /// (only the rows whose cell is marked when onlyShowDifference).
        /// </summary>
        public NonCompeteFeeViewModel Compare(NonCompeteFeeTable tender, bool onlyShowDifference = false)
        {
            var bidders = Bidder == null ? new List<Bidder>() : new List<Bidder> { Bidder };
            List<NonCompeteFeeCompareDataModel> rows = tender.Rows(bidders, "ReportData.非竞争性报价清单");
            return new NonCompeteFeeViewModel
            {
                Bidders = bidders,
                FXResults = rows,
                ShowFXResults = onlyShowDifference ? rows.Where(r => r.非竞争性报价清单2.Any(c => c.Color != CompareColors.ColorDefault)).ToList() : rows,
            };
        }

        /// <summary>(unit project, fee name, amount) in file order.</summary>
        public List<Tuple<string, string, decimal>> Fees { get; } = new List<Tuple<string, string, decimal>>();

        public static NonCompeteFeeTable Of(Document document)
        {
            var table = new NonCompeteFeeTable { Document = document };
            foreach (Catalog unit in document == null ? new List<Catalog>() : document.Catalogs)
                foreach (FyItemTable row in unit.Fyitems ?? new List<FyItemTable>())
                    if (IsNonCompeteFee(row.XMMC))
                        table.Fees.Add(Tuple.Create(unit.MC, row.XMMC, row.JE));
            return table;
        }

        public static bool IsNonCompeteFee(string name)
        {
            return !string.IsNullOrEmpty(name) && NonCompeteFeeEvaluation.NonCompeteFeeNames.Any(n => name.Contains(n));
        }

        public decimal? Amount(string unit, string name)
        {
            var fee = Fees.FirstOrDefault(f => f.Item1 == unit && f.Item2 == name);
            return fee == null ? (decimal?)null : fee.Item3;
        }

        /// <summary>A row per fee: the tender's cell, then each bidder's (ColorNull lacking, ColorYellow differing).</summary>
        public List<NonCompeteFeeCompareDataModel> Rows(IEnumerable<Bidder> bidders, string path)
        {
            var rows = new List<NonCompeteFeeCompareDataModel>();
            foreach (var fee in Fees)
            {
                string rowPath = path + "." + fee.Item1 + "." + fee.Item2;
                var row = new NonCompeteFeeCompareDataModel
                {
                    GCMC = fee.Item1,
                    Name = fee.Item2,
                    NameShow = fee.Item2,
                    Path = rowPath,
                    Fee = fee.Item3,
                    PathType = ElementType.NonCompeteFee,
                    BidderFees = new List<NonCompeteFeeGridcellModel>(),
                };
                row.非竞争性报价清单1.Add(new ReportLocalItem { Id = (rows.Count + 1).ToString(), Path = rowPath, Left = fee.Item2, Text = fee.Item3.ToString("0.00"), Value = fee.Item3.ToString() });
                foreach (Bidder bidder in bidders)
                {
                    decimal? amount = Of(bidder.Document).Amount(fee.Item1, fee.Item2);
                    var cell = new ReportLocalItem
                    {
                        Id = bidder.Id.ToString(),
                        Path = rowPath,
                        Left = bidder.Name,
                        Text = amount.HasValue ? amount.Value.ToString("0.00") : "缺少:" + fee.Item2,
                        Value = amount.HasValue ? amount.Value.ToString() : null,
                        Color = !amount.HasValue ? CompareColors.ColorNull : amount.Value != fee.Item3 ? CompareColors.ColorYellow : CompareColors.ColorDefault,
                    };
                    row.非竞争性报价清单2.Add(cell);
                    row.BidderFees.Add(new NonCompeteFeeGridcellModel { value = amount ?? 0m, valueStr = cell.Text, MCStr = bidder.Name, ChangeColor = cell.Color != CompareColors.ColorDefault });
                }
                rows.Add(row);
            }
            return rows;
        }
    }
}
