using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.CombineForm
{
    /// <summary>
    /// What one XmOperation works on: the item, the document workspace it belongs to, and how the
    /// operation is to run (with its form shown or not, applying only the latest material price file).
    /// </summary>
    public class XmOperationArgs
    {
        public XmOperationArgs(XmItem xmItem, IDocumentWorkspace workspace, bool isOpenForm, bool isOnlyApplyLastestClxxj)
        {
            this.XmItem = xmItem;
            this.WorkspaceDoc = workspace;
            this.IsOpenForm = isOpenForm;
            this.IsOnlyApplyLastestClxxj = isOnlyApplyLastestClxxj;
        }

        public XmItem XmItem { get; set; }

        public IDocumentWorkspace WorkspaceDoc { get; set; }

        public bool IsOpenForm { get; set; }

        public bool IsOnlyApplyLastestClxxj { get; set; }
    }
}
