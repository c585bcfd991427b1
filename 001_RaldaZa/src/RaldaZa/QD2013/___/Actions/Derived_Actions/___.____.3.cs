using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Opens the dialog in XHL mode with single selection and a 批量替换 button. Always returns null,
    /// so no undo entry is recorded.
    /// </summary>
    [Cmd("消耗量.批量替换")]
    public class 批量替换 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (var selectMaterialFrm = new SelectMaterialFrm())
            {
                selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                selectMaterialFrm.BtnOKText = "批量替换";
                selectMaterialFrm.SelectMaterialListCanBeMultiSelect = false;
                if (DialogResult.OK == selectMaterialFrm.ShowDialog())
                {
                }
            }
            return null;
        }
    }
}
