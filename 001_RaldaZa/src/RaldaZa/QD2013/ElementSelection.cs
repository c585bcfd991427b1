namespace RaldaZa.QD2013
{
    /// <summary>
    /// The selection of a document workspace (IDocumentWorkspace.Selection), bound to its workspace.
    /// </summary>
    public class ElementSelection : IElementSelection
    {
        private readonly IDocumentWorkspace _workspace;

        public ElementSelection(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }
    }
}
