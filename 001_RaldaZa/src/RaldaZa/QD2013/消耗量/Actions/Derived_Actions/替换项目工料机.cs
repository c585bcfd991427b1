/*
 * Opens the single-choice material picker for the focused line. It stores the line's six fields in
 * one undo record, overwrites them with the chosen material's values, then flags and refreshes the
 * view. The record is returned for the history.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
	/// <summary>
	/// 焦点所在的工料机换为在选择材料对话框中选定的材料(编号、名称、规格、单位、类别与价格); 取消或未选时不做任何事.
	/// </summary>
	[Cmd("消耗量.替换项目工料机")]
	public class 替换项目工料机 : XhlViewAction
	{
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			if (this.View == null && workspace != null)
				this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
			// TreeList is read only when a view exists; with no view, or no HLItem focused, the
			// command ends with null.
			HLItem hl = this.View == null ? null : this.TreeList.GetFocusedRow() as HLItem;
			if (hl == null)
				return null;
			// The dialog is disposed when the block ends, on every return path.
			using (var selectMaterialFrm = new SelectMaterialFrm())
			{
				selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
				selectMaterialFrm.BtnOKText = "替换";
				// Only one material can be chosen, so FirstOrDefault below takes that single
				// choice.
				selectMaterialFrm.SelectMaterialListCanBeMultiSelect = false;
				this.entry.LocateForm(selectMaterialFrm);
				if (DialogResult.OK != selectMaterialFrm.ShowDialog())
					return null;
				IMaterialData material = selectMaterialFrm.SelectedMaterials.FirstOrDefault();
				if (material == null)
					return null;
				// AssignMaterial hands out a composite material's parts (Progeny) and leaves the line's own values.
				var memento = new GenAndSetMementoMonitor(null, this.MainForm.Workspace.Document) { Name = "替换项目工料机" };
				// The current values are captured before the next line overwrites them, so the
				// record holds the line's prior state.
				memento.Add(new ElementPropsMemento2(hl, new System.Collections.Generic.Dictionary<string, object> { { "BH", hl.BH }, { "MC", hl.MC }, { "GG", hl.GG }, { "DW", hl.DW }, { "LB", hl.LB }, { "DJ", hl.DJ } }));
				hl.BH = material.BH; hl.MC = material.MC; hl.GG = material.GG; hl.DW = material.DW; hl.LB = material.LB; hl.DJ = material.DJ;
				this.MainForm.SetFlag();
				this.MainForm.RefreshData();
				return memento;
			}
		}
	}
}
