namespace RaldaZa.QD2013.清单定额导航.我的本地工程数据
{
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Looks up the main window's ribbon (menu) tabs.
    /// </summary>
    public static class RibbonBusinessHelper
    {
        /// <summary>
        /// The main window's top menu item whose name is the given one, or null when there is none.
        /// </summary>
        public static ToolStripItem GetTabPage(string name)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>())
            {
                MenuStrip menu = form.MainMenuStrip;
                if (menu != null && menu.Items.ContainsKey(name))
                {
                    return menu.Items[name];
                }
            }
            return null;
        }
    }
}
