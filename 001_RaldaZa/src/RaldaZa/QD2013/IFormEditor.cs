namespace RaldaZa.QD2013
{
    /// <summary>
    /// The editor of a document workspace's active view (IDocumentWorkspace.FormEditor); the status
    /// bar shows what is selected in it.
    /// </summary>
    public interface IFormEditor
    {
        object GetSelectObj();
    }
}
