using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Inserts the picked materials before the focused row, then deletes rows through the delete
    /// strategy.
    /// </summary>
    [Cmd("消耗量.替换")]
    public class 替换 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            using (SelectMaterialFrm selectMaterialFrm = new SelectMaterialFrm())
            {
                var templateType = ViewModelLocator.DataTemplateTypeOfExistentFile;
                var item = this.TreeList.FocusedNode.GetValue("Tag") as HLItem;
                // Picking is allowed only in control price, bid, settlement and base price
                // documents.
                bool flag = item.DocTempType == DocumentTreeItemType2.清单控制价 ||
                    item.DocTempType == DocumentTreeItemType2.投标报价 ||
                    item.DocTempType == DocumentTreeItemType2.竣工结算 ||
                    item.DocTempType == DocumentTreeItemType2.清单标底;
                // qdItem must exist, because the next line reads its Gcid.
                var qdItem = _docWorkspaceSrv.CurrentDocument.PrjTree.AllQdItems.FirstOrDefault(x => x.Id.Equals(item.Gcid));
                var deItem = _docWorkspaceSrv.CurrentDocument.PrjTree.AllDeItems.FirstOrDefault(x => x.Id.Equals(qdItem.Gcid));
                selectMaterialFrm.CanSelectMaterial = flag;
                var allowEditing = false;
                //工程量清单的双控也没法修改工料机.
                if (item.Type == GclType.定额子目)
                {
                    if (qdItem.Type == GclType.计算规则清单)
                    {
                        selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD;
                        allowEditing = true;
                    }
                    else
                    {
                        if (deItem != null)
                        {
                            if(!deItem.DW.Equals(qdItem.DW))
                            {
                                allowEditing = true;
                                selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD;
                            }
                        }
                    }
                }
                else if (item.Type == GclType.消耗量子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                    allowEditing = true;
                }
                else if (item.Type == GclType.双控指标子目)
                {
                    allowEditing = true;
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                }


                selectMaterialFrm.CanEditMaterial = item.DocTempType == DocumentTreeItemType2.双控指标;

                selectMaterialFrm.CanEditMaterial = allowEditing;

                // Materials picked in the form reach the handler below, which inserts them when
                // the form raises the event.
                selectMaterialFrm.SelectXXJMaterialListEvent += SelectMaterialFrm_SelectXXJMaterialListEvent;
                entry.LocateForm(selectMaterialFrm);
                if (DialogResult.OK == selectMaterialFrm.ShowDialog())
                {
                    var node = TreeList.FocusedNode;
                    var list = node.ParentNode.GetValue("Tag") as HLList;
                    using (var l = TreeList.CreateOperationLocker())
                    {
                        var selectHl = list.Items.FirstOrDefault(p => p.Equals(node.GetValue("Tag")));

                        // When AllowReplace is false, the child unit prices are updated first, and
                        // then only the focused node is selected and deleted.
                        if (!AllowReplace(selectHl))
                        {
                            UpdateSqShDj(_docWorkspaceSrv.CurrentDocument, selectHl);

                            TreeList.Operator.Clear();
                            TreeList.Operator.AddSelectedNode(node);


                            l.SetStrategy(new TreeListOperationStrategy.DeleteSelectedElementStrategy());
                            // Order used here: strategy, memento, calculation before and after,
                            // then finish.
                            l.RaiseAddNewMemento(this.GetType().Name);
                            l.RaisePrjCalcBeforeEvent(this.TreeList, false);
                            l.RaisePrjCalcAfterEvent();
                            l.RaiseOperaionFinishedEvent();
                        }
                        else
                        {
                            // Otherwise, every top-level node whose record is not in this list is
                            // selected and deleted.
                            var fLis = TreeList.Nodes.Where(x => list.Items.Contains(TreeList.GetDataRecordByNode(x)) == false).ToList();
                            fLis.ForEach(x => TreeList.Operator.AddSelectedNode(x));

                            l.SetStrategy(new TreeListOperationStrategy.DeleteSelectedElementStrategy());
                            l.RaiseAddNewMemento(this.GetType().Name);
                            l.RaisePrjCalcBeforeEvent(this.TreeList, false);
                            l.RaisePrjCalcAfterEvent();
                            l.RaiseOperaionFinishedEvent();
                        }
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
        /// Works on the selected nodes, or on the focused node when nothing is selected. Rows with
        /// no HLItem or with children are skipped. Each remaining row has its Exps cleared before
        /// materials are inserted before it.
        /// </summary>
        private void SelectMaterialFrm_SelectXXJMaterialListEvent(object sender, SelectXXJMaterialListEventArgs e)
        {
            var nodes = TreeList.Operator.SelectedItems;
            var node = TreeList.FocusedNode;
            var list = node.ParentNode.GetValue("Tag") as HLList;
            var nds = new ArrayList(nodes);
            if (nodes.Count == 0) { nds.Add(node); }
            using (var l = TreeList.CreateOperationLocker())
            {
                foreach (TreeListNode n in nds)
                {
                    HLItem hlItem;
                    hlItem = n.GetValue("Tag") as HLItem;
                    if (null == hlItem || n.Nodes.Count > 0) continue;
                    hlItem.Exps.Clear();
                    if (null == n.Nodes) TreeList.SetExpanded(n, true);

                    DoAddHl(_docWorkspaceSrv.CurrentDocument, n, list, hlItem, e.Materials, e.UseKzj, new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument));
                }

                l.RaiseOperaionFinishedEvent();
                QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.CurrentDocument);
            }
        }

        /// <summary>
        /// Only MatchItem and JgclMatchItem entries are used, so an empty or unmatched list inserts
        /// nothing. After each insert, selecthl becomes the value InsertBefore returned, and the
        /// next material goes before it.
        /// </summary>
        private void DoAddHl(IDocumentWorkspace workspace, TreeListNode node, HLList hlList, HLItem selecthl, IEnumerable<IMaterialData> materials, bool useKzj, GenAndSetMementoMonitor htlist)
        {

            var items = from item in materials
                        where item is MatchItem | item is JgclMatchItem
                        select item;
            foreach (var selectMat in items)
            {
                var s32 = new HlMatchItem();

                s32.MatBm = selectMat.MatBm;
                s32.MatName = selectMat.MatName;
                s32.MatDw = selectMat.MatDw;
                s32.MatDj = selectMat.MatDj;
                s32.MatSl = selectMat.MatSl;
                s32.MatBz = selectMat.MatBz;
                s32.MatZfy = selectMat.MatZDj;
                s32.MatZGFlag = 0;
                s32.MatGCM = selectMat.MatGcm;
                s32.MatZGFlag = selectMat.MatZGFlag;
                s32.Ext = selectMat.Ext;

                if (selectMat is JgclMatchItem)
                {
                    var item = (selectMat as JgclMatchItem);
                    s32.IsFromJgcl = true;
                    s32.MatBm = item.Jgdm;
                    s32.MatDw = item.DW;
                    s32.MatDj = item.JsDj;
                    s32.MatSl = item.GclSl;
                    s32.MatZfy = item.GclDj;
                    s32.MatGCM = item.Jgdm;
                    s32.MatGFDJ = item.CxJsDj;
                    // Default price is JsDj with the machine tax rate. With gfj it is CxJsDj with
                    // the HuChae rate, and with zbj it is ZbJsDj with the contractor rate. Type 7
                    // with ClassId 0 is multiplied by 1 plus the rate, and with JgclType 0 it is
                    // divided again. At 100 and 0.09 that gives 109, or 100 again when JgclType is
                    // 0.
                    var p = item.JsDj;
                    var bhsPrice = 1 + workspace.JgclFile.MachineTaxRate;
                    if (item.SelectPriceType == "gfj") { p = item.CxJsDj; bhsPrice = 1 + workspace.JgclFile.HuChaeTaxRate; }
                    if (item.SelectPriceType == "zbj") { p = item.ZbJsDj; bhsPrice = 1 + workspace.JgclFile.ContractorTaxRate; }
                    if (item.Type == 7 && item.ClassId == 0)
                    {
                        p = p * bhsPrice;
                    }
                    if (item.JgclType == 0 && item.ClassId == 0 && item.Type ==7)
                    {
                        p = p / bhsPrice;
                    }
                    // The result is rounded to the document's MatAmount decimals.
                    s32.MatZfy = MathExt.Round(p, workspace.DecimalDigits.MatAmount);

                }
                s32.MatBz = selectMat.MatBz;
                s32.MatZGFlag = selectMat.MatZGFlag;

                // New rows always start with MatCyl 0.
                s32.MatCyl = 0;
                IMemento memento;
                using (var l2 = this.TreeList.CreateOperationLocker())
                {
                    selecthl = hlList.InsertBefore(selecthl, s32);

                    memento = new TreeListOperationStrategy.InsertElementForDocMemento(l2, _docWorkspaceSrv.CurrentDocument, TreeList, (DataRecordBase)selecthl);
                }
                htlist.Add(memento);

                TreeList.Tag = true;
            }
        }




        /// <summary>
        /// Returns false only for a 定额子目 with a non-empty 计费专业 whose list parent is a 工程量清单项目 and
        /// whose 定额 ancestor has the same name. Every other row returns true.
        /// </summary>
        private bool AllowReplace(HLItem hl)
        {
            bool flag = true;
            //如果是定额子目
            if (hl.Type == GclType.定额子目)
            {
                //并且有个计费专业，那么就检查是不是工程量清单里的计费专业子目
                if (!string.IsNullOrEmpty(hl.GetExp("计费专业")))
                {
                    var qdItem = hl.List.ItemParent;
                    var deItem = hl.FindParent(x => x.Type == GclType.定额);

                    //工程量清单子目
                    if (qdItem != null && qdItem.Type == GclType.工程量清单项目)
                    {
                        //定额子目
                        if (deItem != null)
                        {
                            //定额子目与清单子目名称一致，并且当前操作的就是清单， 允许替换
                            if (deItem.Name == qdItem.Name)
                            {
                                flag = false;
                            }
                        }

                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// For each child of the focused node, records the latest MatDj and whether a requery is
        /// needed (bid, settlement and base price documents). Every child must hold an HlMatchItem,
        /// because its DocTempType is read. items is a deferred query, so both loops below rebuild
        /// the detector and the records.
        /// </summary>
        private void UpdateSqShDj(IDocumentWorkspace workspace, HLItem selecthl)
        {
            var items =
                from node in TreeList.FocusedNode.Nodes
                let memStrategy =
                     new ValueChangeDetector((string title, FocusEventArgs e) =>
                     {
                         return FocusedView.OwnerPanel.EditingControl;
                     })
                let hlItem = (GetHlItem(node) as HlMatchItem)
                let requiresRequery = hlItem.DocTempType == DocumentTreeItemType2.投标报价 ||
                                        hlItem.DocTempType == DocumentTreeItemType2.竣工结算 ||
                                        hlItem.DocTempType == DocumentTreeItemType2.清单标底
                select new
                {
                    Node = node,
                    Memory = memStrategy.GetLatestValueOfProp(hlItem, hlItem.GetPropIdByProp(updateItems => updateItems.MatDj)),
                    RequiresRequery = requiresRequery,
                    ParentNode = TreeList.FocusedNode
                };


            // All child nodes are added first, so every HLPriceCalc callback receives the full
            // set.
            NDjCollection d = new NDjCollection();
            foreach (var item in items)
            {
                d.Add(item.Node);
            }

            using (var l = TreeList.CreateOperationLocker())
            {
                foreach (var item in items)
                {
                    var qdItem = item.Node.GetValue("Tag") as DataRecordBase;

                    var memento = new CalcstrategyControlCalcutorStrategy(
                    item.ParentNode,
                    workspace.Document.PrjCalc,
                    (bbb, aaa) => { Entry.HLPriceCalc(d); }
                    , false)
                        .GetMemento(l, qdItem, item.Memory, new MementoGeneratorOptions
                        {
                            RequiresRequery = item.RequiresRequery,
                            TreeList = TreeList
                        });

                }
            }

        }
    }

    /// <summary>
    /// Sets ChangeProp to 工料机_单价 when an added or removed node holds exactly an HlMatchItem whose
    /// Parent is exactly a TreeListNode. Otherwise ChangeProp is left as it was, and it starts as
    /// null.
    /// </summary>
    public class NDjCollection : ObservableCollection<TreeListNode>
    {
        public NDjCollection()
            : base()
        {
            base.CollectionChanged += new NotifyCollectionChangedEventHandler(NDjCollection_CollectionChanged);
        }

        public string ChangeProp;

        void NDjCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    var node = item as TreeListNode;
                    var dp = node.GetValue("Tag") as DataRecordBase;
                    if (dp == null) continue;
                    if (dp.GetType() != typeof(HlMatchItem)) continue;

                    if (dp.Parent == null) continue;
                    if (dp.Parent.GetType() != typeof(TreeListNode)) continue;
                    ChangeProp = PropId.工料机_单价;
                }
            }
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    var node = item as TreeListNode;
                    var dp = node.GetValue("Tag") as DataRecordBase;

                    if (dp == null) continue;
                    if (dp.GetType() != typeof(HlMatchItem)) continue;

                    if (dp.Parent == null) continue;
                    if (dp.Parent.GetType() != typeof(TreeListNode)) continue;

                    ChangeProp = PropId.工料机_单价;
                }
            }
        }
    }
}
