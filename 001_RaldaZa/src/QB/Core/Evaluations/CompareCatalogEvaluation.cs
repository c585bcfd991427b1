/*
 * Runs the catalog comparison for every bidder. The first TBDocuments entry is taken as the
 * tender, and each ZBDocuments entry, by index, as that bidder's bid. Both documents are flattened
 * into catalogs keyed by path. The tender's keys are looked up in the bid, then the bid's leftover
 * keys are reported. Each finding goes into a BidderResult, which is judged and then stored.
 */
namespace QB.Core.Evaluations
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;
    using QB.Core.Controllers;
    using QB.Core.DataModels;
    using QB.Model;

    /// <summary>
    /// 组价评标: compares the catalogs (unit projects and their sections) of each bid with the tender's.
    /// A catalog the bid lacks is Deleted, one only the bid has is Inserted, and one whose bill holds
    /// another number of items is Modified (CatalogCompareResultTypes); Value1 is the tender's catalog,
    /// Value2 the bid's.
    /// </summary>
    [ComVisible(false)]
    public class CompareCatalogEvaluation : EvaluationControllerBase
    {
        public CompareCatalogEvaluation()
            : base("组价评标")
        {
        }

        public override void Run()
        {
            this.RunOnly();
        }

        public override void RunOnly()
        {
            // Cleared first so that a repeated run replaces the earlier results instead of adding
            // to them.
            this.EvaluationResult.Clear();
            // With no tender document the dictionary is empty, and every bid catalog is reported
            // as Inserted.
            Dictionary<string, Catalog> tender = GetCatalogs(this.Root.TBDocuments.FirstOrDefault());
            // Bidders and bid documents pair by index. The loop stops at the shorter list, so
            // surplus entries get no result.
            for (int i = 0; i < this.Root.Bidders.Count && i < this.Root.ZBDocuments.Count; i++)
            {
                BidderResult bidderResult = new BidderResult(this.Root.Bidders[i], this.EvaluationResult);
                Dictionary<string, Catalog> bid = GetCatalogs(this.Root.ZBDocuments[i]);
                foreach (KeyValuePair<string, Catalog> pair in tender)
                {
                    Catalog other;
                    if (!bid.TryGetValue(pair.Key, out other))
                    {
                        Add(bidderResult, pair.Value, null, CatalogCompareResultTypes.Deleted, "投标文件缺少：" + pair.Key);
                    }
                    else if (Count(pair.Value) != Count(other))
                    {
                        // Only item counts are compared, not the items themselves. Tender 5 and
                        // bid 4 give a message ending 招标5项，投标4项, while equal counts with different
                        // items give nothing.
                        Add(bidderResult, pair.Value, other, CatalogCompareResultTypes.Modified, string.Format("清单项目数不一致：{0}，招标{1}项，投标{2}项", pair.Key, Count(pair.Value), Count(other)));
                    }
                }
                foreach (KeyValuePair<string, Catalog> pair in bid.Where(p => !tender.ContainsKey(p.Key)))
                {
                    Add(bidderResult, null, pair.Value, CatalogCompareResultTypes.Inserted, "投标文件多出：" + pair.Key);
                }
                // Judged after every finding is added and before the result is stored.
                this.JudgeResult(bidderResult);
                this.EvaluationResult.AddResult(bidderResult);
            }
        }

        private static void Add(BidderResult bidderResult, Catalog tenderCatalog, Catalog bidCatalog, CatalogCompareResultTypes type, string message)
        {
            bidderResult.AddResult(new CompareResult(bidderResult) { Value1 = tenderCatalog, Value2 = bidCatalog, IsValid = false, Message = message, ResultTypeName = type.ToString() });
        }

        private static int Count(Catalog catalog)
        {
            // A null bill counts as 0, so it equals an empty one.
            return catalog.XmItems == null ? 0 : catalog.XmItems.Count;
        }

        /// <summary>
        /// The catalogs under the document's root by their path.
        /// </summary>
        private static Dictionary<string, Catalog> GetCatalogs(Document document)
        {
            Dictionary<string, Catalog> catalogs = new Dictionary<string, Catalog>();
            if (document != null && document.RootCatalog != null)
            {
                Collect(document.RootCatalog, catalogs);
            }
            return catalogs;
        }

        private static void Collect(Catalog catalog, Dictionary<string, Catalog> catalogs)
        {
            foreach (Catalog child in catalog.Catalogs ?? new List<Catalog>())
            {
                // Keyed by Path, so a later catalog with the same path replaces an earlier one.
                // The root itself is left out; only its descendants are keyed.
                catalogs[child.Path] = child;
                Collect(child, catalogs);
            }
        }
    }
}
