/*
 * Flags materials whose bid unit price strays too far from the tender's. Every ClItem under each
 * document's root catalog is gathered, the root's own included. The tender's materials with a
 * nonzero price are looked up by code in each bid. Their percentage deviation is then tested
 * against the Options limits. Bidders and bid documents pair by index.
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
    /// 主要材料评审: the tender's materials (the catalogs' ClItems, by code) whose unit price in a bid
    /// lies more than MMPL percent below or MMUL percent above the tender's (MajorMaterialOptions) are
    /// listed.
    /// </summary>
    [ComVisible(false)]
    public class MajorMaterialEvaluation : EvaluationControllerBase
    {
        private MajorMaterialOptions _options;

        public MajorMaterialEvaluation()
            : base("主要材料评审")
        {
        }

        /// <summary>
        /// The limits; MajorMaterialOptions.Default until set.
        /// </summary>
        public MajorMaterialOptions Options
        {
            // The default is stored on first read and returned after that.
            get { return _options ?? (_options = MajorMaterialOptions.Default); }
            set { _options = value; }
        }

        public override void Run()
        {
            this.RunOnly();
        }

        public override void RunOnly()
        {
            this.EvaluationResult.Clear();
            // Zero tender prices are dropped because the deviation divides by them.
            List<ClItem> materials = GetClItems(this.Root.TBDocuments.FirstOrDefault()).Where(c => c.DJ != 0).ToList();
            for (int i = 0; i < this.Root.Bidders.Count && i < this.Root.ZBDocuments.Count; i++)
            {
                BidderResult bidderResult = new BidderResult(this.Root.Bidders[i], this.EvaluationResult);
                // Bid materials without a code are left out; for a repeated code, the first one is
                // used.
                Dictionary<string, ClItem> bids = GetClItems(this.Root.ZBDocuments[i]).Where(c => c.BH != null).GroupBy(c => c.BH).ToDictionary(g => g.Key, g => g.First());
                foreach (ClItem material in materials)
                {
                    ClItem bid;
                    // A tender material without a code, or one the bid lacks, is skipped without
                    // being reported.
                    if (material.BH == null || !bids.TryGetValue(material.BH, out bid))
                    {
                        continue;
                    }
                    // Tender 20 and bid 23 give 3 / 20 × 100 = 15, above an MMUL of 10; bid 19
                    // gives −5, inside an MMPL of 10. Both bounds are exclusive.
                    decimal deviation = (bid.DJ - material.DJ) / material.DJ * 100m;
                    if (deviation < -this.Options.MMPL || deviation > this.Options.MMUL)
                    {
                        bidderResult.AddResult(new CompareResult(bidderResult)
                        {
                            Value1 = material,
                            Value2 = bid,
                            IsValid = false,
                            Message = string.Format("主要材料单价偏差超出范围：{0} {1}，招标{2}，投标{3}，偏差{4:0.##}%", material.BH, material.MC, material.DJ, bid.DJ, deviation)
                        });
                    }
                }
                this.JudgeResult(bidderResult);
                this.EvaluationResult.AddResult(bidderResult);
            }
        }

        private static List<ClItem> GetClItems(Document document)
        {
            List<ClItem> items = new List<ClItem>();
            if (document != null && document.RootCatalog != null)
            {
                Collect(document.RootCatalog, items);
            }
            return items;
        }

        /// <summary>
        /// Pre-order traversal: a catalog's own ClItems come before its children's, so the list
        /// follows the tree from the root down.
        /// </summary>
        private static void Collect(Catalog catalog, List<ClItem> items)
        {
            if (catalog.ClItems != null)
            {
                items.AddRange(catalog.ClItems);
            }
            // A null child list is treated as empty.
            foreach (Catalog child in catalog.Catalogs ?? new List<Catalog>())
            {
                Collect(child, items);
            }
        }
    }
}
