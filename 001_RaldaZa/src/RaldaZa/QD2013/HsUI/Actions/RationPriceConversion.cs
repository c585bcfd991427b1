using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.HsUI.Actions
{
    /// <summary>
    /// 定额单价换算 on the bill page's selected rations: the page opens its dialog (see CalculateDetailView).
    /// </summary>
    [Cmd("定额单价换算")]
    public class 定额单价换算 : HsBaseAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return BaseAction(workspace);
        }
    }
}
