using QB.Core.Controllers;
using QB.Core.DataModels;
using QB.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace QB.Core
{
    /// <summary>
    /// The program's documents: the active one and the compare window (主要项目/主要材料 比较) opened on it.
    /// </summary>
    public static class Shell
    {
        public static CompareDocuments Documents { get; } = new CompareDocuments();
    }

    public class CompareDocuments
    {
        /// <summary>
        /// The document whose models were read last (DocumentRoot.Application.GetAllModels).
        /// </summary>
        public CompareDocument ActiveDocument { get; set; }

        public CompareModel ActiveCompareModel { get; private set; }

        public CompareModelViewModel CompareModelVM { get; private set; }

        /// <summary>
        /// Opens the compare window on the active document.
        /// </summary>
        public void ShowCompareModelWindow()
        {
            CompareModelVM = new CompareModelViewModel();
            ActiveCompareModel = new CompareModel(ActiveDocument, CompareModelVM);
        }

        public void CloseCompareModelTreev()
        {
            ActiveCompareModel = null;
            CompareModelVM = null;
        }
    }

    /// <summary>
    /// A document of the compare window: its root's project (the bidders, numbered from 1 in order).
    /// </summary>
    public class CompareDocument
    {
        public CompareDocument(DocumentRoot root)
        {
            DocumentRoot = root;
            Root = new CompareRoot { Project = new CompareProject() };
            int number = 1;
            foreach (Bidder bidder in root.Bidders)
                Root.Project.Bidders.Add(new CompareBidder { Bidder = bidder, Name = bidder.Name, Number = number++ });
        }

        public DocumentRoot DocumentRoot { get; private set; }

        public CompareRoot Root { get; private set; }
    }

    public class CompareRoot
    {
        public CompareProject Project { get; set; }
    }

    /// <summary>
    /// The compared bidders and the number of the bidder a report shows (1 unless chosen).
    /// </summary>
    public class CompareProject
    {
        public List<CompareBidder> Bidders { get; } = new List<CompareBidder>();

        public int BidderNumber { get; set; } = 1;
    }

    public class CompareBidder
    {
        public Bidder Bidder { get; set; }
        public string Name { get; set; }
        public int Number { get; set; }
        public bool IsDelete { get; set; }
    }

    /// <summary>
    /// A controller whose compare rows the window fills.
    /// </summary>
    public interface ICompareTreeOwner
    {
        CompareTreeViewModel TreeViewModel { get; }
    }

    /// <summary>
    /// The compare window's state: the controller it compares for; PostResult whether every bidder
    /// passed the controller's evaluation (Reappraisal runs it again); EscapeValue clears the
    /// bidders' values of the rows.
    /// </summary>
    public class CompareModel
    {
        private EvaluationControllerBase _compareController;

        public CompareModel(CompareDocument doc, CompareModelViewModel viewModel)
        {
            Doc = doc;
            ViewModel = viewModel;
        }

        public CompareDocument Doc { get; private set; }

        public CompareModelViewModel ViewModel { get; private set; }

        public EvaluationControllerBase CompareController
        {
            get { return _compareController; }
            set
            {
                _compareController = value;
                ViewModel.Doc = Doc;
                var owner = value as ICompareTreeOwner;
                ViewModel.TreeViewModel = owner != null ? owner.TreeViewModel : new CompareTreeViewModel();
                Reappraisal();
            }
        }

        public bool PostResult { get; private set; }

        public void Reappraisal()
        {
            if (_compareController == null || _compareController.EvaluationResult == null)
            {
                PostResult = false;
                return;
            }
            _compareController.RunOnly();
            PostResult = _compareController.EvaluationResult.Results.All(r => r.IsValid);
        }

        public void EscapeValue()
        {
            foreach (var row in ViewModel.TreeViewModel.GetDataList())
                foreach (var property in typeof(GridcellModel).GetProperties().Where(p => p.Name.StartsWith("bidder") && p.Name.EndsWith("Value")))
                    property.SetValue(row, null, null);
        }
    }

    /// <summary>
    /// The compare window's rows: Post* names the bidders compared, Load*Compare puts a row per
    /// tender item with each bidder's unit price against the tender's.
    /// </summary>
    public class CompareModelViewModel
    {
        public const int MaxBidders = 10;

        public CompareDocument Doc { get; set; }

        public CompareTreeViewModel TreeViewModel { get; set; } = new CompareTreeViewModel();

        public List<CompareBidder> BidderInfos { get; set; }

        public void PostItem()
        {
            BidderInfos = Doc == null ? new List<CompareBidder>() : Doc.Root.Project.Bidders.Where(b => !b.IsDelete).Take(MaxBidders).ToList();
        }

        public void PostMaterail()
        {
            PostItem();
        }

        public void LoadItemCompare(IEnumerable<Mmitems> items)
        {
            var rows = new List<GridcellModel>();
            foreach (var item in items)
            {
                for (int j = 0; j < BidderInfos.Count; j++)
                {
                    var bid = Items(BidderInfos[j].Bidder.Document).FirstOrDefault(i => i.Path == item.Path);
                    Fill(item, j + 1, item.KZJ, bid == null ? (decimal?)null : bid.DJ);
                }
                rows.Add(new GridcellModel { IsSetting = true, DataSetting = item, Name = item.MC });
            }
            TreeViewModel.Load(rows);
        }

        public void LoadMaterailCompare(IEnumerable<MMaterails> materials)
        {
            var rows = new List<GridcellModel>();
            foreach (var material in materials)
            {
                for (int j = 0; j < BidderInfos.Count; j++)
                {
                    var bid = Materials(BidderInfos[j].Bidder.Document).FirstOrDefault(c => c.BH == material.BH);
                    Fill(material, j + 1, material.KZJ, bid == null ? (decimal?)null : bid.DJ);
                }
                rows.Add(new GridcellModel { IsSetting = true, DataSetting = material, Name = material.MC });
            }
            TreeViewModel.Load(rows);
        }

        /// <summary>
        /// Bidder n's values of a row: the deviation in whole percent, the basis text and its price.
        /// </summary>
        private static void Fill(MajorCompareRow row, int n, decimal tenderPrice, decimal? bidPrice)
        {
            int deviation = bidPrice == null || tenderPrice == 0 ? 0 : (int)Math.Round((bidPrice.Value - tenderPrice) / tenderPrice * 100m, MidpointRounding.AwayFromZero);
            row.GetType().GetProperty("rowValue" + n).SetValue(row, deviation, null);
            row.GetType().GetProperty("bidder" + n + "BasisText").SetValue(row, bidPrice == null ? null : string.Format("招标{0}，投标{1}", tenderPrice, bidPrice), null);
            row.GetType().GetProperty("bidder" + n + "RowValue").SetValue(row, bidPrice, null);
        }

        internal static List<XmItem> Items(Document document)
        {
            if (document == null || document.RootCatalog == null) return new List<XmItem>();
            return new[] { document.RootCatalog }.Concat(document.RootCatalog.AllSubCatalogs).SelectMany(c => c.XmItems ?? new List<XmItem>()).ToList();
        }

        internal static List<ClItem> Materials(Document document)
        {
            if (document == null || document.RootCatalog == null) return new List<ClItem>();
            return new[] { document.RootCatalog }.Concat(document.RootCatalog.AllSubCatalogs).SelectMany(c => c.ClItems ?? new List<ClItem>()).ToList();
        }
    }

    /// <summary>
    /// The compare tree: its rows, the state column's text, the escape command and the tree of
    /// rows (every row a top-level node).
    /// </summary>
    public class CompareTreeViewModel
    {
        private List<GridcellModel> _rows = new List<GridcellModel>();

        public string State { get; private set; }

        public ICommand Escapecommand { get; set; }

        public CompareTree Tree { get; } = new CompareTree();

        public void Load(List<GridcellModel> rows)
        {
            _rows = rows;
            Tree.Rows = rows;
        }

        public void UpdateState(string state)
        {
            State = state;
        }

        public List<GridcellModel> GetDataList()
        {
            return _rows;
        }
    }

    public class CompareTree
    {
        internal List<GridcellModel> Rows { get; set; } = new List<GridcellModel>();

        public CompareTreeNode GetDataRecordByNode(GridcellModel row)
        {
            return Rows.Contains(row) ? new CompareTreeNode { Level = 1 } : null;
        }

        public CompareTreeNode GetNodeByDataRecord(object record)
        {
            return Rows.Any(r => r.DataSetting == record) ? new CompareTreeNode { Level = 1 } : null;
        }
    }

    public class CompareTreeNode
    {
        public int Level { get; set; }

        public bool HasChildren { get; set; }
    }

    /// <summary>
    /// The models of an open root: its tender's main items (ZYXM with a price) and materials (with
    /// a price); reading them makes the root the active document.
    /// </summary>
    public class QbApplication
    {
        private readonly DocumentRoot _root;

        public QbApplication(DocumentRoot root)
        {
            _root = root;
        }

        public object GetAllModels()
        {
            Shell.Documents.ActiveDocument = new CompareDocument(_root);
            var tender = _root.TBDocuments.FirstOrDefault();
            long id = 1;
            var items = CompareModelViewModel.Items(tender).Where(i => i.ZYXM && i.DJ != 0)
                .Select(i => new Mmitems { Id = id++, Setting = true, BH = i.BH, Code = i.BH, MC = i.MC, DW = i.DW, Unit = i.DW, Path = i.Path, Gcl = i.SL, Number = i.SL, KZJ = i.DJ }).ToList();
            var materials = CompareModelViewModel.Materials(tender).Where(c => c.DJ != 0)
                .Select(c => new MMaterails { Id = id++, Setting = true, BH = c.BH, Code = c.BH, MC = c.MC, DW = c.DW, Unit = c.DW, KZJ = c.DJ }).ToList();
            return new DataModels.DataModels(items, materials);
        }
    }
}

