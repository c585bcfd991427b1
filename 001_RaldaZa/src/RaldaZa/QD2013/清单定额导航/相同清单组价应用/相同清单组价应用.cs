/*
 * Registers the same-bill pricing pane: GetName gives its title, and GenerateControl puts a new
 * XtQdZjFrom in one page group at index 5.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.BaseNavigation;
using System.Windows.Forms;

namespace RaldaZa.QD2013.清单定额导航.相同清单组价应用
{
    public class 相同清单组价应用 : XmViewExpansion
    {
        public override string GetName()
        {
            return "相同清单组价应用";
        }
        public override  Control GenerateControl()
        {
            NavigationBar bar = new NavigationBar();

            bar.AddPageGroup(5, "相同清单组价应用", new XtQdZjFrom());

            return bar;
        }
    }
}
