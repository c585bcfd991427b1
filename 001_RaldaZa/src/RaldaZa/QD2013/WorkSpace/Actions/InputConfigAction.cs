using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Actions
{
    /// <summary>
    /// Action registered under the "输入设置" key. It receives the application workspace, not a
    /// document.
    /// </summary>
    [Cmd("输入设置")]
    internal sealed class InputConfigAction : AppWorkspaceAction
    {
        /// <param name="appWorkspace"></param>
        public override void PerformAction(IAppWorkspace appWorkspace)  
        {
            
        }
    }
}
