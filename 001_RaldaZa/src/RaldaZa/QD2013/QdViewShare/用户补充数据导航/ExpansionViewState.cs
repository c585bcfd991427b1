/*
 * Tracks whether one added view is shown. Cancelling it only clears IsShow.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 窗体上一个续加视图：是否显示，关闭时取消
    /// </summary>
    public class ExpansionViewState
    {
        public bool IsShow { get; set; }

        public void CancelExpansionView()
        {
            IsShow = false;
        }
    }
}
