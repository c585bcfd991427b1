namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The workspace's document content; its Document clears the undo list.
    /// </summary>
    public class DocumentContent
    {
        public DocumentContent(IDocumentWorkspace workspace)
        {
            this.Document = new DocumentContentHistory(workspace);
        }

        public DocumentContentHistory Document { get; private set; }
    }
}
