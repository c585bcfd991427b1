using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// Prices the focused item's consumption lines from another material library: the materials
    /// picked in the material dialog give their 单价 to the item's lines of the same 编号, as one
    /// undo step. Without a focused item, on Cancel or when no line has a picked 编号 nothing
    /// changes.
    /// </summary>
    [Cmd("调用其它材料库")]
    public class 调用其它材料库 : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            GetView(workspace);
            XmItem item = SelectItem;
            if (item == null)
                return null;
            using (var selectMaterialFrm = new SelectMaterialFrm())
            {
                selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                selectMaterialFrm.BtnOKText = "调用";
                selectMaterialFrm.SelectMaterialListCanBeMultiSelect = true;
                selectMaterialFrm.StartPosition = FormStartPosition.CenterParent;
                if (DialogResult.OK != selectMaterialFrm.ShowDialog())
                    return null;
                var prices = new Dictionary<string, double>();
                foreach (IMaterialData material in selectMaterialFrm.SelectedMaterials)
                    prices[material.BH] = material.DJ;
                var lines = item.HLItems.Where(hl => prices.ContainsKey(hl.BH) && hl.DJ != prices[hl.BH]).ToList();
                if (lines.Count == 0)
                    return null;
                var memento = new GenAndSetMementoMonitor(null, Workspace.Document) { Name = "调用其它材料库" };
                foreach (HLItem hl in lines)
                {
                    memento.Add(new ElementPropsMemento2(hl, new Dictionary<string, object> { { "DJ", hl.DJ } }));
                    hl.DJ = prices[hl.BH];
                }
                RepaintView();
                return memento;
            }
        }
    }
}
