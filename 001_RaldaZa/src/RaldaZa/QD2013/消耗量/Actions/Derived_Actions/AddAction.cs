using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts the materials picked in the dialog before the focused row (at the end when no row is focused).
    /// </summary>
    [Cmd("消耗量.增加")]
    public class AddAction:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        { 
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            if (this.View == null)
                return null;
            using (SelectMaterialFrm selectMaterialFrm = new SelectMaterialFrm())
            {
                var templt = _docWorkspaceSrv.Document.AllDeItems.FirstOrDefault(x => x.IsDe());
                // The focused line's DocTempType is read next; an item without lines reads a new line's (its first
                // lines are the materials picked).
                var item = (this.TreeList.FocusedNode == null ? null : this.TreeList.FocusedNode.Tag as HLItem) ?? new HLItem();
                bool flag = item.DocTempType == DocumentTreeItemType2.清单控制价 ||
                  item.DocTempType == DocumentTreeItemType2.投标报价 ||
                  item.DocTempType == DocumentTreeItemType2.竣工结算 ||
                  item.DocTempType == DocumentTreeItemType2.清单标底;
                selectMaterialFrm.CanSelectMaterial = flag;
                // 定额子目 uses SHJSQD, and 消耗量子目 and 双控指标子目 use XHL, all editable. Other row types
                // keep the default and are not editable.
                var allowEditing = false;
                //工程量清单的双控也没法修改工料机.
                if (item.GclType == GclType.定额子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD; allowEditing = true;
                }
                else if (item.GclType == GclType.消耗量子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL; allowEditing = true;
                }
                else if (item.GclType == GclType.双控指标子目)
                {
                    allowEditing = true;
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                }
                selectMaterialFrm.CanEditMaterial = item.DocTempType == DocumentTreeItemType2.双控指标;

                selectMaterialFrm.CanEditMaterial = allowEditing;

                selectMaterialFrm.SelectXXJMaterialListEvent += SelectMaterialFrm_SelectXXJMaterialListEvent;
                //双控置顶屏蔽暂估材料
                if (item.DocTempType == DocumentTreeItemType2.双控指标)
                {
                    // Dual-control documents clear and disable the 暂估 checkbox.
                    selectMaterialFrm.ZGChk = false;
                    selectMaterialFrm.ZGChkEnabled = false;
                }
                entry.LocateForm(selectMaterialFrm);
                if (DialogResult.OK == selectMaterialFrm.ShowDialog())
                {
                    var node = TreeList.FocusedNode;
                    var list = this.MainForm.HLList;
                    // One record gathers the lines put in, and is what the command returns.
                    var monitor = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document) { Name = "增加" };
                    using (var l = TreeList.CreateOperationLocker())
                    {
                        var selectHl = node == null ? null : node.Tag as HLItem;
                        
                        // The selection is cleared before the insert.
                        TreeList.Operator.Clear();

                        DoAddHl(_docWorkspaceSrv.Document, node, list, selectHl, selectMaterialFrm.SelectedMaterials, selectMaterialFrm.UseKzj, monitor);
                        l.RaiseOperaionFinishedEvent();
                    }
                    QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.Document);
                    return monitor.Count == 0 ? null : monitor;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// If the focused node has no Nodes collection, inserts before the list row of the parent
        /// node, and returns without change when there is no parent. Otherwise inserts before the
        /// focused row. (The dialog's 应用 button; what it puts in is not undone.)
        /// </summary>
        private void SelectMaterialFrm_SelectXXJMaterialListEvent(object sender, SelectXXJMaterialListEventArgs e)
        {
            var node = TreeList.FocusedNode;
            var list = this.MainForm.HLList;
            using (var l = TreeList.CreateOperationLocker())
            {
                HLItem selecthl;
                if (TreeList.FocusedNode.Nodes == null)
                {
                    var p = TreeList.FocusedNode.ParentNode;
                    if (null == p) return;
                    selecthl = list.FirstOrDefault(x => x == (p.Tag as HLItem));
                    DoAddHl(_docWorkspaceSrv.Document, p, list, selecthl, e.Materials, e.UseKzj, new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document));
                }
                else
                {
                    selecthl = list.FirstOrDefault(x => x == (TreeList.FocusedNode.Tag as HLItem));
                    if (null == TreeList.FocusedNode.Nodes) TreeList.SetExpanded(node, true);
                    DoAddHl(_docWorkspaceSrv.Document, node, list, selecthl, e.Materials, e.UseKzj, new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document));
                }
                l.RaiseOperaionFinishedEvent();
                QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.Document);
            }
        }

        /// <summary>
        /// Opens the material dialog (消耗量 materials; several may be picked when multiSelect) and puts
        /// a new line for each picked material into the list from index on; with a removed line, each new line takes
        /// its quantity and that line is then taken out of the list in the same undo step.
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
                    // A line put in place of a removed one takes its quantity.
                    var hl = new HLItem { BH = material.BH, MC = material.MC, GG = material.GG, DW = material.DW, LB = material.LB, DJ = material.DJ, SL = removed == null ? 0 : removed.SL };
                    memento.Add(InsertLine(list, index++, hl));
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
