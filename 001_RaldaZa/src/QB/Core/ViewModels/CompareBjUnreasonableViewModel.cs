using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Windows.Input;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Core.DataModels;
using QB.Model;
using QB.Core;
using QB.Core.Services;
using System.Data.SqlClient;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// Without a creation policy MEF may give every importer the same instance, so these lists and
    /// the selected bidder are shared.
    /// </summary>
    [Export]
    [ComVisible(false)]
    public class CompareBjUnreasonableViewModel : ViewModel<ICompareBjUnreasonableView>
    {
      
        /// <summary>
        /// 计算
        /// </summary>
        private void Calculate()
        {
           
        }

        /// <summary>
        /// 计算按钮
        /// </summary>
        public ICommand CalculateCommand { get; set; }

        /// <summary>
        /// 文档根节点
        /// </summary>
        public DocumentRoot Root { get; set; }

        public List<BjUnable> FxBjUnables { get; set; }

        public List<BjUnable> CsBjUnables { get; set; }

        public List<Bjpc> Bjpcs { get; set; }
 
        /// <summary>
        /// Held as raw text; this class does no parsing, so it may hold any string, including
        /// empty.
        /// </summary>
        public string LowRiskMarginText { get; set; }

        public List<BjUnable> AllUnables { get; set; }

        public Bidder SelectTbr { get; set; }

        public List<Bidder> TbrItems { get; set; }

        /// <summary>
        /// 异常不平衡's rows of the chosen bidder, and the bidders' deviation table (报价偏差).
        /// </summary>
        public List<BjUnable> ResultList { get; set; }

        public List<Bjpc> ResultList_BJPC;

        public bool IsCalculating { get; set; }

        /// <summary>
        /// The bidders to compare (Selected ones take part) and the bidder judged.
        /// </summary>
        public BidderDataModel[] Biders { get; set; }

        public BidderDataModel SelectedBidder { get; set; }

        /// <summary>
        /// The chosen bidder stays chosen while selected (its credential found among the bidders);
        /// else the first one selected is.
        /// </summary>
        public void BiddersSelectedChanged()
        {
            if (Biders == null) return;
            var chosen = SelectedBidder;
            SelectedBidder = System.Linq.Enumerable.FirstOrDefault(Biders, b => b.Selected && chosen != null && b.Credential == chosen.Credential)
                ?? System.Linq.Enumerable.FirstOrDefault(Biders, b => b.Selected);
        }

        /// <summary>
        /// The comparison's catalogs: per bidder its priced items.
        /// </summary>
        public BjCatalog[] Catalogs { get; set; }

        /// <summary>
        /// The judgement's settings: 风险预警比例 (%), 低风险边际值 (%), the low-price arithmetic, 经济补偿
        /// (有/无), 单项复杂 (是/否), 调价 (是/否), the deviation coefficients with the chosen one,
        /// 补偿偏差标准值 (%) and 不平衡率 (%).
        /// </summary>
        public int RiskWarningPropotion { get; set; }

        public decimal LowRiskMargin { get; set; }

        public LowPriceArithmeticType LowPriceArithmetic { get; set; }

        public string JJBC { get; set; }

        public string ECComplexity { get; set; }

        public string ECAdjPrice { get; set; }

        public List<BcpcCoefItem> BcpcCoefs { get; set; } = new List<BcpcCoefItem>();

        public string BcpcCoef { get; set; }

        public string BcpcStandVal { get; set; }

        public decimal UnbnalRate { get; set; }

        /// <summary>
        /// 释义文件表, 工程招标人 and 控制价 of the tender.
        /// </summary>
        public string ZbQdSF { get; set; }

        public string FGczbr { get; set; }

        public string FKzjByBH { get; set; }
    }

    /// <summary>
    /// 低价算法: the first or the second judgement of a low price.
    /// </summary>
    public enum LowPriceArithmeticType
    {
        One,
        Two
    }

    /// <summary>
    /// A named deviation coefficient (补偿偏差系数).
    /// </summary>
    public class BcpcCoefItem
    {
        public string Name { get; set; }

        public decimal Value { get; set; }

    }
}
