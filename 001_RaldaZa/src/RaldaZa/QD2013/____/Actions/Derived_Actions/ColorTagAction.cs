using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    /// <summary>
    /// 批量设置-行: opens the row tool (ColorTagFrm) beside the main window for the page's selected
    /// rows; the colour or row category picked there is set on them, each pick one step of the history.
    /// </summary>
    [Cmd("材料汇总.批量设置行")]
    public class ColorTagAction : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ColorTagFrm form = ColorTagFrm.GetInstance(OperatingTreeList);
            form.Init(Global.AppWorkspace as Form, 120, 120, workspace);
            return null;
        }
    }
}
