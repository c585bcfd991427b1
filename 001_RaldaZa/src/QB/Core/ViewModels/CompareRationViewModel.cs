/*
 * Backs a view that compares bidder data rows. Results holds every row, SelectItem holds the
 * chosen row and FBFX holds a string. Each setter raises a change notice under the property's own
 * name so that bound controls refresh. DisplayAll rebuilds the filter on ItemsView, and that
 * filter decides whether rows flagged invalid are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Input;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Core.Business;
using QB.Core.DataModels;
using System.ComponentModel;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 组价对比
    /// </summary>
    [Export]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CompareRationViewModel : ViewModel<ICompareRationView>
    {
        /// <summary>
        /// 查看清单命令
        /// </summary>
        public ICommand OpenDetailsCommand { get; set; }
        /// <summary>
        /// 显示详情命令
        /// </summary>
        public ICommand ShowDetailsCommand { get; set; }

        private IEnumerable<BidderCompareDataModel> _Results;

        /// <summary>
        /// 所有对比数据
        /// </summary>
        public IEnumerable<BidderCompareDataModel> Results
        {
            get { return _Results; }
            set
            {
                _Results = value;
                // The notice is raised even when the same reference is assigned again.
                OnPropertyChanged("Results");
            }
        }

        public string FBFX
        {
            get { return m_FBFX; }
            set
            {
                m_FBFX = value;
                OnPropertyChanged("FBFX");
            }
        }

        private string m_FBFX;

        /// <summary>
        /// 选中的对比数据
        /// </summary>
        public BidderCompareDataModel SelectItem
        {
            get { return _SelectItem; }
            set
            {
                _SelectItem = value;
                OnPropertyChanged("SelectItem");
            }
        }

        /// <summary>
        /// 显示详情
        /// </summary>
        /// <param name="result">对比数据</param>
        public void ShowDetails(QdItemCompareResult result)
        {

        }

        /// <summary>
        /// 显示详情
        /// </summary>
        public void ShowDetails()
        {
             
  
        }

        /// <summary>
        /// Must be set before DisplayAll is assigned, because the DisplayAll setter writes to its
        /// Filter.
        /// </summary>
        public ICollectionView ItemsView { get; set; }

        public  bool DisplayAll
        { 
            get { return _DisplayAll; }
            set
            {
                _DisplayAll = value;
                OnPropertyChanged("DisplayAll");
                // Each set replaces the filter with a new predicate that captures this
                // assignment's value, and assigning Filter makes the view apply it again to its
                // items. Example: after DisplayAll = false, a row with IsValid false is hidden and
                // a row with IsValid true stays; after DisplayAll = true, both rows show.
                ItemsView.Filter = new Predicate<object>(item=>
                {
                    // The cast assumes every item in the view is a BidderCompareDataModel.
                    BidderCompareDataModel dm= (BidderCompareDataModel)item;
                    if (value)
                        return true;
                    else
                    {
                        if(dm.IsValid==false)
                        {
                            return false;
                        }
                        else
                        return true;
                    }
                    
                });
            } 
        }
        private bool _DisplayAll;

        private BidderCompareDataModel _SelectItem;
    }
}
