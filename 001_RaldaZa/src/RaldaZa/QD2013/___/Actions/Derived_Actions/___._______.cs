using System;
using System.Linq;
using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Consumption.Forms;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Adds one material row before the focused resource row, using the single material picked in
    /// the selection dialog.
    /// </summary>
    [Cmd("消耗量.添加项目工料机")]
     public class 添加项目工料机:XhlViewAction
    {
        JgclMatchItem psJgClItem { get; set; }
        IMaterialData matData { get; set; }

        /// <summary>
        /// Maps the list's parent type to a child row type: 分部分项 to 定额子目, 双控指标 to 消耗量子目, 供货项 to
        /// 供货子目, and anything else to None. selectItem is the first row of that type, or null when
        /// there is none. Returns false only when the selected node has no list, and then node is
        /// null too.
        /// </summary>
        public bool GetSelectObj(out TreeListNode node, out HLList list, out HLItem selectItem)
        {
            node = TreeList.SelectedNode;
            list = OperationTreelist.GetHlList(node);

            if (list != null)
            {
                var pType = list.ParentGcltType;
                switch (pType)
                {
                    case GclType.分部分项:
                        pType = GclType.定额子目;
                        break;
                    case GclType.双控指标:
                        pType = GclType.消耗量子目;
                        break;
                    case GclType.供货项:
                        pType = GclType.供货子目;
                        break;
                    default:
                        pType = GclType.None;
                        break;
                }

                selectItem = list.Items.FirstOrDefault(x => x.Type == pType);

                return true;
            }

            node = null;
            selectItem = null;
            return false;
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {

            HLList hlList;
            var psNode = TreeList.SelectedNode;
            var curHlItem = TreeList.FocusedNode.GetValue("Tag") as HLItem;
            hlList = OperationTreelist.GetHlList(psNode);

            // For these three parent types, a selected node with no children is expanded before
            // the dialog opens.
            switch (hlList.ParentGcltType)
            {
                case GclType.分部分项:
                    if (!TreeList.SelectedNode.HasChildren)
                    {
                        TreeList.SelectedNode.Expanded = true;
                    }
                    break;

                case GclType.工程量清单项目:
                    if (!TreeList.SelectedNode.HasChildren)
                    {
                        TreeList.SelectedNode.Expanded = true;
                    }
                    break;

                case GclType.定额:
                    if (!TreeList.SelectedNode.HasChildren)
                    {
                        TreeList.SelectedNode.Expanded = true;
                    }
                    break;
            }

            //判断是哪个类型的表
            using (var selectMaterialFrm = new SelectMaterialFrm())
            {
                var selectHl = TreeList.FocusedNode.GetValue("Tag") as HLItem;
                // qdItem is found by the focused row's Gcid and must exist, because the next line
                // reads its Gcid. deItem may be null.
                var qdItem = _docWorkspaceSrv.CurrentDocument.PrjTree.AllQdItems.FirstOrDefault(x => x.Id.Equals(curHlItem.Gcid));
                var deItem = _docWorkspaceSrv.CurrentDocument.PrjTree.AllDeItems.FirstOrDefault(x => x.Id.Equals(qdItem.Gcid));


                // Dialog type: 消耗量子目 uses XHL. For 定额子目, a calculation-rule bill uses SHJSQD.
                // Otherwise it uses XHL only when a quota item exists with the same unit as the
                // bill, and SHJSQD in every other case. Other row types keep the dialog's default.
                if (curHlItem.Type == GclType.消耗量子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                }

                if (curHlItem.Type == GclType.定额子目)
                {
                    if (qdItem.Type == GclType.计算规则清单)
                    {
                        selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD;
                    }
                    else
                    {
                        //判断是清单还是定额
                        if (deItem != null)
                        {
                            //单位不同，就是清单，因为园林定额单位和清单一样。
                            if (!deItem.DW.Equals(qdItem.DW))
                            {
                                selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD;
                            }
                            else
                            {
                                selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                            }
                        }
                        else
                        {
                            selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.SHJSQD;
                        }
                    }
                }

                entry.LocateForm(selectMaterialFrm);

                // Picking is allowed in control price, bid, settlement, base price and
                // dual-control documents. Editing is allowed only in quota index and dual-control
                // documents.
                selectMaterialFrm.CanSelectMaterial = curHlItem.DocTempType == DocumentTreeItemType2.清单控制价
                    || curHlItem.DocTempType == DocumentTreeItemType2.投标报价
                    || curHlItem.DocTempType == DocumentTreeItemType2.竣工结算
                    || curHlItem.DocTempType == DocumentTreeItemType2.清单标底
                    || curHlItem.DocTempType == DocumentTreeItemType2.双控指标;

                selectMaterialFrm.CanEditMaterial = curHlItem.DocTempType == DocumentTreeItemType2.定额指标
                    || curHlItem.DocTempType == DocumentTreeItemType2.双控指标;

                if (DialogResult.OK == selectMaterialFrm.ShowDialog())
                {
                    using (var l = TreeList.CreateOperationLocker())
                    {
                        if (null != selectMaterialFrm.SelectMaterial)
                        {
                            var selectMat = selectMaterialFrm.SelectMaterial;

                            // Fields are copied from the picked material. A JgclMatchItem
                            // overrides code, unit, price, quantity and total with its own fields.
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
                            if (selectMat is JgclMatchItem)
                            {
                                var gc = (selectMat as JgclMatchItem);
                                s32.IsFromJgcl = true;
                                s32.MatBm = gc.Jgdm;
                                s32.MatDw = gc.DW;
                                s32.MatDj = gc.JsDj;
                                s32.MatSl = gc.GclSl;
                                s32.MatZfy = gc.GclDj;
                                s32.MatGCM = gc.Jgdm;
                                s32.MatGFDJ = gc.CxJsDj;
                            }
                            // MatBz and MatZGFlag are assigned again here, so the picked
                            // material's values are the ones kept.
                            s32.MatBz = selectMat.MatBz;
                            s32.MatZGFlag = selectMat.MatZGFlag;
                            s32.Ext = selectMat.Ext;

                            // MatCyl is zeroed when the focused row has Djs.
                            if (HlMatCalc.HasDjs(selectHl))
                            {
                                s32.MatCyl = 0;
                            }

                            if (null == TreeList.SelectedNode.Nodes)
                            {
                                TreeList.SetExpanded(TreeList.SelectedNode, true);
                            }

                            // The new row goes before the focused row, and selectHl takes the
                            // value AddBefore returns.
                            selectHl = hlList.AddBefore(selectHl, s32);

                            // Tag is set to true after each row change in these commands.
                            TreeList.Tag = true;
                            l.RaiseOperaionFinishedEvent();
                            QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.CurrentDocument);
                        }
                    }

                    TreeList.InvalidateData();
                    return new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument);
                }
            }

            // A cancelled dialog returns null, and no row is added.
            return null;
        }
    }
}
