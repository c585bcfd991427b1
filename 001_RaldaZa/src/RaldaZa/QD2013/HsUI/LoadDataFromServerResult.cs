using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// The lines a ration code gives in the ration library (RationNavigationManager.TryLoadWenJianToList) and the
    /// page they are kept under once a dialog takes them.
    /// </summary>
    public class LoadDataFromServerResult
    {
        public List<HLItem> DataContent { get; set; }

        public PageInfo Page { get; private set; }

        /// <summary>
        /// The lines are kept under the page (ClientApi).
        /// </summary>
        public void SetPageInfo(PageInfo page)
        {
            this.Page = page;
            ClientApi.RefreshTreeList(this.DataContent, page);
        }
    }
}
