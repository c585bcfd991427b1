/*
 * Registers the 基本换算 command; its action only forwards to HsBaseAction.BaseAction and returns no
 * undo memento.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.HsUI.Actions
{
    [Cmd("基本换算")]
    public class 基本换算 : HsBaseAction
    {

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return BaseAction(workspace);
        }

    }
}
