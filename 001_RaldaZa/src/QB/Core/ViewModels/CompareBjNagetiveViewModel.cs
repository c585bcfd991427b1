using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// 报价清单比较无效标视图模型
    /// </summary>
    [Export]
    public class CompareBjNagetiveViewModel : ViewModel<ICompareBjNegativeView>
    {

        /// <summary>
        /// Invalid-bid rows from the quotation comparison. The three lists below hold the same row
        /// type, split by the groups their prefixes name.
        /// </summary>
        public List<BJBidderCompareDataModel> BjNagitives { get; set; }
        public List<BJBidderCompareDataModel> AQWMBjNagitives { get; set; }
        public List<BJBidderCompareDataModel> ClBjNagitives { get; set; }
        public List<BJBidderCompareDataModel> DEBjNagitives { get; set; }


        /// <summary>
        /// 当前选定的项
        /// </summary>
        public BJBidderCompareDataModel SelectItem { get; set; }

        /// <summary>
        /// 标价比较's rows: each tender item with the bidders' values and its control price.
        /// </summary>
        public List<QdBqDataModel> QdBjlist { get; set; }

        /// <summary>
        /// Whether the comparison has what it needs (a tender), so its rows can be made.
        /// </summary>
        public bool IsCompareSuccess { get; set; }

        /// <summary>
        /// Drops the rows and lists.
        /// </summary>
        public void BatchRemove()
        {
            QdBjlist = null;
            BjNagitives = null;
            AQWMBjNagitives = null;
            ClBjNagitives = null;
            DEBjNagitives = null;
            SelectItem = null;
        }

    }
}
