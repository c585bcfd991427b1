/*
 * Holds one tender-against-bid comparison and sorts its findings into per-table lists for
 * reporting. The bidder constructor turns the rows of a non-competitive fee model into findings
 * and puts each one into Items, ErrItems, ErrReasons and one table list at once. GetQtCatalogTree
 * builds such fee rows from catalogs. It colors each bid cell by whether the bid has the catalog
 * and the same amount, and the bidder constructor skips cells left at the default color.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QB.Core.Dto;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// A comparison of a tender document with a bid's, as report tables: the bidders compared, the
    /// findings (Items) and the findings per report table.
    /// </summary>
    public partial class CompareResult
    {
        private readonly Document _zbDocument;
        private readonly Document _tbDocument;
        private readonly Action<BidderResult> _bidderResultCallback;

        /// <summary>The comparison of two documents (tender, bid); each bidder result made is passed to callback.</summary>
        public CompareResult(Document zbDocument, Document tbDocument, Action<BidderResult> callback)
        {
            // The documents are kept both in the fields GetQtCatalogTree reads and in Value1 and
            // Value2.
            _zbDocument = zbDocument;
            _tbDocument = tbDocument;
            _bidderResultCallback = callback;
            Value1 = zbDocument;
            Value2 = tbDocument;
        }

        /// <summary>
        /// A bidder's non-competitive fee comparison: a finding (非竞争性费用有差异) per fee row the bid
        /// lacks or gives another amount than the tender.
        /// </summary>
        public CompareResult(Bidder bidder, bool isSection, NonCompeteFeeViewModel model)
        {
            // This constructor leaves _zbDocument and _tbDocument null, so GetQtCatalogTree on
            // such an object marks every bid cell missing.
            Value2 = bidder;
            Bidders.Add(bidder);
            // A null model gives no rows, so the result is valid with no findings.
            foreach (NonCompeteFeeCompareDataModel row in model == null ? new List<NonCompeteFeeCompareDataModel>() : model.AllRows)
            {
                // Every row is listed in AllItems, whether it differs or not; only differing rows
                // become findings.
                AllItems.Add(new QdItemCompareResult { Position = row.Path, Text = row.Name });
                // The bid cell is the one whose Id is this bidder's Id as text. A row without such
                // a cell, or with the default color, adds no finding.
                var cell = row.非竞争性报价清单2.FirstOrDefault(c => c.Id == bidder.Id.ToString());
                if (cell == null || cell.Color == CompareColors.ColorDefault)
                    continue;
                var finding = new QdItemCompareResult
                {
                    所属类型 = ResultType.非竞争性费用有差异,
                    Position = row.Path,
                    Text = row.GCMC + " " + row.Name + (cell.Value == null ? " 缺少" : " 招标 " + row.Fee.ToString("0.00") + "，投标 " + cell.Text),
                    ResultTypeName = isSection ? "标段" : null,
                };
                finding.Bidders.Add(bidder);
                Items.Add(finding);
                (isSection ? SectionRemainItems : FeeCalculationTable).Add(finding);
                ErrItems.Add(finding);
                ErrReasons.Add(finding);
            }
            // Valid exactly when no row differed.
            IsValid = Items.Count == 0;
        }

        public List<Bidder> Bidders { get; set; } = new List<Bidder>();
        public List<QdItemCompareResult> AllItems { get; set; } = new List<QdItemCompareResult>();
        /// <summary>The findings.</summary>
        public List<QdItemCompareResult> Items { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> ErrItems { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> ErrReasons { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> PositivePraise { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> UnConformities { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> DifferenceItems { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> SectionRemainItems { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> TenderBaseInformation { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> DeclarationForm { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> BillOfQuantities { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> TenderProjectSummary { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> UnitProjectSummary { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> UnitEngineeringCostSummary { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> UnitWorksBillOfQuantities { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> FeeCalculationTable { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> QualifiedTenderer { get; set; } = new List<QdItemCompareResult>();
        public List<QdItemCompareResult> DeviatedOutOfBidding { get; set; } = new List<QdItemCompareResult>();

        /// <summary>
        /// A row per catalog (and sub-catalog) of the tender's: the tender's cell, then the bid's
        /// catalog of the same name (ColorNull when the bid lacks it).
        /// </summary>
        public IEnumerable<NonCompeteFeeCompareDataModel> GetQtCatalogTree(string path, IEnumerable<Catalog> catalogs)
        {
            var rows = new List<NonCompeteFeeCompareDataModel>();
            // The bid's catalogs are flattened the same way as the tender's: each catalog followed
            // by its AllSubCatalogs.
            var bidCatalogs = _tbDocument == null ? new List<Catalog>() : _tbDocument.Catalogs.SelectMany(c => new[] { c }.Concat(c.AllSubCatalogs)).ToList();
            foreach (Catalog catalog in (catalogs ?? new Catalog[0]).SelectMany(c => new[] { c }.Concat(c.AllSubCatalogs)))
            {
                // For example, path A and catalog B give A.B, and both cells of the row carry it.
                string rowPath = path + "." + catalog.Name;
                var row = new NonCompeteFeeCompareDataModel { Name = catalog.Name, GCMC = catalog.Name, Path = rowPath, Fee = catalog.GCHJ };
                row.非竞争性报价清单1.Add(new ReportLocalItem { Id = catalog.Id.ToString(), Path = rowPath, Left = catalog.Name, Text = catalog.GCHJ.ToString("0.00"), Value = catalog.GCHJ.ToString() });
                // Catalogs are matched by name only. The first bid catalog with an equal name is
                // taken, so tender catalogs with a duplicate name all compare with it.
                Catalog bid = bidCatalogs.FirstOrDefault(c => c.Name == catalog.Name);
                // The bid cell is ColorNull when no catalog matched, ColorYellow when the GCHJ
                // amounts differ, and ColorDefault when they are equal.
                row.非竞争性报价清单2.Add(new ReportLocalItem
                {
                    Id = bid == null ? null : bid.Id.ToString(),
                    Path = rowPath,
                    Left = catalog.Name,
                    Text = bid == null ? "缺少:" + catalog.Name : bid.GCHJ.ToString("0.00"),
                    Value = bid == null ? null : bid.GCHJ.ToString(),
                    Color = bid == null ? CompareColors.ColorNull : bid.GCHJ != catalog.GCHJ ? CompareColors.ColorYellow : CompareColors.ColorDefault,
                });
                rows.Add(row);
            }
            return rows;
        }
    }
}
