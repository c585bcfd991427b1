using System.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Runs a command by its name on the active project, with the arguments the caller gives.
    /// </summary>
    public static class Centerlizer
    {
        /// <summary>
        /// The command of that name, run on the active project's workspace; false when there is no
        /// project or no command of that name.
        /// </summary>
        public static bool 执行命令_(string name, object[] args)
        {
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null)
                return false;
            IWorkspaceAction action = workspace.ActionFactory.NewAction(name, 0);
            return action != null && workspace.Runer.PerformAction(action);
        }
    }
}
