namespace QB.Core.ViewModels
{
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using QB.Core.Views;
    using QB.Fx.Applications;
    using QB.Model;

    /// <summary>
    /// 清单对比明细查询视图模型: the two bidders' items of one compared bill item, side by side.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComVisible(false)]
    public class CompareQdDetailsQueryViewModel : ViewModel<ICompareQdDetailsLayoutView>
    {
        /// <summary>
        /// 投标人 and 投标人2: the bidders whose items are shown.
        /// </summary>
        public Bidder SelectedBidder { get; set; }

        public Bidder SelectedBidder2 { get; set; }

        /// <summary>
        /// The first bidder's item and the second's (null when the bid has no item of that key).
        /// </summary>
        public XmItem LeftItem { get; set; }

        public XmItem RightItem { get; set; }

        /// <summary>
        /// 显示对话框
        /// </summary>
        public void ShowDialog(object owner)
        {
            this.Owner = owner;
            var page = this.GetRequiredService<WindowService>();
            page.ShowDialog(this);
        }
    }
}
