/*
 * Runs 清单审查, which compares each bidder's bill items with the tender's and fills one shared view
 * model with the results and an export workbook. Entries start as one per bidder and are tagged
 * and narrowed to available bidders that have a document. WorkingCompareAction then gets rows from
 * GetQCRList, prices each bidder against the tender, classifies every row and writes everything
 * into _compareQDViewModel. AddMoreItem extends a row list with bid items whose path it lacks, and
 * BuildWorkbook lays the rows out in one sheet.
 */
using DevExpress.Spreadsheet;
using QB.Core.DataModels;
using QB.Core.Helpers;
using QB.Core.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model = QB.Model;

namespace QB.Core.Controllers
{
    /// <summary>
    /// 清单审查's data: the bidders compared, their items against the tender's, the rows found and
    /// the comparison as a workbook (a sheet 所有标段共有项目).
    /// </summary>
    public partial class CompareQDController
    {
        /// <summary>
        /// Each run replaces this view model's properties; the instance itself stays the same.
        /// </summary>
        private readonly CompareQDViewModel _compareQDViewModel = new CompareQDViewModel();

        /// <summary>
        /// The view attached to the view model, else the view model itself.
        /// </summary>
        private object _compareQDView
        {
            // Falls back to the view model when no view is attached, so this never yields null.
            get { return (object)_compareQDViewModel.View ?? _compareQDViewModel; }
        }

        /// <summary>
        /// One compare entry per bidder of the root, in order.
        /// </summary>
        private List<BidderCompareDataModel> GetInitCompareData(Model.DocumentRoot root)
        {
            // Keeps the root's bidder order and does no filtering.
            return root.Bidders.Select(b => new BidderCompareDataModel { Bidder = b }).ToList();
        }

        /// <summary>
        /// Marks the entries as 清单审查's and keeps the bidders still in the evaluation.
        /// </summary>
        private List<BidderCompareDataModel> SetEvaluationType(List<BidderCompareDataModel> bcdmList)
        {
            // Every entry is tagged, including the ones dropped by the filter below.
            foreach (var bcdm in bcdmList)
                bcdm.ResultTypeName = this.Name;
            // Keeps only bidders that are Available and have a Document, so later steps can read
            // Bidder.Document directly.
            return bcdmList.Where(b => b.Bidder != null && b.Bidder.Available && b.Bidder.Document != null).ToList();
        }

        /// <summary>
        /// Adds a row for each bid item the tender lacks (one row per path, the bidders that have it filled).
        /// </summary>
        private void AddMoreItem(List<QdItemCompareResult> qcrlist, List<BidderCompareDataModel> bcdmList)
        {
            // Bidders without a document are skipped both as sources of extra items and as peers
            // on a row.
            var bidders = bcdmList.Where(b => b.Bidder != null && b.Bidder.Document != null).ToList();
            foreach (var bcdm in bidders)
            {
                // An item counts as extra when no row has its path yet. Because qcrlist grows
                // inside this loop, a path first added for one bidder is not added again for the
                // next, so two bidders both holding path A give one row.
                foreach (var item in GetXmItems(bcdm.Bidder.Document).Where(i => qcrlist.All(r => r.Path != i.Path)))
                {
                    var row = new QdItemCompareResult { Identity = item.MC, Desc = item.XMTZ, Unit = item.DW, Path = item.Path };
                    foreach (var other in bidders)
                    {
                        // Every compared bidder gets an entry on the row; a bidder lacking the
                        // item keeps the entry as AddBidder made it.
                        var peer = row.AddBidder(other.Credential);
                        var same = GetXmItems(other.Bidder.Document).FirstOrDefault(i => i.Path == item.Path);
                        if (same == null) continue;
                        peer.Str = same.MC;
                        peer.Body = same.XMTZ;
                        peer.Code = same.BH;
                        peer.Quantity = same.SL;
                        peer.Price = same.DJ;
                        peer.Total = same.HJ;
                    }
                    qcrlist.Add(row);
                }
            }
        }

