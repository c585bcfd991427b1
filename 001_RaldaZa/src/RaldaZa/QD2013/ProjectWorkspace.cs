namespace RaldaZa.QD2013
{
    /// <summary>
    /// The project a document workspace belongs to, as the upload window (上传清单组价窗体) reads it: its
    /// reader service over the workspace's document.
    /// </summary>
    public class ProjectWorkspace
    {
        public ProjectWorkspace(IDocumentWorkspace workspace)
        {
            CxProjectReaderService = new CxProjectReaderService(workspace);
        }

        /// <summary>
        /// Reads the project's information and its items' structure bills.
        /// </summary>
        public CxProjectReaderService CxProjectReaderService { get; private set; }

        /// <summary>
        /// The frames the project's documents are open in, each with its document workspace.
        /// </summary>
        public System.Collections.Generic.List<ProjectFrame> Parent { get; } = new System.Collections.Generic.List<ProjectFrame>();
    }
}
