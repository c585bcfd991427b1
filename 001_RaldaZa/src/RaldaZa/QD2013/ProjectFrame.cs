namespace RaldaZa.QD2013
{
    /// <summary>
    /// One frame of a project: the window a document is open in and that document's workspace.
    /// </summary>
    public class ProjectFrame
    {
        public IDocumentWorkspace InnerIDocument { get; set; }

        public System.Windows.Forms.Form I3D主框架 { get; set; }
    }
}
