using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QB.Core.DataModels;
using QB.Core.ViewModels;
using QB.Model;

namespace QB.Core.Evaluations
{
    /// <summary>The rows of a catalog, value by value (QtzjItem), keyed by the catalog's path.</summary>
    public interface ICatalogChildrenProvider : IEnumerable
    {
        string Key { get; }
        long? Id { get; }
    }

    /// <summary>A catalog's fee rows: number, name and amount of each.</summary>
    public class CatalogRows : ICatalogChildrenProvider
    {
        private readonly Catalog _catalog;

        public CatalogRows(Catalog catalog)
        {
            _catalog = catalog;
        }

        public string Key
        {
            get { return _catalog.Path ?? _catalog.MC; }
        }

        public long? Id
        {
            get { return _catalog.Id; }
        }

        public IEnumerator GetEnumerator()
        {
            return (_catalog.Fyitems ?? new List<FyItemTable>()).SelectMany(r => new[]
            {
                new QtzjItem { FormatValue = "xh", Value = r.XH },
                new QtzjItem { FormatValue = "mc", Value = r.XMMC },
                new QtzjItem { FormatValue = "je", Value = r.JE.ToString() },
            }).GetEnumerator();
        }
    }

    /// <summary>The rows of the catalog id of a document's list named tableName (its unit projects' catalogs of that id).</summary>
    public class MergeCatalogChildrenProvider : ICatalogChildrenProvider
    {
        private readonly List<Catalog> _catalogs;

        public MergeCatalogChildrenProvider(Document document, string tableName, string id)
        {
            Key = tableName;
            long value;
            Id = long.TryParse(id, out value) ? value : (long?)null;
            _catalogs = document == null ? new List<Catalog>() : document.Catalogs.SelectMany(c => new[] { c }.Concat(c.AllSubCatalogs))
                .Where(c => Id == null || c.Id == Id).ToList();
        }

        public string Key { get; }
        public long? Id { get; }

        public IEnumerator GetEnumerator()
        {
            return _catalogs.SelectMany(c => new CatalogRows(c).Cast<QtzjItem>()).GetEnumerator();
        }
    }

    /// <summary>A value of a row (its column FormatValue and the value), and the report cells made of rows.</summary>
    public class QtzjItem
    {
        public string FormatValue { get; set; }
        public string Value { get; set; }

        private static ReportLocalItem Cell(long id, string path, string text, string left)
        {
            return new ReportLocalItem { Id = id.ToString(), Path = path, Left = left, Text = text, Value = text };
        }

        /// <summary>An other fee's cell (at place n; its value, name, unit project and parent).</summary>
        public static ReportBaseDataModel Getnoszljmc(long id, string catalogId, string path, string text, NonCompeteFeeEvaluation evaluation, int n, string value, string name, Catalog parentCatalog, QtfzcItem parent)
        {
            return Cell(id, path + "." + (parentCatalog == null ? "" : parentCatalog.MC + ".") + name, text ?? value, name);
        }

        /// <summary>A 表六 row's cell (its rows' text, the document's id, the list's and the row's names).</summary>
        public static ReportBaseDataModel Getnoszljmc(long id, string catalogId, string path, string text, NonCompeteFeeEvaluation evaluation, int n, string documentId, string listName, string name, Catalog parentCatalog)
        {
            var cell = Cell(id, path + "." + name, text, name);
            cell.XH = documentId;
            return cell;
        }

        /// <summary>A measure fee's cell (its name and amount).</summary>
        public static ReportBaseDataModel GetsNszjModel(long id, string catalogId, string path, string text, NonCompeteFeeEvaluation evaluation, int n, ZjcsItem item)
        {
            return Cell(id, path + "." + item.Name, text ?? item.JE.ToString("0.00"), item.Name);
        }

        /// <summary>
        /// A bid's reserve-material cell: its rows' text against the tender's (textNull); null when
        /// they are the same, else the bid's text marked (ColorYellow) at the bid's row.
        /// </summary>
        public static ReportBaseDataModel GetCszljmcReserveMaterial(Catalog catalog, string id, string path, string text, string documentId, string documentPath, NonCompeteFeeEvaluation evaluation, int m, EntityBase item, string name, string idPath,
            string textNull, string documentIdNull, string documentPathNull, NonCompeteFeeEvaluation evaluationNull, int mNull, Catalog catalogNull, string nameNull, string idPathNull, ReportBaseDataModel left)
        {
            if (text == textNull)
                return null;
            return new ReportLocalItem { Id = id, Path = path, Left = left == null ? name : left.Left, Text = text, Value = text, XH = documentId, Color = CompareColors.ColorYellow };
        }

        /// <summary>A bid's row the tender lacks (ColorNull), at the bid's place.</summary>
        public static NonCompeteFeeCompareDataModel GetNoCszljmcZljeZcModel(long id, string documentId, string documentPath, NonCompeteFeeEvaluation evaluation, int m, EntityBase item, string listName, string key, ReportBaseDataModel left)
        {
            var row = new NonCompeteFeeCompareDataModel { Name = listName, Path = key };
            row.非竞争性报价清单1.Add(new ReportLocalItem { Id = id.ToString(), Path = left == null ? key : left.Path, Left = left == null ? listName : left.Left, Text = "缺少:" + listName, XH = documentId, Color = CompareColors.ColorNull });
            return row;
        }
    }

