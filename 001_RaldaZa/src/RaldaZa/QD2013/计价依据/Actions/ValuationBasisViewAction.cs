using System.Linq;
using RaldaZa.QD2013.ValuationBasis;

namespace RaldaZa.QD2013.计价依据.Actions
{
    /// <summary>
    /// 计价依据窗体中的操作
    /// Commands without a body of their own are carried out by the ValuationBasisForm that offers
    /// them (see DocumentViewExpansionAction.PerformAction).
    /// </summary>
    public abstract class ValuationBasisViewAction : DocumentViewExpansionAction<ValuationBasisForm>
    {
        /// <summary>
        /// The information-price queries the price dialog (ShowToolDlg) shows: all prices and those of
        /// prefabricated components.
        /// </summary>
        protected const string xhczxxj = "信息价";
        protected const string xhczxxjYzgj = "预制构件信息价";

        /// <summary>
        /// The lines whose prices the command changed, with the prices they had.
        /// </summary>
        private readonly System.Collections.Generic.List<System.Tuple<RaldaZa.QD2013.Model.HLItem, double>> _changed =
            new System.Collections.Generic.List<System.Tuple<RaldaZa.QD2013.Model.HLItem, double>>();

        /// <summary>
        /// The page the command runs on: its view, else the active project's active page when it is
        /// the valuation-basis page.
        /// </summary>
        protected ValuationBasisForm ParentWorkspace
        {
            get
            {
                if (this.View == null && Global.AppWorkspace != null && Global.AppWorkspace.GetActiveDocumentWorkspace() != null)
                    this.View = Global.AppWorkspace.GetActiveDocumentWorkspace().ActiveExpansionView as ValuationBasisForm;
                return this.View;
            }
        }

        /// <summary>
        /// The price row (编号, sampprice) becomes the price (DJ) of each of the project's lines of that
        /// code; append and target are not read here. The lines' old prices are kept for undo.
        /// </summary>
        protected void UpdateJjzclWith信息价(System.Data.DataRow dr, bool append, object target)
        {
            IDocumentWorkspace workspace = ParentWorkspace == null ? null : ParentWorkspace.Workspace;
            if (workspace == null || workspace.Document == null)
                return;
            string bh = dr["编号"] as string;
            double price;
            if (string.IsNullOrEmpty(bh) || !double.TryParse(System.Convert.ToString(dr["sampprice"], System.Globalization.CultureInfo.InvariantCulture),
                    System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out price))
                return;
            foreach (RaldaZa.QD2013.Model.HLItem line in workspace.Document.GetHlItems(true, true).Where(p => p.BH == bh))
            {
                _changed.Add(System.Tuple.Create(line, line.DJ));
                line.DJ = price;
            }
        }

        /// <summary>
        /// Shows the page again after the prices changed and gives the step that puts the old prices
        /// back (none when no price changed).
        /// </summary>
        protected IHistoryMemento 计价依据得到刷新memento()
        {
            if (ParentWorkspace != null)
                ParentWorkspace.RefreshView(true);
            if (_changed.Count == 0)
                return null;
            var changed = _changed.ToList();
            _changed.Clear();
            return new Memento(ParentWorkspace.Workspace, () =>
            {
                foreach (var line in changed)
                    line.Item1.DJ = line.Item2;
            });
        }

        /// <summary>
        /// The valuation-basis commands' shared values: a cancelled command records no step.
        /// </summary>
        protected static class Common
        {
            public static class Global
            {
                public static IHistoryMemento DefaultMemento
                {
                    get { return null; }
                }

                /// <summary>
                /// Whether the price rows chosen add to the lines' prices (several rows chosen at once).
                /// </summary>
                public static bool CanMultiSelect { get; set; }
            }

            public static class Error
            {
                /// <summary>
                /// Stops the command (throws) when the condition does not hold.
                /// </summary>
                public static void AssertTrue(bool condition)
                {
                    if (!condition)
                        throw new System.Collections.Generic.KeyNotFoundException("请选择要操作的项目才进行要进行的工作！");
                }

