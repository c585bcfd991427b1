using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    /// <summary>
    /// 更新装配数据: opens the prefabricated-material update (UpdateZcForm) on the page's sub-item works'
    /// installation-material lists; the form runs the confirmed change through the workspace's undo
    /// manager, so the command itself records no step.
    /// </summary>
    [Cmd("装材汇总.更新装配数据")]
    public class UpdateZcAction : ZchzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (UpdateZcForm form = new UpdateZcForm())
            {
                form.WorkSpace = workspace;
                form.ZpsClList = fxgcs.Where(p => p.ZpsZcItems != null).SelectMany(p => p.ZpsZcItems.Cast<ZpsClItem>()).ToList();
                form.Init();
                form.ShowDialog(Page);
            }
            return null;
        }
    }
}