    /// <summary>Finds a catalog by names (a path of catalog names) in a document.</summary>
    public static class CatalogFinder
    {
        public static Catalog Find(Document document, QTFccsfModel model, string[] names)
        {
            IEnumerable<Catalog> level = document == null ? new List<Catalog>() : document.Catalogs;
            Catalog found = null;
            foreach (string name in names ?? new string[0])
            {
                found = level.SelectMany(c => new[] { c }.Concat(c.AllSubCatalogs)).FirstOrDefault(c => c.Name == name);
                if (found == null)
                    break;
                level = found.ChildCatalogs;
            }
            found = found ?? new Catalog { MC = names == null ? null : names.LastOrDefault(), Catalogs = new List<Catalog>() };
            if (model != null)
            {
                model.Catalog = found;
                model.Names = names;
            }
            return found;
        }

        /// <summary>The catalog (at any level) with that code (or name) and name.</summary>
        public static Catalog FindCatalog(this IEnumerable<Catalog> catalogs, string code, string name)
        {
            return (catalogs ?? new Catalog[0]).SelectMany(c => new[] { c }.Concat(c.AllSubCatalogs))
                .FirstOrDefault(c => (c.BH == code || c.MC == code) && (name == null || c.MC == name));
        }

        /// <summary>The catalog with that code and name in any of the documents.</summary>
        public static Catalog FindCatalog(this IEnumerable<Document> documents, string code, string name)
        {
            return (documents ?? new Document[0]).Select(d => d.Catalogs.FindCatalog(code, name)).FirstOrDefault(c => c != null);
        }
    }

    /// <summary>A group of fees compared (a unit project's): its fees by name, where it is (Tag).</summary>
    public class CliamFreeBase
    {
        public Dictionary<string, CliamFreeBase> items { get; } = new Dictionary<string, CliamFreeBase>();
        public string Tag { get; set; }
    }

    /// <summary>A fee of a unit project: the bid's amount (BudgetSum1) and the tender's (BudgetSum2).</summary>
    public class CliamFreeView : CliamFreeBase
    {
        public decimal BudgetSum1 { get; set; }
        public decimal BudgetSum2 { get; set; }
    }

    /// <summary>A bill item's figures in the bid (1) and the tender (2).</summary>
    public class CliamFreeQDItem : CliamFreeBase
    {
        public decimal Quantity1 { get; set; }
        public decimal UnitPrice1 { get; set; }
        public decimal 总价1 { get; set; }
        public decimal 综合单价1 { get; set; }
        public decimal Quantity2 { get; set; }
        public decimal UnitPrice2 { get; set; }
        public decimal 总价2 { get; set; }
        public decimal 综合单价2 { get; set; }
    }

    /// <summary>A section of groups (its sub-sections in CliamFrees, its own fees in Value).</summary>
    public class CliamFreeSection : CliamFreeBase
    {
        public List<CliamFreeSection> CliamFrees { get; } = new List<CliamFreeSection>();
        public CliamFreeBase Value { get; set; }
    }

    /// <summary>A group only one side has (a single project, DXGC-ID).</summary>
    public class MViewModel : CliamFreeBase
    {
        public long ID { get; set; }
    }

    /// <summary>A warning of a unit project: its values and place.</summary>
    public class CompareWarning
    {
        public List<string> Values { get; } = new List<string>();
        public string Position { get; set; }
    }

    /// <summary>A bid's (or the tender's) fee data per unit project, and their comparison.</summary>
    public static class NonCompeteFeeBidderExtensions
    {
        /// <summary>
        /// A model per unit project of the bidder's document (units chooses them): one group
        /// (Tag: its path) with its non-competitive fees by name.
        /// </summary>
        public static List<CatalogDataModel> ChangeToCompareDataXfcsJson(this Bidder bidder, Func<Document, IEnumerable<Catalog>> units, bool changeValue = true)
        {
            var result = new List<CatalogDataModel>();
            foreach (Catalog unit in units(bidder.Document))
            {
                var group = new CliamFreeBase { Tag = unit.Path ?? unit.MC };
                foreach (FyItemTable row in (unit.Fyitems ?? new List<FyItemTable>()).Where(r => NonCompeteFeeTable.IsNonCompeteFee(r.XMMC)))
                    group.items[row.XMMC] = new CliamFreeView { BudgetSum1 = row.JE, Tag = group.Tag };
                if (group.items.Count > 0)
                    result.Add(new CatalogDataModel { Catalog = unit, 工程总价表 = new List<CliamFreeBase> { group } });
            }
            return result;
        }

