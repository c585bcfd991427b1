using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    /// <summary>
    /// 带链接的提示：在控件的某点显示提示，提示给出要打开的网页地址
    /// </summary>
    public class HtmlToolTipController
    {
        private readonly ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// 提示的标签(如 <see cref="ToolTipTitleControllerArg"/>)
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 提示中的图片
        /// </summary>
        public Image HtmlImage { get; set; }

        /// <summary>
        /// 提示的链接
        /// </summary>
        public HtmlToolTipTags HtmlTags { get; } = new HtmlToolTipTags();

        /// <summary>
        /// 在控件的 location 处显示标题为 title 的提示，正文为链接地址
        /// </summary>
        public void ShowHint(Control control, Point location, string title)
        {
            _toolTip.ToolTipTitle = title;
            _toolTip.Show(HtmlTags.NavigationUrlString ?? "", control, location);
        }
    }

    /// <summary>
    /// 提示的链接
    /// </summary>
    public class HtmlToolTipTags
    {
        /// <summary>
        /// 链接打开的网页地址
        /// </summary>
        public string NavigationUrlString { get; set; }
    }
}
