using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Opens the view of an element in its workspace: a document whose window was closed gets a new
    /// document window in the closed one's place; an open one shows its pages again.
    /// </summary>
    public class ViewOpenManager
    {
        private readonly IDocumentWorkspace _workspace;

        public ViewOpenManager(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
        }

        public void OpenElement(Element element)
        {
            Document document = element as Document;
            if (document == null)
            {
                return;
            }
            if (this._workspace.IsDisposed && this._workspace.App != null)
            {
                // The closed window gives its place to the new one: it is taken out of the main window and the
                // frame it stood in closes before the new one opens, which is then the one in front.
                System.Windows.Forms.Form frame = this._workspace.WorkForm as System.Windows.Forms.Form;
                this._workspace.App.RemoveDocumentWorkspace(this._workspace);
                if (frame != null)
                    frame.Close();
                this._workspace.App.NewDocumentView(document);
                return;
            }
            System.Windows.Forms.Control view = this._workspace as System.Windows.Forms.Control;
            if (view != null)
            {
                view.Invalidate(true);
            }
        }
    }
}
