using DevExpress.Utils;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 清单对比明细窗口视图模型
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CompareQdDetailsLayoutViewModel : ViewModel<ICompareQdDetailsLayoutView>
    {
        /// <summary>
        /// 子目标段
        /// </summary>
        public ObservableCollection<Document> ZBDocuments { get; set; }

        /// <summary>
        /// 投标人
        /// </summary>
        public ObservableCollection<Bidder> Bidders { get; set; }

        /// <summary>
        /// 选定的子目标段
        /// </summary>
        public Document SelectedDocument { get; set; }

        /// <summary>
        /// 选定的投标人
        /// </summary>
        public Bidder SelectedBidder { get; set; }

        /// <summary>
        /// 目录树
        /// </summary>
        public object CatalogsTreeView { get; set; }

        /// <summary>
        /// 清单明细
        /// </summary>
        public object QdDetailsView { get; set; }

        /// <summary>
        /// 清单列表
        /// </summary>
        public object QdListView { get; set; }

        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <param name="owner">所有者</param>
        public void ShowDialog(object owner)
        {
            // Owner must be set before the dialog opens so the window service can parent the
            // dialog window to it.
            this.Owner = owner;
            var page = this.GetRequiredService<WindowService>();
            page.ShowDialog(this);
        }
        /// <summary>
        /// The view that has the focus, the name of the current control's type, the header of the
        /// shown panel and the panels shown.
        /// </summary>
        public object FocusViewModel { get; set; }

        public string CurrentControlName { get; set; }

        public string Header { get; set; }

        public System.Collections.Generic.List<Type> ShownPanels { get; } = new System.Collections.Generic.List<Type>();

        /// <summary>
        /// One of the panels of the types is shown.
        /// </summary>
        public bool IsOneShow(params Type[] panelTypes)
        {
            return panelTypes.Any(t => ShownPanels.Contains(t));
        }

        /// <summary>
        /// The quick documents opened beside the list.
        /// </summary>
        public QuickDocumentController QuickDocumentController { get; } = new QuickDocumentController();
    }
}
namespace QB.Core.ViewModels
{
    using DevExpress.Spreadsheet;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Windows.Interop;
    using QB.Core.Views;
    using QB.Fx.Applications;
    using Newtonsoft.Json;
    using QB.Core.Services;
    using QB.Fx;
    using QB.Model;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Data;
    using System.Linq;
    using System.Windows.Input;
    using DataModels;
    using System.Windows;

    /// <summary>
    /// 对比清单
    /// </summary>
    [System.Serializable]
    [Export]
    public class CompareQDViewModel : ViewModel<ICompareQDView>
    {
        /// <summary>
        /// 实例化对象
        /// </summary>
        public CompareQDViewModel()
        {
            this.Ribbon.Owner = this;
            // A command parameter that is not a Bidder arrives as null, and the layout window then
            // opens with no bidder selected.
            this.OpenDetailsCommand = new DelegateCommand((o) =>
            {
                ShowDetails(o as Bidder);


            });
            this.ShowDetailsCommand = new DelegateCommand(() =>
            {
                ShowDetails(this.SelectItem);
            });

        }
        /// <summary>
        /// 打开对比明细窗口
        /// </summary>
        public ICommand OpenDetailsCommand { get; set; }




        /// <summary>
        /// 显示详细比较结果
        /// </summary>
        public ICommand ShowDetailsCommand { get; set; }
        /// <summary>
        /// 比较选项对象
        /// </summary>
        public QdOptions Options { get { return QdOptions.DefaultCompareOption; } }


        private IEnumerable<BidderCompareDataModel> results;

        /// <summary>
        /// 比较结果
        /// </summary>
        public IEnumerable<BidderCompareDataModel> Results
        {
            get
            {
                return this.results;
            }
            set
            {
                this.results = value;

            }
        }

        /// <summary>
        /// 当前选定的项
        /// </summary>
        public BidderCompareDataModel SelectItem { get; set; }


        private ICollectionView itemsView;

        /// <summary>
        /// 比较明细
        /// </summary>
        public ICollectionView ItemsView
        {
            get
            {
                return this.itemsView;
            }
            set
            {
                this.itemsView = value;

            }
        }

        /// <summary>
        /// 忽略目录
        /// </summary>
        public bool IgnoreCatalog { get; set; }

        /// <summary>
        /// 忽略转移符
        /// </summary>
        public bool IgnoreEscape { get; set; }

        /// <summary>
        /// 忽略顺序
        /// </summary>
        public bool IgnoreOrder { get; set; }

        /// <summary>
        /// 忽略大小写
        /// </summary>
        public bool IgnoreCase { get; set; }

        /// <summary>
        /// 忽略换行符
        /// </summary>
        public bool IgnoreNewLine { get; set; }












        /// <summary>
        /// 显示全部结果
        /// </summary>
        public bool DisplayAll { get; set; }


