using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Opens the dialog in XHL mode with single selection and a 批量替换 button. On 确定 every line of
    /// the item with the focused line's 编号 takes the picked material's 编号, 名称, 规格, 单位, 类别 and
    /// 单价, as one undo step. Without a focused line, on Cancel or without a pick nothing changes.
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
                    if (this.View == null && workspace != null)
                        this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
                    HLItem focused = this.View == null ? null : this.TreeList.GetFocusedRow() as HLItem;
                    IMaterialData material = selectMaterialFrm.SelectedMaterials.FirstOrDefault();
                    if (focused == null || material == null || this.MainForm.HLList == null)
                        return null;
                    var memento = new GenAndSetMementoMonitor(null, this.MainForm.Workspace.Document) { Name = "批量替换" };
                    foreach (HLItem hl in this.MainForm.HLList.Where(p => p.BH == focused.BH).ToList())
                    {
                        memento.Add(new ElementPropsMemento2(hl, new Dictionary<string, object> { { "BH", hl.BH }, { "MC", hl.MC }, { "GG", hl.GG }, { "DW", hl.DW }, { "LB", hl.LB }, { "DJ", hl.DJ } }));
                        hl.BH = material.BH; hl.MC = material.MC; hl.GG = material.GG; hl.DW = material.DW; hl.LB = material.LB; hl.DJ = material.DJ;
                    }
                    this.MainForm.SetFlag();
                    this.MainForm.RefreshData();
                    return memento;
                }
            }
            return null;
        }
    }
}