        /// <summary>
        /// Runs the comparison: the rows (GetQCRList), each bidder's priced items, the row kinds,
        /// the bidders' names per row, and the workbook.
        /// </summary>
        private void WorkingCompareAction(List<BidderCompareDataModel> bcdmList)
        {
            var tender = GetXmItems(_root.TBDocuments.FirstOrDefault());
            // Grouping keeps the first tender item of each repeated path, so ToDictionary does not
            // throw on duplicate paths.
            var tenderByPath = tender.GroupBy(i => i.Path).ToDictionary(g => g.Key, g => g.First());
            // With no tender document there are no rows; bidders are still priced against an empty
            // tender list.
            var rows = _root.TBDocuments.Count == 0 ? new List<QdItemCompareResult>() : GetQCRList(bcdmList);
            var compared = bcdmList.Where(b => b.Bidder != null && b.Bidder.Document != null).ToList();

            var bidderResults = new List<QdBidderResult>();
            foreach (var bcdm in compared)
            {
                var bids = GetXmItems(bcdm.Bidder.Document);
                var prices = BidderPrices.Build(tender, bids);
                // Prices are stored on the Bidder itself, so they stay visible wherever that
                // Bidder object is used.
                bcdm.Bidder.Prices = prices;

                var result = new QdBidderResult(bcdm.Bidder);
                foreach (var row in rows)
                {
                    var entry = row.BidderCompareResult.FirstOrDefault(b => b.Key == bcdm.Credential);
                    // A bidder with no entry on the row gets an empty description rather than
                    // null.
                    result.SetDesc(row.Path, entry == null ? "" : entry.Str);
                }
                bidderResults.Add(result);
                // A bidder is valid only with no void prices, no extra prices, and each price's
                // Original equal to its TotalPrice. An empty Prices list passes that last test.
                bcdm.IsValid = prices.VoidPrices.Count == 0 && prices.MorePrices.Count == 0 && prices.Prices.All(p => p.Original == p.TotalPrice);
            }

            var results = new QdComparerResults();
            foreach (var row in rows)
            {
                var entries = row.BidderCompareResult;
                Model.XmItem tenderItem;
                // A null path is looked up as "", which matches only a tender item whose path is
                // empty.
                tenderByPath.TryGetValue(row.Path ?? "", out tenderItem);
                // Flags a row where some bidder's item name differs from the row's Identity.
                // Entries with a null Str, meaning the bidder lacks the item, do not count.
                if (entries.Any(e => e.Str != null && e.Str != row.Identity))
                    row.Type = "同值不同名";
                // The cases are tried in order and the first match wins. A missing tender item or
                // any bidder lacking the item gives BianYi. Otherwise a quantity differing from
                // the tender's SL gives YiChang, and two or more entries sharing one price give
                // XXYiZhi; anything else stays YiZhi. For example, tender SL 10 with bidders at 10
                // and 12 gives YiChang even if their prices agree.
                var type = QdItemCompareResultType.YiZhi;
                if (tenderItem == null || entries.Any(e => e.Str == null))
                    type = QdItemCompareResultType.BianYi;
                else if (entries.Any(e => e.Quantity != tenderItem.SL))
                    type = QdItemCompareResultType.YiChang;
                else if (entries.Count > 1 && entries.All(e => e.Price == entries[0].Price))
                    type = QdItemCompareResultType.XXYiZhi;
                results.Detail.Add(new QdComparerDetail { Item = row, Type = type, Identity = row.Path });
            }

            _compareQDViewModel.Results = bcdmList;
            _compareQDViewModel.Bidders = new ObservableCollection<Model.Bidder>(compared.Select(b => b.Bidder));
            _compareQDViewModel.ZBDocuments = new ObservableCollection<Model.Document>(compared.Select(b => b.Bidder.Document));
            _compareQDViewModel.BidderResults = bidderResults;
            _compareQDViewModel.QdComparerResults = results;
            UpdateStateCommand();
            _compareQDViewModel.ImportWorkbook = BuildWorkbook(rows, compared);
            _compareQDViewModel.Ribbon.CheckData();
        }

        /// <summary>
        /// The sheet 所有标段共有项目: title; 序号, 项目名称, 单位 and per bidder 工程量, 综合单价, 合价; a
        /// row per item; the bidders' 合计 last.
        /// </summary>
        private IWorkbook BuildWorkbook(List<QdItemCompareResult> rows, List<BidderCompareDataModel> bidders)
        {
            IWorkbook workbook = new Workbook();
            var sheet = workbook.AddWorksheet("所有标段共有项目");
            sheet.Cells[0, 0].Value = this.Name;
            string[] heads = { "序号", "项目名称", "单位" };
            for (int c = 0; c < heads.Length; c++)
                sheet.Cells[1, c].Value = heads[c];
            for (int b = 0; b < bidders.Count; b++)
            {
                // Each bidder takes three columns starting at column 3: its name sits over column
                // 3+3b, with 工程量, 综合单价 and 合价 below in columns 3+3b to 5+3b. The second bidder
                // (b=1) therefore uses columns 6 to 8.
                sheet.Cells[1, 3 + b * 3].Value = bidders[b].Name;
                sheet.Cells[2, 3 + b * 3].Value = "工程量";
                sheet.Cells[2, 4 + b * 3].Value = "综合单价";
                sheet.Cells[2, 5 + b * 3].Value = "合价";
            }
            // Data starts on row 3, after the title, head and subhead rows. 序号 is r−2, so the
            // first item is numbered 1.
            int r = 3;
            foreach (var row in rows)
            {
                sheet.Cells[r, 0].Value = r - 2;
                // Shows GCVal when it is set, else the row's Identity.
                sheet.Cells[r, 1].Value = row.GCVal ?? row.Identity;
                sheet.Cells[r, 2].Value = row.Unit;
                for (int b = 0; b < bidders.Count; b++)
                {
                    var entry = row.BidderCompareResult.FirstOrDefault(e => e.Key == bidders[b].Credential);
                    // The cells of a bidder lacking the item stay blank.
                    if (entry == null || entry.Str == null) continue;
                    sheet.Cells[r, 3 + b * 3].Value = entry.Quantity;
                    sheet.Cells[r, 4 + b * 3].Value = entry.Price;
                    sheet.Cells[r, 5 + b * 3].Value = entry.Total;
                }
                r++;
            }
            // The total row follows the last item; with no rows it lands on row 3.
            sheet.Cells[r, 1].Value = "合计";
            for (int b = 0; b < bidders.Count; b++)
                sheet.Cells[r, 5 + b * 3].Value = rows.SelectMany(x => x.BidderCompareResult).Where(e => e.Key == bidders[b].Credential).Sum(e => e.Total);
            return workbook;
        }
    }
}
