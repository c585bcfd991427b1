using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ObjectsComparer;
using QB.Core.DataModels;
using QB.Core.ViewModels;
using QB.Core.Views;
using QB.Model;

namespace QB.Core.Controllers
{
    /// <summary>
    /// The data half of 定额比较: the views, the results of the last comparison and the
    /// comparison of two bill lists.
    /// </summary>
    public partial class CompareRationController
    {
        public CompareRationController()
            : base("定额比较")
        {
        }

        /// <summary>
        /// The window the details dialog is shown over.
        /// </summary>
        public object OwnerWindow { get; set; }

        public object QdListView { get; set; }

        public object QdDetailsView { get; set; }

        public object CatalogsTreeView { get; set; }

        /// <summary>
        /// The copied section tree of the last comparison, with the template's bill codes.
        /// </summary>
        public List<CatalogDataModel> ResultDatasource { get; set; }

        /// <summary>
        /// The bid result rows of the last comparison.
        /// </summary>
        private List<QdItemCompareResult> _qdItemsCompareResults = new List<QdItemCompareResult>();

        /// <summary>
        /// The detail of the row shown in the details grid.
        /// </summary>
        protected DataModel DataModel { get; } = new DataModel();

        /// <summary>
        /// The change records (column billid: the changed bill's document) of the project.
        /// </summary>
        private DataTable _qdChanges;

        /// <summary>
        /// The bill items the user marked as tolerated; null when none is marked.
        /// </summary>
        private QdItemsByUser _qdItemsSetByUser;

        private QdItemsByUser _QdComCollByUser
        {
            get { return _qdItemsSetByUser; }
        }

        /// <summary>
        /// The root's bidders.
        /// </summary>
        protected List<Bidder> Bidders
        {
            get { return Root == null ? new List<Bidder>() : Root.Bidders.ToList(); }
        }

        /// <summary>
        /// Fills the view model from the root: its bid documents, its bidders and, when none is
        /// chosen, the first bid document.
        /// </summary>
        private void InitializeData()
        {
            if (Root == null)
                return;
            _compareRationViewModel.ZBDocuments = Root.ZBDocuments;
            _compareRationViewModel.Bidders = Root.Bidders;
            if (_compareRationViewModel.SelectedDocument == null)
                _compareRationViewModel.SelectedDocument = Root.ZBDocuments.FirstOrDefault();
            _compareRationViewModel.SelectedBidder = Root.Bidders.FirstOrDefault(b => b.Document == _compareRationViewModel.SelectedDocument);
            if (_qdChanges == null)
            {
                _qdChanges = new DataTable("QdChanges");
                _qdChanges.Columns.Add("billid", typeof(string));
            }
        }

        /// <summary>
        /// Runs the comparison of the selected bid document.
        /// </summary>
        private void OnCreating()
        {
            CompareCore();
        }

        /// <summary>
        /// Puts the results of each matched section pair under the section of the copied tree
        /// that has the pair's name.
        /// </summary>
        private void GetNodeCompareResult(List<Tuple<Catalog, Catalog>> matchedNodePairs, Catalog root)
        {
            foreach (var pair in matchedNodePairs)
            {
                Catalog target = root.AllSubCatalogs.Concat(new[] { root }).FirstOrDefault(c => c.MC == pair.Item1.MC);
                if (target == null)
                    continue;
                foreach (var result in _qdItemsCompareResults.Where(r => r.TargetCatalog == pair.Item1 || r.TargetCatalog == pair.Item2))
                    result.TargetCatalog = target;
            }
        }

        /// <summary>
        /// Compares two bill lists item by item (matched by section path and code): an item only
        /// in the first is deleted (MissedElementInSecondObject), one only in the second added
        /// (MissedElementInFirstObject), one in both with another name, unit, quantity or price a
        /// ValueMismatch.
        /// </summary>
        private List<XmItemsDifference> Compare(List<XmItem> first, List<XmItem> second)
        {
            var diffs = new List<XmItemsDifference>();
            ILookup<string, XmItem> a = first.ToLookup(KeyOf);
            ILookup<string, XmItem> b = second.ToLookup(KeyOf);
            foreach (string key in a.Select(g => g.Key).Concat(b.Select(g => g.Key)).Distinct())
            {
                XmItem[] inA = a[key].ToArray();
                XmItem[] inB = b[key].ToArray();
                DifferenceTypes? type = null;
                if (inB.Length == 0)
                    type = DifferenceTypes.MissedElementInSecondObject;
                else if (inA.Length == 0)
                    type = DifferenceTypes.MissedElementInFirstObject;
                else if (inA[0].MC != inB[0].MC || inA[0].DW != inB[0].DW || inA[0].SL != inB[0].SL || inA[0].DJ != inB[0].DJ)
                    type = DifferenceTypes.ValueMismatch;
                if (type != null)
                    diffs.Add(new XmItemsDifference { DifferenceType = type.Value, ValueInCollectionA = inA, ValueInCollectionB = inB });
            }
            return diffs;
        }
    }

    /// <summary>
    /// One difference of two bill lists: its kind and the items of each list under its key.
    /// </summary>
    public class XmItemsDifference
    {
        public DifferenceTypes DifferenceType { get; set; }

        public XmItem[] ValueInCollectionA { get; set; }

        public XmItem[] ValueInCollectionB { get; set; }
    }

    /// <summary>
    /// Bill items the user set as tolerated.
    /// </summary>
    public class QdItemsByUser : List<XmItem>
    {
        /// <summary>
        /// The index of the item with this code, quantity, price, unit and name; -1 when none.
        /// </summary>
        public int findQdItem(string bh, int sl, decimal dj, string dw, string mc)
        {
            return FindIndex(i => i.BH == bh && (int)i.SL == sl && i.DJ == dj && i.DW == dw && i.MC == mc);
        }
    }
}
