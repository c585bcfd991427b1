using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// The ration page's (定额核对) work on its comparison tree.
    /// </summary>
    public abstract class AdjustDEMethods : ControllerBase
    {
        protected AdjustDEMethods(IDocumentWorkspace workspace)
            : base(workspace)
        {
        }

        public override string AdjustTypeName()
        {
            return "定额核对";
        }

        public void BtnOk(DateTime dt, bool showAll, bool recordMemento)
        {
            BtnOK(showAll, recordMemento);
        }
    }

    /// <summary>
    /// The other-fee page's (其他费) work on its comparison tree.
    /// </summary>
    public abstract class AdjustQTFMethods : ControllerBase
    {
        public readonly List<Control> views = new List<Control>();

        protected AdjustQTFMethods(IDocumentWorkspace workspace)
            : base(workspace)
        {
        }

        public override string AdjustTypeName()
        {
            return "其他费";
        }

        private Model.Document _kzjDocument;
        private List<FyItemCompareResult> _results;

        /// <summary>
        /// Compares with another check file: the results are made again at the next look.
        /// </summary>
        public override void ResetKzjFile(Model.Document kzjdoc, bool kzjFileADWQF)
        {
            _kzjDocument = kzjdoc;
            _results = null;
        }

        /// <summary>
        /// The comparison of the other fees (其他费): each fee item of the project's fee tables other
        /// than the cost summary, with the check file's item of the same table and code (or name);
        /// quoteType ForeignQuote takes the check file's side as the one compared with.
        /// </summary>
        public List<FyItemCompareResult> DoQdResults(EnmQuoteType quoteType)
        {
            if (_results != null) return _results;
            _results = new List<FyItemCompareResult>();
            foreach (var table in Tables(workspace.Document))
            {
                var checkTable = Tables(_kzjDocument).FirstOrDefault(t => t.Name == table.Name);
                var check = checkTable == null ? new List<Model.FyItem>() : checkTable.FindItems(item => true).ToList();
                foreach (var item in table.FindItems(i => true))
                {
                    var pair = check.FirstOrDefault(x => x.BH == item.BH && !string.IsNullOrEmpty(x.BH)) ?? check.FirstOrDefault(x => x.MC == item.MC);
                    var result = new FyItemCompareResult(item, pair) { TargetGc = workspace.Document };
                    if (pair == null)
                        result.DiffType = _kzjDocument == null ? EnmDiffType.Equal : EnmDiffType.Added;
                    else
                    {
                        result.QuantityDiffType = pair.JSS == item.JSS ? EnmDiffType.Equal : EnmDiffType.NotEqual;
                        result.FyDjDiffType = System.Math.Abs(pair.FL - item.FL) < 1e-9 ? EnmDiffType.Equal : EnmDiffType.NotEqual;
                        result.FyItemDiffType = pair.MC == item.MC ? EnmDiffType.Equal : EnmDiffType.NotEqual;
                        result.FyItemClassDiffType = pair.FYLX == item.FYLX ? EnmDiffType.Equal : EnmDiffType.NotEqual;
                        result.DiffType = result.QuantityDiffType == EnmDiffType.Equal && result.FyDjDiffType == EnmDiffType.Equal ? EnmDiffType.Equal : EnmDiffType.NotEqual;
                    }
                    result.SetMessage(table.Name);
                    _results.Add(result);
                }
            }
            return _results;
        }

        private static IEnumerable<Model.FyTable> Tables(Model.Document document)
        {
            if (document == null || document.FyTables == null) return Enumerable.Empty<Model.FyTable>();
            Model.FyTable summary = document.Fylist;
            return document.FyTables.Cast<Model.FyTable>().Where(t => t != summary).ToList();
        }

        public void RefreshData(Control view, bool showAll)
        {
            _results = null;
            LoadData(view, showAll);
        }

        /// <summary>
        /// Fills the view's tree: a root (其他费), a node per fee table, and the table's items under
        /// it, each with its result; nothing chosen ("值" False).
        /// </summary>
        public void LoadData(Control view, bool showAll)
        {
            var tree = (view as IController) == null ? null : (view as IController).GetTreeList();
            if (tree == null) return;
            tree.BeginUnboundLoad();
            tree.ClearNodes();
            var root = tree.AppendNode(null, null);
            SetRow(root, "其他费", "", "", null);
            foreach (var group in DoQdResults(EnmQuoteType.ForeignQuote).GroupBy(r => r.Message))
            {
                var tableNode = tree.AppendNode(null, root);
                SetRow(tableNode, group.Key, "", "", null);
                foreach (var result in group)
                {
                    if (!showAll && result.DiffType == EnmDiffType.Equal && _kzjDocument != null) continue;
                    var leaf = tree.AppendNode(null, tableNode);
                    SetRow(leaf, result.Value1.MC, result.Value1.BH, result.Value2 == null ? "同比无此项" : result.Value2.BH, result);
                    leaf.SetValue("分类", "分部分项工程");
                    leaf.SetValue("是否为政策性文件", result.Value2 == null ? "" : "是");
                }
            }
            tree.EndUnboundLoad();
        }

        private static void SetRow(TreeListNode node, string name, string ownCode, string checkCode, FyItemCompareResult result)
        {
            node.SetValue("值", "False");
            node.SetValue("分类", "");
            node.SetValue("是否为政策性文件", "");
            node.SetValue("TBMC", name);
            node.SetValue("TBBH", ownCode);
            node.SetValue("ZBBM", checkCode);
            node.SetValue("TBFL", result == null ? "" : result.Value1.FL.ToString());
            node.SetValue("ZBFL", result == null || result.Value2 == null ? "" : result.Value2.FL.ToString());
            node.SetValue("TBJSS", result == null ? "" : result.Value1.JSS);
            node.SetValue("ZBJSS", result == null || result.Value2 == null ? "" : result.Value2.JSS);
            node.SetValue("Result", result);
            node.Tag = result;
        }

        /// <summary>
        /// Orders each fee table's items by their code.
        /// </summary>
        public void DefaultSortRule(Control view)
        {
            var tree = (view as IController) == null ? null : (view as IController).GetTreeList();
            if (tree == null || tree.Nodes.Count == 0) return;
            foreach (TreeListNode table in tree.Nodes[0].Nodes)
            {
                var ordered = table.Nodes.Cast<TreeListNode>().OrderBy(n => System.Convert.ToString(n.GetValue("TBBH")), System.StringComparer.Ordinal).ToList();
                for (int i = 0; i < ordered.Count; i++)
                    tree.SetNodeIndex(ordered[i], i);
            }
        }

        /// <summary>
        /// The check file the rows are compared with; null for none.
        /// </summary>
        public Model.Document KzjDocument { get { return _kzjDocument; } }
    }

    /// <summary>
    /// The lump-sum measure page's (总价措施费) work on its comparison tree.
    /// </summary>
    public abstract class AdjustZJCSFMethods : ControllerBase
    {
        protected readonly IWin32Window owner;

        protected AdjustZJCSFMethods(IWin32Window owner, IDocumentWorkspace workspace)
            : base(workspace)
        {
            this.owner = owner;
        }

        public override string AdjustTypeName()
        {
            return "总价措施费";
        }

        private Model.Document _kzjDocument;
        private List<ComparedItemMc> _rows;

        /// <summary>
        /// Compares with another check file: the rows are made again at the next look.
        /// </summary>
        public override void ResetKzjFile(Model.Document kzjdoc, bool kzjFileADWQF)
        {
            _kzjDocument = kzjdoc;
            _rows = null;
        }

        /// <summary>
        /// Makes the rows again from the project as it now stands.
        /// </summary>
        public void LoadData(bool showAll)
        {
            _rows = null;
            DoQdResults();
        }

        /// <summary>
        /// The comparison rows: each fee item of the project's cost summary table with the check
        /// file's of the same code (or name); then the check file's items the project lacks.
        /// </summary>
        public List<ComparedItemMc> DoQdResults()
        {
            if (_rows != null) return _rows;
            _rows = new List<ComparedItemMc>();
            var own = Items(workspace.Document);
            var check = Items(_kzjDocument);
            foreach (var item in own)
            {
                var pair = check.FirstOrDefault(x => x.BH == item.BH && !string.IsNullOrEmpty(x.BH)) ?? check.FirstOrDefault(x => x.MC == item.MC);
                string result = _kzjDocument == null ? "" : pair == null ? "多出"
                    : System.Math.Abs(pair.FL - item.FL) > 1e-9 ? "费率不同" : pair.JSS != item.JSS ? "计算基数不同" : "相同";
                _rows.Add(new ComparedItemMc { GCJ_FYXM = item, KZJMC_FYXM = pair, Result = result });
            }
            foreach (var item in check.Where(x => _rows.All(r => r.KZJMC_FYXM != x)))
            {
                item.YWZT = 2;
                _rows.Add(new ComparedItemMc { KZJMC_FYXM = item, Result = "缺少" });
            }
            return _rows;
        }

        private static List<Model.FyItem> Items(Model.Document document)
        {
            if (document == null || document.FyTables == null) return new List<Model.FyItem>();
            return document.Fylist.FindItems(item => true).ToList();
        }
    }
}

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Controllers
{
    /// <summary>
    /// The document window a fee adjustment page works for, as its controllers hand it on.
    /// </summary>
    public class DocumentWorkspacePresenter
    {
        public DocumentWorkspacePresenter(IDocumentWorkspace workspace)
        {
            Workspace = workspace;
        }

        public IDocumentWorkspace Workspace { get; private set; }
    }
}
