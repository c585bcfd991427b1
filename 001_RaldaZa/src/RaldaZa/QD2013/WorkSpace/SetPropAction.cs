using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace
{
    // 设置属性
    [Cmd("目录.设置属性")]
    class SetPropAction : GcCatalogViewAction
    {
        /// <summary>
        /// Shows the project's property window (工程属性窗体) over the workspace; its 确定 writes what
        /// was set into the project. No undo entry.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (var form = new 输入设置.工程属性窗体 { WorkSpace = workspace })
            {
                form.Init();
                form.ShowDialog(workspace.GetWindow());
            }
            return null;
        }
    }
}