        /// <summary>
        /// The bid's fees against the tender's (zb): each fee gets the tender's amount (BudgetSum2);
        /// a tender fee the bid lacks is a null entry. Valid when every fee is the tender's.
        /// </summary>
        public static QdItemCompareResult WhetherItIsSame(this List<CatalogDataModel> tb, List<CatalogDataModel> zb)
        {
            bool same = true;
            foreach (CatalogDataModel zbUnit in zb)
            {
                CliamFreeBase zbGroup = zbUnit.工程总价表.FirstOrDefault();
                CatalogDataModel tbUnit = tb.FirstOrDefault(u => u.Catalog.Path == zbUnit.Catalog.Path);
                if (tbUnit == null)
                {
                    tbUnit = new CatalogDataModel { Catalog = zbUnit.Catalog, 工程总价表 = new List<CliamFreeBase> { new CliamFreeBase { Tag = zbGroup.Tag } } };
                    tb.Add(tbUnit);
                }
                CliamFreeBase tbGroup = tbUnit.工程总价表.First();
                foreach (var fee in zbGroup.items)
                {
                    CliamFreeBase value;
                    var view = tbGroup.items.TryGetValue(fee.Key, out value) ? value as CliamFreeView : null;
                    if (view == null)
                    {
                        tbGroup.items[fee.Key] = null;
                        same = false;
                        continue;
                    }
                    view.BudgetSum2 = ((CliamFreeView)fee.Value).BudgetSum1;
                    same &= view.BudgetSum1 == view.BudgetSum2;
                }
            }
            return new QdItemCompareResult { IsValid = same, Text = same ? "非竞争性费用与招标文件一致" : "其他非竞争性费用费用有差异" };
        }

        /// <summary>The bidder's other fee rows (其他费) of the document answering reference, as rows.</summary>
        public static IEnumerable<NonCompeteFeeCompareDataModel> getQtzjxfcsf(this Bidder bidder, Document project, Document reference, NonCompeteFeeEvaluation evaluation)
        {
            return (reference ?? bidder.Document ?? project).QtfzcItems.Select(q =>
            {
                var row = new NonCompeteFeeCompareDataModel { Name = q.Name, GCMC = q.ParentCatalog == null ? null : q.ParentCatalog.MC, Fee = q.JE, QtfItem = q };
                row.非竞争性报价清单1.Add(new ReportLocalItem { Id = q.Id.ToString(), Left = q.Name, Text = q.JE.ToString("0.00"), Value = q.JE.ToString() });
                return row;
            }).ToList();
        }
    }

    /// <summary>The report's cells and links of a non-competitive fee comparison.</summary>
    public static class ReportHelper
    {
        /// <summary>The evaluation report's link of a finding: the row link it has (DWRFBUTTON), in the report of the tender.</summary>
        public static ButtonModel GetEvaluateResult(DocumentRoot org, object result)
        {
            ButtonModel row = result is QdItemCompareResult ? ((QdItemCompareResult)result).DWRFBUTTON : result is NonCompeteFeeGridcellModel ? ((NonCompeteFeeGridcellModel)result).DWRFBUTTON : null;
            if (row == null)
                return null;
            var tender = org == null ? null : org.TBDocuments.FirstOrDefault();
            return new ButtonModel { Path = row.Path, Position = row.Position, Id = row.Id, MC = row.MC, XH = row.XH, SectionId = tender == null ? null : tender.Id.ToString() };
        }

        /// <summary>An empty cell (no name) of that id, marked as lacking.</summary>
        public static ReportBaseDataModel NoNameNull(string id)
        {
            return new ReportLocalItem { Id = id, Text = "缺少", Color = CompareColors.ColorNull };
        }

        /// <summary>The text is a number.</summary>
        public static bool UniNum(string text)
        {
            decimal value;
            return decimal.TryParse((text ?? "").Trim(), out value);
        }

        /// <summary>The cover rows (封面) of the bidder's document: its unit projects' totals.</summary>
        public static IEnumerable<NonCompeteFeeCompareDataModel> getFc(Bidder bidder, Document project, Document document, string path, NonCompeteFeeEvaluation evaluation)
        {
            return (document ?? project).Catalogs.Select(c => Row(path, c.MC, c.GCHJ.ToString("0.00"), c.Id)).ToList();
        }

        /// <summary>The bidder's column (投标人列): its name and total.</summary>
        public static IEnumerable<NonCompeteFeeCompareDataModel> getGr(Bidder bidder, Document project, Document document, string path, NonCompeteFeeEvaluation evaluation)
        {
            decimal total = (document ?? project).Catalogs.Sum(c => c.GCHJ);
            return new List<NonCompeteFeeCompareDataModel> { Row(path, bidder.Name, total.ToString("0.00"), bidder.Id) };
        }

        private static NonCompeteFeeCompareDataModel Row(string path, string name, string text, long id)
        {
            var row = new NonCompeteFeeCompareDataModel { Name = name, Path = path + "." + name };
            row.非竞争性报价清单1.Add(new ReportLocalItem { Id = id.ToString(), Path = row.Path, Left = name, Text = text, Value = text });
            return row;
        }
    }
}
