
namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工程造价的窗体的续加接口
    /// </summary>
    public class BaseGclExpansionView : BaseExpansionView
    {
        /// <summary>
        /// 放在页签上的标题（界面的显示名）
        /// </summary>
        public virtual string BigCaption
        {
            get { return this.GetText(); }
        }

        /// <summary>
        /// 窗格字体大小（SetFontSize 设定的字号；0 为未设）
        /// </summary>
        public int FontSize { get; set; }
    }
}