                /// <summary>
                /// Stops the command (throws) when the value is null.
                /// </summary>
                public static void AssertNotNull(object value)
                {
                    if (value == null)
                        throw new System.ArgumentNullException();
                }
            }

            public static class Utils
            {
                /// <summary>
                /// The parts given (history steps or model records; nulls left out) as one step of that name.
                /// </summary>
                public static IHistoryMemento GenComposite(string name, params object[] parts)
                {
                    return new RaldaZa.QD2013.Model.CompositeMemento(name, parts);
                }
            }
        }

        /// <summary>
        /// The page's catalog tree.
        /// </summary>
        protected RaldaZa.UIControl.cxTreeList Tree
        {
            get { return ParentWorkspace.tvCatalogsInfo; }
        }

        /// <summary>
        /// The project's sub-item works (分项工程) the prices are changed in.
        /// </summary>
        protected FxgcList fxgcs
        {
            get
            {
                var list = new FxgcList();
                IDocumentWorkspace workspace = ParentWorkspace == null ? null : ParentWorkspace.Workspace;
                if (workspace != null && workspace.Document != null)
                    workspace.Document.ForEachCatalogs<RaldaZa.QD2013.Model.Fxgc>(p => list.Add(p), true);
                return list;
            }
        }

        /// <summary>
        /// Sub-item works, in the project's order (SortedFxgcs).
        /// </summary>
        protected class FxgcList : System.Collections.Generic.List<RaldaZa.QD2013.Model.Fxgc>
        {
            public FxgcList SortedFxgcs
            {
                get { return this; }
            }
        }

        /// <summary>
        /// The kind of information price asked for (材料).
        /// </summary>
        protected string kind
        {
            get { return "cl"; }
        }

        /// <summary>
        /// The kind of a budget (定额预算) price row.
        /// </summary>
        protected const string kind_equal_2 = "2";

        /// <summary>
        /// The period a budget price row is given.
        /// </summary>
        protected static class 设置
        {
            public const string 预算value = "设置.预算";
        }

        /// <summary>
        /// The project kind whose items are priced at 定额价.
        /// </summary>
        protected const string 装修工程 = "装修工程";

        /// <summary>
        /// The name of the project (the active catalog's project).
        /// </summary>
        protected string Parent工程名称
        {
            get
            {
                IDocumentWorkspace workspace = ParentWorkspace == null ? null : ParentWorkspace.Workspace;
                return workspace == null || workspace.Document == null ? string.Empty : workspace.Document.Name;
            }
        }

        /// <summary>
        /// The analysis project: the active catalog.
        /// </summary>
        protected RaldaZa.QD2013.Model.GcCatalog 当前分析工程
        {
            get { return ParentWorkspace == null || ParentWorkspace.Workspace == null ? null : ParentWorkspace.Workspace.ActiveCatalog; }
        }

        /// <summary>
        /// The active catalog's items, as the 装材汇总 page shows them (a row per item).
        /// </summary>
        protected RaldaZa.QD2013.Model.ZpsClItem[] 当前子目s
        {
            get { return RaldaZa.QD2013.装材汇总.ZpsClHelper.GetAllPropertyInfo<RaldaZa.QD2013.Model.ZpsClItem>("2013", 当前分析工程, null).ToArray(); }
        }

        /// <summary>
        /// Whether the item (or one of its rations) holds a line of that code.
        /// </summary>
        protected bool IsIncludeIxm(string bh, RaldaZa.QD2013.Model.XmItem gcl)
        {
            return gcl != null && (gcl.HLItems.Any(p => p.BH == bh) || gcl.XmItems.Any(p => IsIncludeIxm(bh, p)));
        }