namespace QB.Core.DataModels
{
    /// <summary>
    /// The models of a root: 主要项目 and 主要材料.
    /// </summary>
    public class DataModels
    {
        public DataModels(List<Mmitems> majorItems, List<MMaterails> mainMaterials)
        {
            MajorItemsModel = new CompareItemsModel<Mmitems>(majorItems);
            MainMMaterailsModel = new CompareItemsModel<MMaterails>(mainMaterials);
        }

        public CompareItemsModel<Mmitems> MajorItemsModel { get; private set; }

        public CompareItemsModel<MMaterails> MainMMaterailsModel { get; private set; }
    }

    /// <summary>
    /// A model's rows; Editable is off while a comparison runs.
    /// </summary>
    public class CompareItemsModel<T>
    {
        private readonly List<T> _items;

        public CompareItemsModel(List<T> items)
        {
            _items = items;
        }

        public bool Editable { get; private set; } = true;

        public List<T> GetAll()
        {
            return _items;
        }

        public void SetEditable(bool editable)
        {
            Editable = editable;
        }
    }
}

namespace QB.Resources.Properties
{
    /// <summary>
    /// The compare window's state texts.
    /// </summary>
    public static class Resources
    {
        public static string ResponseMarkResultPass { get { return "评审通过"; } }

        public static string ResponseMarkResuFail { get { return "评审不通过"; } }
    }
}
