namespace RaldaZa.QD2013
{
    /// <summary>
    /// Passes a window's request (Refresh, EngeeringChanged, 用户操作日志记录, RecordHistory) on to the workspace's
    /// listeners as a message.
    /// </summary>
    public class InteractionCommander
    {
        private readonly IDocumentWorkspace _workspace;

        public InteractionCommander(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        public void Execute(string command)
        {
            _workspace.SendMessage(command, null);
        }
    }
}
