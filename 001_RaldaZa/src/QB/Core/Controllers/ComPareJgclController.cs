/*
 * Drives the comparison window that sets bidders' bill items side by side. It filters the catalog
 * tree, keeps the selected catalog's comparison results and passes one of them to the list view
 * model for display. MEF fills the three imported view-model fields after construction. Initialize
 * then wires their change events, and Run installs the tree filter, which Shutdown removes. A
 * change of current catalog selects that catalog's first result, while a change of bidder A/B or
 * of a shown-column flag assigns the current result again. The Focus overloads let callers select
 * a catalog's results, a bidder or a given result directly.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using QB.Core.DataModels;
using QB.Core.ViewModels;
using QB.Model;

namespace QB.Core.Controllers
{
    /// <summary>
    /// 询标分析突出政策性调整比较控制器实现
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public partial class ComPareJgclController
    {
        private object _ownerWindow;
        private ObservableCollection<Document> _zbDocuments;
        private ObservableCollection<Bidder> _bidders;

        /// <summary>
        /// Does nothing, because MEF sets the imported fields only after construction; all setup
        /// that uses them waits for Initialize.
        /// </summary>
        public ComPareJgclController()
        { }

        /// <summary>
        /// 模块主窗口
        /// </summary>
        public object OwnerWindow
        {
            get { return _ownerWindow; }
            set { _ownerWindow = value; }
        }

        /// <summary>
        /// 招标文件列表
        /// </summary>
        public ObservableCollection<Document> ZBDocuments
        {
            get { return _zbDocuments; }
            set { _zbDocuments = value; }
        }

        /// <summary>
        /// 投标单位（或标段）列表
        /// </summary>
        public ObservableCollection<Bidder> Bidders
        {
            get { return _bidders; }
            set { _bidders = value; }
        }

        /// <summary>
        /// 对比结果
        /// </summary>
        public List<QdItemCompareResult> Results
        {
            get;
            set;
        }

        /// <summary>
        /// 控制器初始化
        /// </summary>
        public void Initialize()
        {
            // Each call adds one more handler to each view model, so Initialize should run once,
            // after composition has filled the imports.
            _catalogTreeViewModel.PropertyChanged += this._catalogTreeViewModel_PropertyChanged;
            _layoutViewModel.PropertyChanged += this._layoutViewModel_PropertyChanged;
            _qdListViewModel.PropertyChanged += this._qdListViewModel_PropertyChanged;
            _layoutViewModel.TreeViewModel = _catalogTreeViewModel;
        }

        /// <summary>
        /// 控制器启动
        /// </summary>
        public void Run()
        {
            // Installs Filter as the tree view's predicate. As it runs, Filter can attach cloned
            // children to catalogs, so filtering also changes the tree's content.
            _catalogTreeViewModel.View.Filter = new Predicate<object>(Filter);
        }

        /// <summary>
        /// 控制器关闭
        /// </summary>
        public void Shutdown()
        {
            _catalogTreeViewModel.View.Filter = null;
        }

        /// <summary>
        /// 查询过滤
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool Filter(object o)
        {
            // The project settings node always passes, whatever its children.
            if (o is QB.Main.Modules.Domain.ProjectSettings)
            {
                return true;
            }
            else if (o is Catalog)
            {
                Catalog catalog = o as Catalog;
                // A catalog passes when any child passes, checked recursively. FirstOrDefault
                // stops at the first child that passes, so later siblings are not visited here,
                // and their own cloning below does not run in this pass.
                if (catalog.Catalogs.FirstOrDefault(c => this.Filter(c)) != null)
                {
                    return true;
                }
                else if (catalog.Ident == "基础表" && catalog.MC != "其他非竞争费用")
                {
                    // For each top-level entry of JcCatalog whose name differs from this
                    // catalog's, a deep clone is kept when one of its children bears this
                    // catalog's name. Example: this catalog is "X" and JcCatalog holds "X" and
                    // "Y", where "Y" has a child "X". "X" is skipped and a clone of "Y" is kept.
                    // Cloning leaves JcCatalog's own tree untouched when the copies are attached
                    // here.
                    List<Catalog> catalogs = new List<Catalog>();
                    foreach (var item in _catalogTreeViewModel.JcCatalog.Catalogs)
                    {
                        if (IsMatch(catalog.MC, item.MC))
                        { }
                        else
                        {
                            Catalog clonedCatalog = item.DeepClone() as Catalog;
                            if (clonedCatalog.Catalogs.Any(c => IsMatch(catalog.MC, c.MC)))
                            {
                                catalogs.Add(clonedCatalog);
                            }
                        }
                    }
                    // Appends to this catalog's own children the clones whose name is not among
                    // them yet, so a later refresh adds no duplicates. The count below includes
                    // any children it already had.
                    catalog.Catalogs.AddRange(catalogs.Where(n => !catalog.Catalogs.Any(c => c.MC == n.MC)).ToList());
                    return catalog.Catalogs.Count > 0;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 项层视图改变事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _qdListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new bidder A or B only assigns the current result again; results are not
            // recomputed.
            if (e.PropertyName == "BidderA" || e.PropertyName == "BidderB")
            {
                this.QdValueRefresh();
            }
        }

        /// <summary>
        /// 项层视图改变事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _layoutViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these four display flags trigger the reassignment; other layout changes are
            // ignored.
            if (e.PropertyName == "IsDifShown" || e.PropertyName == "IsZBShown" || e.PropertyName == "IsAShown" || e.PropertyName == "IsBShown")
            {
                this.QdValueRefresh();
            }
        }

        /// <summary>
        /// 目录视图改变事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _catalogTreeViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentCatalog")
            {
                // A catalog without results, or no catalog at all, sets Results to null but leaves
                // the displayed result as it was. An empty result list shows null, through
                // FirstOrDefault.
                this.Results = _catalogTreeViewModel.CurrentCatalog != null ? _catalogTreeViewModel.CurrentCatalog.Results : null;
                if (this.Results != null)
                {
                    _qdListViewModel.CatalogResult = this.Results.FirstOrDefault();
                }
            }
        }
         
        /// <summary>
        /// 清单值刷新
        /// </summary>
        private void QdValueRefresh()
        {
            if (_qdListViewModel.CatalogResult != null)
            {
                // Assigns the same object back so that the CatalogResult setter runs again under
                // the new bidder or display settings. Nothing happens while no result is shown.
                _qdListViewModel.CatalogResult = _qdListViewModel.CatalogResult;
            }
        }

        /// <summary>
        /// 聚焦到表格
        /// </summary>
        public void Focus()
        {
            if (_catalogTreeViewModel.CurrentCatalog != null)
            {
                this.Results = _catalogTreeViewModel.CurrentCatalog.Results;
                if (this.Results != null)
                {
                    _qdListViewModel.CatalogResult = this.Results.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// 聚焦到制表格
        /// </summary>
        public void Focus(Bidder bidder)
        {
            if (bidder != null)
            {
                // The first bidder given fills slot A. Once A is set, every later bidder, even one
                // with A's Id, goes to slot B and replaces the bidder there. A null bidder is
                // ignored.
                if (_qdListViewModel.BidderA == null)
                {
                    _qdListViewModel.BidderA = bidder;
                    return;
                }
                if (_qdListViewModel.BidderA.Id != bidder.Id)
                {
                    _qdListViewModel.BidderB = bidder;
                }
                else
                {
                    _qdListViewModel.BidderB = bidder;
                }
            }
        }

        /// <summary>
        /// 聚焦到对比详情
        /// </summary>
        public void Focus(QdItemCompareResult obj)
        {
            if (_catalogTreeViewModel.CurrentCatalog != null)
            {
                // A result that belongs to the current catalog is shown as is. Any other result
                // makes the view fall back to the catalog's first result.
                if (_catalogTreeViewModel.CurrentCatalog.Results != null && _catalogTreeViewModel.CurrentCatalog.Results.Contains(obj))
                {
                    _qdListViewModel.CatalogResult = obj;
                }
                else
                {
                    Results = _catalogTreeViewModel.CurrentCatalog.Results;
                    if (Results != null)
                    {
                        _qdListViewModel.CatalogResult = Results.FirstOrDefault();
                    }
                }
            }
            else
            {
                // With no current catalog, the top-level catalog whose name matches the result's
                // DirName is checked in the tree before the result is shown. When none matches,
                // nothing changes.
                Catalog catalog = _catalogTreeViewModel.JcCatalog.Catalogs.FirstOrDefault(c => this.IsMatch(obj.DirName, c.MC));
                if (catalog != null)
                {
                    this._layoutViewModel.Context.GetTreeView().CheckCurrentNode(catalog);
                    _qdListViewModel.CatalogResult = obj;
                }
            }
        }
    
        /// <summary>
        /// 目录树, 布局 and 价格列表 view models of the comparison window.
        /// </summary>
        [Import]
        private CatalogTreeViewModel _catalogTreeViewModel;

        [Import]
        private JgclListViewModel _layoutViewModel;

        [Import]
        private JgclListViewModels _qdListViewModel;

        /// <summary>
        /// 名称匹配: two catalog names match when both are given and equal but for surrounding blanks.
        /// </summary>
        private bool IsMatch(string name, string other)
        {
            // Both names are trimmed before comparing, so "A " matches " A". Two names made only
            // of blanks also match, because only null or empty is rejected before trimming.
            return !string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(other) && name.Trim() == other.Trim();
        }
    }
}
