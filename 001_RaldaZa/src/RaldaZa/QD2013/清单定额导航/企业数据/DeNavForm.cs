using RaldaZa.QD2013.BaseNavigation;
using System.Drawing;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// A ration navigation view of the 企业数据 pane, filtered by a category.
    /// </summary>
    public class DeNavForm : BaseNavigationViewFrom
    {
        public string CategoryFilterStr { get; set; }

        public void SetFontSize(int size)
        {
            this.Font = new Font(this.Font.FontFamily, size);
        }
    }
}
