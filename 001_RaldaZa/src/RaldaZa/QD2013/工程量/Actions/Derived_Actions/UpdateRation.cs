using System.Windows.Forms;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.右键菜单窗体;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// Command 工程量.更新定额: opens the ration-update window (更新定额) on the workspace; on OK the rations
    /// of the catalogs checked there take their library's name and unit.
    /// </summary>
    [Cmd("工程量.更新定额")]
    internal class UpdateRation : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (var form = new UpdateRationForm(workspace))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    form.UpdateRations();
            }
            return null;
        }
    }
}
