/*
 * Holds a workspace's element selection, taken once in the constructor and kept from then on.
 */
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013
{
    public class XmHelper
    {
        private IElementSelection selection;

        public XmHelper(IDocumentWorkspace workspace)
        {
            selection = workspace.Selection;
        }
    }
}
