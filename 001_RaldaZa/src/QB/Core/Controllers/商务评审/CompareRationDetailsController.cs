/*
 * Drives a bill-comparison view by wiring a catalog tree, a bill list and a layout view model,
 * filtering the list to the selected catalog branch and building a standard catalog preview.
 * Initialize registers a toolbar command that runs CreateStandardQD. CreateStandardQD climbs from
 * the active row's catalog to its root, then CreateCatalog clones the catalogs on that path into a
 * new tree, and CreateXmitems copies top-level items into it. The PropertyChanged handlers keep
 * the layout header and focus in step with the active row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using QB.Model;
using QB.Fx.Applications.Services;
using QB.Core.DataModels;
using DevExpress.XtraGrid;
namespace QB.Core.Controllers.商务评审
{
    [Export]
    [System.Runtime.InteropServices.ComVisible(false)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CompareRationDetailsController
    {
        public object OwnerWindow { get; set; }
        public ObservableCollection<Document> ZBDocuments { get; set; }
        public ObservableCollection<Bidder> Bidders { get; set; }
        public List<QdItemCompareResult> Results { get; set; }

        public Dictionary<Catalog, Catalog> ZbCatalogDic { get; set; }

        /// <summary>
        /// Registers one command, 预览标准清单, under the Strings.名称_商务评审 group; it runs CreateStandardQD
        /// against the list's active row.
        /// </summary>
        public void Initialize()
        {
            //注册工具栏命令
           _toolService.AddCommands(Strings.名称_商务评审, new List<IViewCommand>()
             {
                 new ViewCommand()
                 {
                    ExportId = "CreateCatalog",
                    Text = "预览标准清单",
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri("/晨曦科技;component/Resources/Images/根据清单创建标准清单.png?v=1", UriKind.RelativeOrAbsolute)),
                    Command = new RelayCommand(CreateStandardQD),
             }
             });
        }
        void _catalogTreeViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The list is activated only when a catalog is selected, but focus moves to the list
            // in every case.
            if (_catalogTreeViewModel.CurrentCatalog != null)
            {
                if (QdListViewModel.Activate())
                {
                }
            }
            layoutViewModel.FocusViewModel = QdListViewModel;
        }
        void _qdListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The header follows the active row only when all of these hold: ActiveItems changed,
            // the grid isn't the current control, one of the cost, rate or materials panels shows,
            // and the active row is a QuantityDetailListItem. In that case the method returns and
            // focus stays where it is. Every other case, including other property names, moves
            // focus to the list.
            if (e.PropertyName == "ActiveItems")
            {
                if (layoutViewModel.CurrentControlName != typeof(GridControl).ToString())
                {
                    if (layoutViewModel.IsOneShow(typeof(CostAnalyzeControl), typeof(RateControl), typeof(XmMaterialsControl)) && _qdListViewModel.ActiveItem != null && _qdListViewModel.ActiveItem.Item is QuantityDetailListItem)
                    {
                        layoutViewModel.Header = _qdListViewModel.ActiveItem.ToString();
                        return;
                    }
                }
            }
            layoutViewModel.FocusViewModel = QdListViewModel;
        }
        void _layoutViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Under the same conditions as the list handler, the header is cleared when no quick
            // document is active. Unlike that handler, this one never changes focus.
            if (e.PropertyName == "ActiveDocumentC")
            {
                if (layoutViewModel.CurrentControlName != typeof(GridControl).ToString())
                {
                    if (layoutViewModel.IsOneShow(typeof(CostAnalyzeControl), typeof(RateControl), typeof(XmMaterialsControl)) && _qdListViewModel.ActiveItem != null && _qdListViewModel.ActiveItem.Item is QuantityDetailListItem)
                    {
                        if (layoutViewModel.QuickDocumentController.ActiveDocument == null)
                            layoutViewModel.Header = null;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool Filter(object o)
        {
            // With no selected catalog, or for a row without a catalog, the row passes. Otherwise
            // the row's catalog and its owners are walked upward: a row in C whose owner is B
            // passes when B is selected and fails when a sibling of B is. Rows that aren't
            // QuantityDetailListItem make the cast throw.
            if (this._catalogTreeViewModel.CurrentCatalog == null)
                return true;
            QuantityDetailListItem qdItem = (QuantityDetailListItem)o;
            Catalog catalog = qdItem.Catalog;
            if (catalog == null)
                return true;
            while (catalog != null)
            {
                if (catalog == this._catalogTreeViewModel.CurrentCatalog)
                    return true;
                catalog = catalog.Owner;
            }
            return false;
        }
        public void Focus()
        {
            this._catalogTreeViewModel.FocusTreeNodeView();
        }
        public void Focus(QdItemCompareResult obj)
        {
            // Grouping is cleared first. If Activate reports false, focus is forced onto the list,
            // and only then is the catalog filter installed.
            this.qdListViewModel.Items.GroupDescriptions.Clear();

            if (!this.QdListViewModel.Activate())
            {
                this.layoutViewModel.FocusViewModel = this.QdListViewModel;
            }

            this.QdListViewModel.Filter = this.Filter;
        }
        //创建目录
        public Catalog CreateCatalog(Catalog rootCa)
        {
            // lists collects every clone aa makes, in the order aa meets them from the active
            // row's catalog upward; action and bb both work on that order.
            List<Catalog> lists = new List<Catalog>();
            Func<Catalog, Catalog> aa = null;
            // aa climbs through owners. A catalog that is among rootCa's sub-catalogs is cloned
            // with 标准 prefixed to MC and emptied of children and items; the clone then takes the
            // Catalogs of whatever aa returns for the owner. A catalog outside that set is passed
            // over for its owner, and a catalog with no owner is returned as it is. For path R > A
            // > B starting at B, lists becomes [B', A'] when R isn't among its own sub-catalogs.
            aa = c =>
            {
                var a = rootCa.AllSubCatalogs.Any(x => x == c);
                if (a)
                {
                    var item1 = (Catalog)c.Clone();
                    item1.MC = "标准" + item1.MC;
                    item1.Catalogs.Clear();
                    item1.XmItems.Clear();
                    lists.Add(item1);
                    item1.Catalogs.AddRange(aa(c.Owner).Catalogs);
                    return item1;
                }
                return c.Owner != null ? aa(c.Owner) : c;
            };
            // bb adds each member to the Catalogs of any member that is its Owner, then returns
            // the first member with no Owner, or null when every member has one.
            Func<List<Catalog>, Catalog> bb = c =>
            {
                foreach (var item in c)
                {
                    foreach (var itm in c)
                    {
                        if (itm.Owner == item)
                        {
                            item.Catalogs.Add(itm);
                        }
                    }
                }
                return c.Where(a => a.Owner == null).FirstOrDefault();
            };
            // action writes Level paths made of list indexes. An item with a child lacking Level
            // gets one index per child and then its owner's index; IndexOf gives -1 for anything
            // not in lists. For example, children at indexes 0 and 3 and an owner at 1 give Level
            // "0/3/1". Then, counting i down from the list size, an item with a child whose Level
            // is exactly i's text gets its own index appended.
            Action<List<Catalog>> action = s =>
            {
                foreach (var item in s)
                {
                    if (item.Catalogs.Any(x => x.Level == null))
                    {
                        foreach (var itm in item.Catalogs)
                        {
                            item.Level = (item.Level != null ? item.Level + "/" : "") + lists.IndexOf(itm);
                        }
                        if (item.Owner != null)
                        {
                            item.Level = (item.Level != null ? item.Level + "/" : "") + lists.IndexOf(item.Owner);
                        }
                    }
                }
                for (int i = s.Count; i > 0; i--)
                {
                    foreach (var item in s)
                    {
                        if (item.Catalogs.Any(x => x.Level == i.ToString()))
                        {
                            item.Level = (item.Level != null ? item.Level + "/" : "") + s.IndexOf(item);
                        }
                    }
                }
            };
            // Order matters: aa must fill lists before action numbers it and bb links it.
            // ActiveItem must be set, or this line throws.
            aa(QdListViewModel.ActiveItem.Item.Catalog);
            action(lists);
            var rootcatalog = bb(lists);
            return rootcatalog;
        }
        //添加项
        private void CreateXmitems(Catalog pcatalog)
        {
            // Every sub-catalog needs an Owner, since the owner's sub-catalogs are checked. Items
            // with no ParentItem are cloned, stripped of children, ParentItem and Project, and
            // added to the owner's XmItems. The same clones go into the catalog's own XmItems only
            // after the loop has finished enumerating that list.
            foreach (var catalog in pcatalog.AllSubCatalogs)
            {
                if (catalog.Owner.AllSubCatalogs.Contains(catalog))
                {
                    List<XmItem> newItems = new List<XmItem>();
                    Action<List<XmItem>, Catalog> action = null;
                    action = (items, ca) =>
                    {
                        foreach (var item in items)
                        {
                            var a = ca.XmItems;
                            if (item.ParentItem == null)
                            {
                                var newmodel = (XmItem)item.Clone();

                                newmodel.XmItems.Clear();
                                newmodel.ParentItem = null;
                                newmodel.Project = null;
                                a.Add(newmodel);
                                newItems.Add(newmodel);

                            }
                        }
                    };
                    action(catalog.XmItems, catalog.Owner);
                    catalog.XmItems.AddRange(newItems);
                }
            }
        }
        /// <summary>
        /// When MEF composes this part, the import replaces this initial instance; without
        /// composition, the locally created one is used.
        /// </summary>
        [Import]
        private QB.Core.ViewModels.CatalogTreeViewModel _catalogTreeViewModel = new QB.Core.ViewModels.CatalogTreeViewModel();

        [Import]
        private QB.Core.ViewModels.QdListViewModel _qdListViewModel = new QB.Core.ViewModels.QdListViewModel();

        [Import]
        private QB.Core.ViewModels.CompareQdDetailsLayoutViewModel layoutViewModel = new QB.Core.ViewModels.CompareQdDetailsLayoutViewModel();

        private readonly ToolService _toolService = new ToolService();

        /// <summary>
        /// The bill list of the comparison.
        /// </summary>
        public QB.Core.ViewModels.QdListViewModel QdListViewModel
        {
            get { return _qdListViewModel; }
        }

        private QB.Core.ViewModels.QdListViewModel qdListViewModel
        {
            get { return _qdListViewModel; }
        }

        /// <summary>
        /// The toolbar's commands by tab.
        /// </summary>
        public ToolService ToolService
        {
            get { return _toolService; }
        }

        /// <summary>
        /// 预览标准清单: the standard catalog made from the active row's catalog path, with the items.
        /// </summary>
        public Catalog StandardCatalog { get; private set; }

        /// <summary>
        /// 预览标准清单: makes the standard catalog of the active row's catalog and its ancestors, then
        /// copies their items into it.
        /// </summary>
        public void CreateStandardQD()
        {
            Catalog root = QdListViewModel.ActiveItem.Item.Catalog;
            // Climbs to the top catalog, for example from B in R > A > B to R, which CreateCatalog
            // then takes as rootCa. A null result leaves StandardCatalog null and copies no items.
            while (root.Owner != null)
            {
                root = root.Owner;
            }
            Catalog standard = CreateCatalog(root);
            if (standard != null)
            {
                CreateXmitems(standard);
            }
            StandardCatalog = standard;
        }
    }
}