        /// <summary>
        /// The prices of the project's lines as they are now, as a record that puts them back.
        /// </summary>
        protected RaldaZa.QD2013.Model.IMemento SaveCurTz()
        {
            IDocumentWorkspace workspace = ParentWorkspace == null ? null : ParentWorkspace.Workspace;
            if (workspace == null || workspace.Document == null)
                return null;
            var prices = workspace.Document.GetHlItems(true, true).Select(p => System.Tuple.Create(p, p.DJ)).ToList();
            return new Memento(workspace, () =>
            {
                foreach (var line in prices)
                    line.Item1.DJ = line.Item2;
            });
        }

        /// <summary>
        /// As the three-argument form; isYs and the other arguments name how the price was asked for
        /// and the monitor of the step, which the price itself does not depend on.
        /// </summary>
        protected void UpdateJjzclWith信息价(System.Data.DataRow dr, bool append, object target, bool isYs, object zcks,
            RaldaZa.QD2013.Model.GenAndSetMementoMonitor mt)
        {
            UpdateJjzclWith信息价(dr, append, target);
        }

        /// <summary>
        /// No labour price chosen: the labour lines' information-price marks are taken off.
        /// </summary>
        protected void ClearJjzclWith信息价()
        {
            IDocumentWorkspace workspace = ParentWorkspace == null ? null : ParentWorkspace.Workspace;
            if (workspace == null || workspace.Document == null)
                return;
            foreach (RaldaZa.QD2013.Model.HLItem line in workspace.Document.GetHlItems(true, true).Where(p => p.LB == "人"))
                line.IsMarketPrice = null;
        }

        /// <summary>
        /// Whether the project keeps the community edition's pricing (it does not).
        /// </summary>
        protected bool isF3Community
        {
            get { return false; }
        }

        /// <summary>
        /// The items' codes as the valuation basis reads them.
        /// </summary>
        protected ZlsOfItems 当前zls
        {
            get { return _zls; }
        }

        private readonly ZlsOfItems _zls = new ZlsOfItems();

        protected class ZlsOfItems
        {
            /// <summary>
            /// The item's identifier text: its 序号.
            /// </summary>
            public string GetXID(RaldaZa.QD2013.Model.XmItem xm)
            {
                return xm.Xh ?? string.Empty;
            }

            /// <summary>
            /// The sub-item works' summed materials worked out again.
            /// </summary>
            public void 刷新临时综材(FxgcList fxgcs)
            {
                fxgcs.ForEach(p => p.UpdateJe());
            }
        }

        /// <summary>
        /// The page's materials shown again.
        /// </summary>
        protected void RefreshZcsBk()
        {
            if (ParentWorkspace != null)
                ParentWorkspace.RefreshView(true);
        }

        /// <summary>
        /// An item priced with this period's market prices is priced at 定额价.
        /// </summary>
        protected void SetPriceType_(RaldaZa.QD2013.Model.XmItem xm)
        {
            if (xm != null)
                xm.PriceType = RaldaZa.QD2013.Model.PriceType.Dm;
        }

        /// <summary>
        /// The step of the whole command so far.
        /// </summary>
        protected IHistoryMemento _Memento;

        /// <summary>
        /// As 计价依据得到刷新memento(), also giving the price step as a model record (mm) under that name.
        /// </summary>
        protected IHistoryMemento 计价依据得到刷新memento(out RaldaZa.QD2013.Model.IMemento mm, string name)
        {
            IHistoryMemento memento = 计价依据得到刷新memento();
            mm = memento as RaldaZa.QD2013.Model.IMemento;
            return memento;
        }

        /// <summary>
        /// The steps of the commands by name (the history the text index finds them in).
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, RaldaZa.QD2013.Model.IMemento> _history =
            new System.Collections.Generic.Dictionary<string, RaldaZa.QD2013.Model.IMemento>();

        /// <summary>
        /// Keeps the step under the command's name.
        /// </summary>
        protected void 查找历史缓存创建文本索引(RaldaZa.QD2013.Model.IMemento mm, string name)
        {
            _history[name] = mm;
        }
    }
}
