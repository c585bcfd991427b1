/*
 * Gives DocumentWorkspace an action factory and a system setter, each created once with the
 * workspace and exposed read-only, plus a settable document state.
 */
namespace RaldaZa.QD2013
{
    public partial class DocumentWorkspace
    {
        private readonly WorkspaceActionFactory _actionFactory = new WorkspaceActionFactory();
        private readonly SystemSetter _systemSetter = new SystemSetter();

        public WorkspaceActionFactory ActionFactory { get { return _actionFactory; } }

        public SystemSetter SystemSetter { get { return _systemSetter; } }

        public DocumentState State { get; set; }
    }
}
