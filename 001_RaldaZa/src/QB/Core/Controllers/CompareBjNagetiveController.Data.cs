using System.Collections.Generic;
using System.Linq;
using QB.Core.DataModels;
using QB.Core.ViewModels;
using QB.Model;

namespace QB.Core.Controllers
{
    /// <summary>
    /// 负偏差's data: the open project, the tender's rows (QbList) and each tender item's row with the
    /// bidders' totals.
    /// </summary>
    public partial class CompareBjNagetiveController
    {
        private object _viewModel;

        /// <summary>
        /// The open project (its root is the evaluated one).
        /// </summary>
        protected QB.Core.Services.ProjectService _rootService;

        protected ControllerDescriptor ControllerDescriptor = new ControllerDescriptor { ModuleName = "清标" };

        protected QB.Main.Modules.Domain.Project Project
        {
            get { return _rootService == null ? null : _rootService.Project; }
        }

        /// <summary>
        /// The tender's document.
        /// </summary>
        protected Document _document
        {
            get { return this.Root == null ? null : this.Root.TBDocuments.FirstOrDefault(); }
        }

        /// <summary>
        /// The tender's rows: one per bill item, its total as Price.
        /// </summary>
        protected List<QdBqDataModel> QbList
        {
            get
            {
                return GetXmItems(_document).Select(i => new QdBqDataModel { Name = i.MC, TableIndexInfo = KeyOf(i), DatumIndex = KeyOf(i), Price = i.HJ }).ToList();
            }
        }

        public override void Initialize(DocumentRoot root)
        {
            base.Initialize(root);
            if (_viewModel == null)
            {
                _viewModel = new CompareBjNagetiveViewModel();
            }
            ((CompareBjNagetiveViewModel)_viewModel).IsCompareSuccess = root != null && root.TBDocuments.Count > 0;
            _rootService = new QB.Core.Services.ProjectService { Project = new QB.Main.Modules.Domain.Project { DocumentRoot = root } };
        }

        /// <summary>
        /// Empties the evaluation's result.
        /// </summary>
        protected void Clear()
        {
            if (this.EvaluationResult != null)
            {
                this.EvaluationResult.Clear();
            }
        }

        /// <summary>
        /// A heading row per tender section (TopVisibility), then a row per item of it: each bidder's
        /// total of the item (Data, in the 合价 cell, numbered in order); a bidder lacking the item is
        /// named in the row's Filed.
        /// </summary>
        protected List<QdBqDataModel> GetQdBqDataModel(List<Bidder> bidders)
        {
            var rows = new List<QdBqDataModel>();
            string section = null;
            foreach (XmItem item in GetXmItems(_document))
            {
                if (item.CatalogPath != section)
                {
                    section = item.CatalogPath;
                    rows.Add(new QdBqDataModel { Name = section, TableIndexInfo = section, DatumIndex = section, TopVisibility = true });
                }
                var row = new QdBqDataModel { Name = item.MC, TableIndexInfo = KeyOf(item), DatumIndex = KeyOf(item) };
                for (int i = 0; i < bidders.Count; i++)
                {
                    XmItem bid = GetXmItems(bidders[i].Document).FirstOrDefault(b => KeyOf(b) == row.DatumIndex);
                    if (bid == null)
                    {
                        row.Filed.Add(bidders[i].Name);
                        continue;
                    }
                    row.Results.Add(new BidderResult(bidders[i], this.EvaluationResult)
                    {
                        Data = bid.HJ.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        Cell = new ResultCell { Location = "合价" },
                        OrderNumber = i + 1,
                        Owner = row,
                        IsValid = true,
                    });
                }
                rows.Add(row);
            }
            return rows;
        }
    }
}
