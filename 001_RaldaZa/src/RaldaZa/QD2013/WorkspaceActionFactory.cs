using System.Reflection;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The workspace's action factory: finds the workspace action whose CmdAttribute answers to the
    /// command name (or, without a name, to the id) and creates it.
    /// </summary>
    public class WorkspaceActionFactory : IActionFactory
    {
        /// <summary>
        /// The assembly searched first; set by a view to the assembly of its own type.
        /// </summary>
        public Assembly PreferedAssembly { get; set; }

        public IWorkspaceAction NewAction(string cmd, int cmdid)
        {
            IWorkspaceAction action = null;
            if (PreferedAssembly != null)
                action = ActionUtils.CreateActionByAssembly<IWorkspaceAction>(PreferedAssembly, cmd, cmdid);
            if (action == null)
                action = ActionUtils.CreateActionByAssembly<IWorkspaceAction>(cmd, cmdid);
            return action;
        }

        /// <summary>
        /// 选中的界面成为命令先找的地方：先在它的类型所在的程序集里找命令
        /// </summary>
        public void segaree(IBaseExpansionView view)
        {
            if (view != null)
                PreferedAssembly = view.GetType().Assembly;
        }
    }
}
