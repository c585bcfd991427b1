using System.Linq;
using DevExpress.XtraTab;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Page selection of the tab controls that hold a workspace's views.
    /// </summary>
    public static class TabPageBase
    {
        /// <summary>
        /// Selects the page with the given name; a name no page has changes nothing.
        /// </summary>
        public static void SelectPageByName(XtraTabControl tabControl, string pageName)
        {
            XtraTabPage page = tabControl.TabPages.Cast<XtraTabPage>().FirstOrDefault(p => p.Name == pageName);
            if (page != null)
            {
                tabControl.SelectedTabPage = page;
            }
        }
    }
}
