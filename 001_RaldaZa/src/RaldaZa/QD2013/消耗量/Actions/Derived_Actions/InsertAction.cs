using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts the picked materials next to the focused row under its owning parent node (after
    /// it: the page's lines have no parent node).
    /// </summary>
    [Cmd("消耗量.插入")]
    public class InsertAction:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            if (this.View == null)
                return null;
            using (SelectMaterialFrm selectMaterialFrm = new SelectMaterialFrm())
            {
                { selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL; }
                var templt = _docWorkspaceSrv.Document.AllDeItems.FirstOrDefault(x => x.IsDe());
                var item = this.TreeList.FocusedNode.Tag as HLItem;
                bool flag = item.DocTempType == DocumentTreeItemType2.清单控制价 ||
                        item.DocTempType == DocumentTreeItemType2.投标报价 ||
                        item.DocTempType == DocumentTreeItemType2.竣工结算 ||
                        item.DocTempType == DocumentTreeItemType2.清单标底;
                selectMaterialFrm.CanSelectMaterial = flag;
                var allowEditing = false;

                //工程量清单的双控也没法修改工料机.
                if (item.GclType == GclType.定额子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD; allowEditing = true;
                }
                else if (item.GclType == GclType.消耗量子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL; allowEditing = true;
                }else if(item.GclType == GclType.双控指标子目)
                {
                    allowEditing = true;
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                }
                selectMaterialFrm.CanEditMaterial = item.DocTempType == DocumentTreeItemType2.双控指标;

                selectMaterialFrm.CanEditMaterial = allowEditing;
                // Dual-control documents clear and disable the 暂估 checkbox.
                if (item.DocTempType == DocumentTreeItemType2.双控指标) { selectMaterialFrm.ZGChk = false; selectMaterialFrm.ZGChkEnabled = false; }
                selectMaterialFrm.SelectXXJMaterialListEvent += SelectMaterialFrm_SelectXXJMaterialListEvent;
                var ivt = TreeList.FocusedNode.Tag as HLItem;
                var ivtNode = TreeList.FocusedNode;
                selectMaterialFrm.HL_名称 = "";
                selectMaterialFrm.HL_定额 = "";
                selectMaterialFrm.HL_分部 = "";
                // Walks up while IsChild1 is set, to the first ancestor that is not, and uses its
                // HL_ fields to prefill the dialog. Every node on the way must hold an
                // HLItem, or ivt becomes null.
                while (ivt.IsChild1 == true)
                {
                    ivtNode = ivtNode.ParentNode;
                    ivt = ivtNode.Tag as HLItem;
                }
                selectMaterialFrm.HL_名称 = ivt.HlName; selectMaterialFrm.HL_定额 = ivt.DEBH; selectMaterialFrm.HL_分部 = ivt.HL_分部;
                entry.LocateForm(selectMaterialFrm);
                if (DialogResult.OK == selectMaterialFrm.ShowDialog())
                {
                    var node = TreeList.FocusedNode;
                    var list = this.MainForm.HLList;
                    HLItem item1 = TreeList.FocusedNode.Tag as HLItem;
                    DevExpress.XtraTreeList.Nodes.TreeListNode parentNode;
                    HLItem parentItem;
                    // An IsChild1 row has its flag cleared and uses the grandparent node. Any
                    // other row uses its parent node (none on this page). Insertion is still
                    // relative to the focused row.
                    if (item1.IsChild1 == true)
                    {
                        item1.IsChild1 = false;
                        parentNode = node.ParentNode.ParentNode;
                        parentItem = parentNode?.Tag as HLItem;
                    }
                    else
                    {
                        parentNode = node.ParentNode;
                        parentItem = parentNode?.Tag as HLItem;
                    }
                    
                    HLItem selecthl = item1;
                    // One record gathers the lines put in, and is what the command returns.
                    var monitor = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document) { Name = "插入" };

                    using (var l = TreeList.CreateOperationLocker())
                    {
                        TreeList.Operator.Clear();

                        DoAddHl(_docWorkspaceSrv.Document, parentNode, list, selecthl, selectMaterialFrm.SelectedMaterials, selectMaterialFrm.UseKzj, monitor);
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
        /// Chooses the parent node the same way but leaves IsChild1 unchanged, and inserts relative
        /// to parentItem rather than the focused row (after the focused row when there is no
        /// parent line).
        /// </summary>
        private void SelectMaterialFrm_SelectXXJMaterialListEvent(object sender, SelectXXJMaterialListEventArgs e)
        {
            var node = TreeList.FocusedNode;
            var list = this.MainForm.HLList;
            using (var l = TreeList.CreateOperationLocker())
            {
                HLItem selecthl = TreeList.FocusedNode.Tag as HLItem;
                HLItem item1 = TreeList.FocusedNode.Tag as HLItem;
                DevExpress.XtraTreeList.Nodes.TreeListNode parentNode;
                HLItem parentItem;
                if (item1.IsChild1 == true)
                {
                    parentNode = node.ParentNode.ParentNode;
                    parentItem = parentNode?.Tag as HLItem;
                }
                else
                {
                    parentNode = node.ParentNode;
                    parentItem = parentNode?.Tag as HLItem;
                }
                HLItem selecthm = node.Tag as HLItem;
                while (selecthm.IsChild1 == true)
                {
                    node = node.ParentNode;
                    selecthm = node.Tag as HLItem;
                }
                DoAddHl(_docWorkspaceSrv.Document, parentNode, list, parentItem ?? selecthl, e.Materials, e.UseKzj, new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document));
                l.RaiseOperaionFinishedEvent();
                QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.Document);
            }
        }
    }
}
