using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts the materials picked in the dialog before the focused row (at the end of the list
    /// when no line is focused), as new lines of the item's consumption with their 编号, 名称, 规格,
    /// 单位, 类别 and 单价; one undo step. Cancel or no pick changes nothing.
    /// </summary>
    [Cmd("消耗量.增加")]
    public class AddAction:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            HLList list = this.View == null ? null : this.MainForm.HLList;
            if (list == null)
                return null;
            HLItem selectHl = this.TreeList.GetFocusedRow() as HLItem;
            int index = selectHl == null ? list.Count : list.IndexOf(selectHl);
            return AddPicked(list, index < 0 ? list.Count : index, "增加", "增加", true);
        }

        /// <summary>
        /// Opens the material dialog (消耗量 materials; several may be picked when multiSelect) and puts
        /// a new line for each picked material into the list from index on; with a removed line, that
        /// line is then taken out of the list in the same undo step.
        /// </summary>
        internal IHistoryMemento AddPicked(HLList list, int index, string okText, string name, bool multiSelect, HLItem removed = null)
        {
            using (SelectMaterialFrm selectMaterialFrm = new SelectMaterialFrm())
            {
                selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                selectMaterialFrm.BtnOKText = okText;
                selectMaterialFrm.SelectMaterialListCanBeMultiSelect = multiSelect;
                entry.LocateForm(selectMaterialFrm);
                if (DialogResult.OK != selectMaterialFrm.ShowDialog())
                    return null;
                List<IMaterialData> materials = selectMaterialFrm.SelectedMaterials.ToList();
                if (materials.Count == 0)
                    return null;
                var memento = new GenAndSetMementoMonitor(null, this.MainForm.Workspace.Document) { Name = name };
                foreach (IMaterialData material in materials)
                {
                    var hl = new HLItem { BH = material.BH, MC = material.MC, GG = material.GG, DW = material.DW, LB = material.LB, DJ = material.DJ };
                    list.Insert(index, hl);
                    memento.Add(new HLItemRemoveMemento(list, index++, hl, false));
                }
                if (removed != null)
                {
                    memento.Add(new HLItemRemoveMemento(list, list.IndexOf(removed), removed));
                    list.Remove(removed);
                }
                this.MainForm.SetFlag();
                this.MainForm.RefreshData();
                return memento;
            }
        }
    }
}