        /// <summary>
        /// 是否文字计取格式
        /// </summary>
        public bool IsWzjqd { get; set; }

        /// <summary>
        /// 分部分项
        /// </summary>
        public String FBFX { get; set; }

        /// <summary>
        /// 查看详细
        /// </summary>
        /// <param name="result"></param>
        public void ShowDetails(QdItemCompareResult result)
        {
            // Requires SelectedBidder and SelectedBidder2 to be set already on the resolved query
            // view model, because both are read before its dialog opens.
            var p = this.GetRequiredService<CompareQdDetailsQueryViewModel>();
            // Looks up the item by ItemKey across the bidder's whole bill tree. FirstOrDefault
            // leaves LeftItem null when no item has that key.
            p.LeftItem = p.SelectedBidder.Document.RootCatalog.FindAll<XmItem>().Where(o => o.ItemKey == result.Value1.ItemKey).FirstOrDefault();
            // Same lookup for the second bidder, using the right side of the comparison. RightItem
            // is null when no key matches.
            p.RightItem = p.SelectedBidder2.Document.RootCatalog.FindAll<XmItem>().Where(o => o.ItemKey == result.Value2.ItemKey).FirstOrDefault();
            p.ShowDialog(this.Owner);
        }

        /// <summary>
        /// 查看详细
        /// </summary>
        /// <param name="bidder"></param>
        public void ShowDetails(Bidder bidder)
        {
            // The layout view model is exported as NonShared, so when it comes from the container,
            // each call gets a fresh layout.
            var p = this.GetRequiredService<CompareQdDetailsLayoutViewModel>();
            p.Bidders = this.Bidders;
            p.SelectedBidder = bidder;

            //创建 CompareQdDetailsViewModel 对象
            var obj = p.GetViewModel<CompareQdDetailsViewModel>();
            // The child views are created here and handed to the layout, which hosts them in one
            // dialog.
            p.QdDetailsView = obj.View;
            //创建 CompareQdListViewModel 对象
            var qdlist = p.GetViewModel<CompareQdListViewModel>();
            p.QdListView = qdlist.View;
            p.ZBDocuments = this.ZBDocuments;
            // Both the layout and the list start on the same first document, so the two stay in
            // step. An empty ZBDocuments leaves both null.
            p.SelectedDocument = this.ZBDocuments.FirstOrDefault();
            qdlist.ZBDocuments = this.ZBDocuments;
            qdlist.SelectedDocument = this.ZBDocuments.FirstOrDefault();

            p.ShowDialog(this.Owner);
        }

        /// <summary>
        /// 查看选定项的详细
        /// </summary>
        public void ShowDetails()
        {
            //显示详细
            var item = this.SelectItem;
            // The detail lookup reads CompareResult, so nothing opens when there is no selection
            // or the row has no comparison result.
            if (item != null && item.CompareResult != null)
            {
                ShowDetails(item);
            }
        }

        /// <summary>
        /// 投标人 and 招标文件 of the comparison, handed to the details window.
        /// </summary>
        public ObservableCollection<Bidder> Bidders { get; set; }

        public ObservableCollection<Document> ZBDocuments { get; set; }

        /// <summary>
        /// 查看选定投标人的详细: the details of the bidder row's first item comparison.
        /// </summary>
        public void ShowDetails(BidderCompareDataModel item)
        {
            ShowDetails(item.CompareResult);
        }

        /// <summary>
        /// 清单审查's bidders (with their item name per row), its rows, the comparison as a workbook
        /// and its ribbon.
        /// </summary>
        public List<QdBidderResult> BidderResults { get; set; }

        public QdComparerResults QdComparerResults { get; set; }

        public IWorkbook ImportWorkbook { get; set; }

        public CompareQDRibbon Ribbon { get; } = new CompareQDRibbon();

        private string selectedGroup = "所有标段共有项目";

        /// <summary>
        /// 分组: 所有标段共有项目, 遍溢, or a bidder's code (that bidder's items).
        /// </summary>
        public string SelectedGroup
        {
            get { return this.selectedGroup; }
            set { SetProperty(ref this.selectedGroup, value); }
        }
    }

    /// <summary>
    /// The 清单审查 ribbon: its buttons are enabled once the comparison has results.
    /// </summary>
    [System.Serializable]
    public class CompareQDRibbon : BindableBase
    {
        private bool hasData;

        public CompareQDViewModel Owner { get; set; }

        public bool HasData
        {
            get { return this.hasData; }
            set { SetProperty(ref this.hasData, value); }
        }

        /// <summary>
        /// Checks whether the comparison has rows and bidders to show.
        /// </summary>
        public void CheckData()
        {
            HasData = Owner != null && Owner.BidderResults != null && Owner.BidderResults.Count > 0
                && Owner.QdComparerResults != null && Owner.QdComparerResults.Detail.Count > 0;
        }
    }
}
