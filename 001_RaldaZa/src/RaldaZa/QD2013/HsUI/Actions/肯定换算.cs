/*
 * Registers the 肯定换算 command; like the other conversion actions, its PerformAction only forwards
 * to HsBaseAction.BaseAction and returns no undo memento.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.UIControl;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace RaldaZa.QD2013.HsUI.Actions
{
    [Cmd("肯定换算")]
    public class 肯定换算 : HsBaseAction
    {
 
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return BaseAction(workspace);
        }
    }
}
