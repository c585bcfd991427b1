using System;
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
    /// Inserts the materials picked in the dialog before the focused row.
    /// </summary>
    [Cmd("消耗量.增加")]
    public class AddAction:XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        { 
            using (SelectMaterialFrm selectMaterialFrm = new SelectMaterialFrm())
            {
                var templt = _docWorkspaceSrv.CurrentDocument.PrjTree.AllDeItems.FirstOrDefault(x => x.Type == GclType.定额);
                // The focused row must be an HlMatchItem, because its DocTempType is read next.
                var item = this.TreeList.FocusedNode.GetValue("Tag") as HlMatchItem;
                bool flag = item.DocTempType == DocumentTreeItemType2.清单控制价 ||
                  item.DocTempType == DocumentTreeItemType2.投标报价 ||
                  item.DocTempType == DocumentTreeItemType2.竣工结算 ||
                  item.DocTempType == DocumentTreeItemType2.清单标底;
                selectMaterialFrm.CanSelectMaterial = flag;
                // 定额子目 uses SHJSQD, and 消耗量子目 and 双控指标子目 use XHL, all editable. Other row types
                // keep the default and are not editable.
                var allowEditing = false;
                //工程量清单的双控也没法修改工料机.
                if (item.Type == GclType.定额子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD; allowEditing = true;
                }
                else if (item.Type == GclType.消耗量子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL; allowEditing = true;
                }
                else if (item.Type == GclType.双控指标子目)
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
                    var list = node.ParentNode.GetValue("Tag") as HLList;
                    using (var l = TreeList.CreateOperationLocker())
                    {
                        var selectHl = node.GetValue("Tag") as HLItem;
                        
                        // The selection is cleared before the insert.
                        TreeList.Operator.Clear();

                        DoAddHl(_docWorkspaceSrv.CurrentDocument, node, list, selectHl, selectMaterialFrm.Materials, selectMaterialFrm.UseKzj, new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument));
                        l.RaiseOperaionFinishedEvent();
                    }
                    QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.CurrentDocument);
                    return new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// If the focused node has no Nodes collection, inserts before the list row whose Gcid
        /// matches the parent node, and returns without change when there is no parent. Otherwise
        /// inserts before the focused row.
        /// </summary>
        private void SelectMaterialFrm_SelectXXJMaterialListEvent(object sender, SelectXXJMaterialListEventArgs e)
        {
            var node = TreeList.FocusedNode;
            var list = node.ParentNode.GetValue("Tag") as HLList;
            using (var l = TreeList.CreateOperationLocker())
            {
                HLItem selecthl;
                if (TreeList.FocusedNode.Nodes == null)
                {
                    var p = TreeList.FocusedNode.ParentNode;
                    if (null == p) return;
                    selecthl = list.Items.FirstOrDefault(x => x.Gcid == (p.GetValue("Tag") as DataRecordBase).Gcid);
                    DoAddHl(_docWorkspaceSrv.CurrentDocument, p, list, selecthl, e.Materials, e.UseKzj, new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument));
                }
                else
                {
                    selecthl = list.Items.FirstOrDefault(x => x == (TreeList.FocusedNode.GetValue("Tag") as DataRecordBase));
                    if (null == TreeList.FocusedNode.Nodes) TreeList.SetExpanded(node, true);
                    DoAddHl(_docWorkspaceSrv.CurrentDocument, node, list, selecthl, e.Materials, e.UseKzj, new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument));
                }
                l.RaiseOperaionFinishedEvent();
                QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.CurrentDocument);
            }
        }
    }
}
