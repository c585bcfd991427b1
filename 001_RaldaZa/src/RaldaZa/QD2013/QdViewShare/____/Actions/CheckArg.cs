namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Model;

    /// <summary>
    /// Input to each CheckAndCrate: the document to scan and the workspace given to any error it
    /// creates.
    /// </summary>
    public class CheckArg
    {
        public IDocumentWorkspace Workspace { get; set; }

        public Document Document { get; set; }
    }
}
