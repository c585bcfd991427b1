using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.AdjustUserControl
{
    /// <summary>
    /// A document view seen as the bill view the ration page locates its rows in.
    /// </summary>
    class QdViewLocator
    {
        private readonly IDocumentWorkspace _workspace;

        public QdViewLocator(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary>
        /// Shows the project's first item (bill item or ration, at any depth) with the code given;
        /// nothing when the project holds none.
        /// </summary>
        public void LocateQuota(string bh)
        {
            Document document = _workspace == null ? null : _workspace.Document;
            if (document == null) return;
            XmItem item = document.Xms.FirstOrDefault(x => x.BH == bh);
            if (item != null)
                _workspace.LocateAction(item);
        }
    }

    static class QdViewLocatorExtensions
    {
        /// <summary>
        /// The view as a bill view of its workspace; null for no view.
        /// </summary>
        public static QdViewLocator AsQdView(this IBaseExpansionView view)
        {
            return view == null ? null : new QdViewLocator(view.GetWorkspace());
        }
    }
}
