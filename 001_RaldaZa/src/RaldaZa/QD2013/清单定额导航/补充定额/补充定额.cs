/*
 * Registers the supplementary-ration pane: a navigation bar with one page group at index 2, titled
 * 正常定额库, holding a new GclCustomRationNavigationForm.
 */
using RaldaZa.QD2013.BaseNavigation;
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航.补充定额
{
    public class 补充定额 : XmViewExpansion
    {
        public override Control GenerateControl()
        {
            NavigationBar bar = new NavigationBar();
            bar.AddPageGroup(2, "正常定额库", new GclCustomRationNavigationForm());

            return bar;
        }


    }
}
