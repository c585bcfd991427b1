/*
 * Registers the catalog pane: a navigation bar with one page group at index 4 titled 目录导航.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航.目录导航
{
    public class 目录导航 : XmViewExpansion
    {
        public override Control GenerateControl()
        {
            NavigationBar bar = new NavigationBar();
            bar.AddPageGroup(4, "目录导航", new GclCatalogNavigationForm());
            return bar;
        }
    }
}
