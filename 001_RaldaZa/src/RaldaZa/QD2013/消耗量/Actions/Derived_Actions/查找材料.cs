using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Opens the dialog in SHJSQD mode with single selection and a locked combo box. On 确定 the
    /// first line of the item with the picked material's 编号 is focused (the focus stays when there
    /// is none). Always returns null, changes no data and records no undo entry.
    /// </summary>
    [Cmd("消耗量.查找材料")]
    public class 查找材料:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (var selectMaterialFrm = new SelectMaterialFrm())
            {
                selectMaterialFrm.CanSelectMaterial = true;
                selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD;
                selectMaterialFrm.SelectMaterialListCanBeMultiSelect = false;
                selectMaterialFrm.xuserSet = true;
                selectMaterialFrm.comboBoxEdit1.ReadOnly = true;
                selectMaterialFrm.comboBoxEdit1.Enabled = false;
                entry.LocateForm(selectMaterialFrm);
                if (DialogResult.OK == selectMaterialFrm.ShowDialog())
                {
                    if (this.View == null && workspace != null)
                        this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
                    IMaterialData material = selectMaterialFrm.SelectedMaterials.FirstOrDefault();
                    if (this.View == null || material == null)
                        return null;
                    var node = this.TreeList.AllNodes().FirstOrDefault(n => n.Tag is HLItem && ((HLItem)n.Tag).BH == material.BH);
                    this.FocuseThisNode(node);
                }
            }

            return null;
        }
    }
}
