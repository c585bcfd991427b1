using System;
using System.ComponentModel.Composition;
using System.ComponentModel;

using QB.Core.Business;
using QB.Core.DataModels;
using QB.Fx.Applications;
using QB.Core.Views;
using QB.Model;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 价格列表 视图模型
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class JgclListViewModels: ViewModel<IJgclDetail>
    {
        /// <summary>
        /// 绑定集合
        /// </summary>
        /// <remarks>添加新项时使用SourceCollection.Add()。</remarks>
        public ICollectionView Items { get; set; }

        public QdItemCompareResult SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                OnPropertyChanged("SelectedItem");
                // Mirrors the selection into the application-wide
                // QBApplication.Instance.SelectedItem after notifying bindings, so other parts
                // read the same item; setting null clears it there too.
                QBApplication.Instance.SelectedItem = value;
            }
        }

        public bool DisplayAll
        {
            get { return _DisplayAll; }
            set
            {
                _DisplayAll = value;
                OnPropertyChanged("DisplayAll");
                // Replaces the filter on each set: true shows all, false hides items whose IsValid
                // equals false. Items must be set first, and every item must be a
                // QdItemCompareResult.
                Items.Filter = new Predicate<object>(item =>
                {
                    QdItemCompareResult dm = (QdItemCompareResult)item;
                    if (value)
                        return true;
                    else
                    {
                        if (dm.IsValid == false)
                        {
                            return false;
                        }
                        else
                            return true;
                    }
                });
            }
        }


        /// <summary>
        /// 对比表格左侧列表左击命令执行方法
        /// </summary>
        /// <param name="obj"></param>
        public void Focus(QdItemCompareResult obj)
        {
        }

        private QdItemCompareResult _SelectedItem;
        private bool _DisplayAll;
    
        private QdItemCompareResult _catalogResult;
        private Bidder _bidderA;
        private Bidder _bidderB;

        /// <summary>
        /// 目录对比结果: the comparison shown in the list.
        /// </summary>
        public QdItemCompareResult CatalogResult
        {
            get { return _catalogResult; }
            set { _catalogResult = value; OnPropertyChanged("CatalogResult"); }
        }

        /// <summary>
        /// 投标人A / 投标人B: the two bidders compared side by side.
        /// </summary>
        public Bidder BidderA
        {
            get { return _bidderA; }
            set { _bidderA = value; OnPropertyChanged("BidderA"); }
        }

        public Bidder BidderB
        {
            get { return _bidderB; }
            set { _bidderB = value; OnPropertyChanged("BidderB"); }
        }
    }
}
