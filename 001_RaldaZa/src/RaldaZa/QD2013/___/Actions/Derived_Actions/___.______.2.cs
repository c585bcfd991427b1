using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using System.Windows.Forms;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Shows a message and opens the dialog. OK only expands the focused node. Always returns null
    /// and records no undo entry.
    /// </summary>
    [Cmd("消耗量.复制")]
    public class CopyAction:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            MessageBox.Show("正在开发...");

            using (SelectMaterialFrm selectMaterialFrm = new SelectMaterialFrm())
            {
                if (DialogResult.OK == selectMaterialFrm.ShowDialog())
                {
                    TreeList.SetExpanded(TreeList.FocusedNode, true);
                }
                else
                {
                    return null;
                }

            }

            return null;
        }
    }
}
