/*
 * Adds one material picked in the material dialog to the page's lines, as a new line put before
 * the focused one. The dialog's select mode follows the focused line's GclType and, for a 定额子目
 * line, the list's parent type and the page item's units. The pick's fields are copied into an
 * HlMatchItem, with control-price fields taken instead when the pick is a JgclMatchItem. The
 * insertion runs inside an operation locker and is kept in one record named 添加项目工料机, which is
 * returned; Cancel or no pick gives null.
 */
using System;
using System.Linq;
using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.PrjCalc;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    [Cmd("消耗量.添加项目工料机")]
     public class 添加项目工料机:XhlViewAction
    {
        JgclMatchItem psJgClItem { get; set; }
        IMaterialData matData { get; set; }

        /// <summary>
        /// Hides the base GetSelectObj through new, so only a call made through this type reaches
        /// it. It maps the list's parent type to a line type (分部分项 to 定额子目, 双控指标 to 消耗量子目, 供货项 to
        /// 供货子目, any other to None) and gives the first line of that type, or null when there is
        /// none. It returns false only when there is no list.
        /// </summary>
        public new bool GetSelectObj(out TreeListNode node, out HLList list, out HLItem selectItem)
        {
            node = TreeList.SelectedNode;
            list = this.MainForm.HLList;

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

                selectItem = list.FirstOrDefault(x => x.GclType == pType);

                return true;
            }

            node = null;
            selectItem = null;
            return false;
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            if (this.View == null)
                return null;

            HLList hlList;
            var psNode = TreeList.SelectedNode;
            // curHlItem and, below, selectHl are both the focused node's HLItem; the dialog setup
            // reads curHlItem's GclType and DocTempType, so a focused HLItem is required.
            var curHlItem = TreeList.FocusedNode.Tag as HLItem;
            hlList = this.MainForm.HLList;

            // For these three parent types a selected node without children is expanded, and the
            // selected node must exist; other parent types leave the tree as it is.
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
                var selectHl = TreeList.FocusedNode.Tag as HLItem;
                // qdItem is the item of the page's lines; deItem, a ration of the project, may be
                // null.
                var qdItem = this.MainForm.XmItem;
                var deItem = _docWorkspaceSrv.Document.AllDeItems.FirstOrDefault(x => x == qdItem);


                // A 消耗量子目 line opens the dialog in XHL mode; a line of any type other than this
                // and 定额子目 keeps the dialog's own select mode.
                if (curHlItem.GclType == GclType.消耗量子目)
                {
                    selectMaterialFrm.SetSelectType = SelectMaterialFrm.SelectMaterialFrmXhlType.XHL;
                }

                if (curHlItem.GclType == GclType.定额子目)
                {
                    // Under a 计算规则清单 parent the mode is SHJSQD. Otherwise it is XHL only when
                    // deItem is found and its DW equals the page item's DW, and SHJSQD in the
                    // other cases.
                    if (hlList.ParentGcltType == GclType.计算规则清单)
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
                // dual-control documents. Editing is allowed only in dual-control documents.
                selectMaterialFrm.CanSelectMaterial = curHlItem.DocTempType == DocumentTreeItemType2.清单控制价
                    || curHlItem.DocTempType == DocumentTreeItemType2.投标报价
                    || curHlItem.DocTempType == DocumentTreeItemType2.竣工结算
                    || curHlItem.DocTempType == DocumentTreeItemType2.清单标底
                    || curHlItem.DocTempType == DocumentTreeItemType2.双控指标;

                selectMaterialFrm.CanEditMaterial = curHlItem.DocTempType == DocumentTreeItemType2.双控指标;

                if (DialogResult.OK == selectMaterialFrm.ShowDialog())
                {
                    // One record of the line put in, which the command returns.
                    var monitor = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.Document) { Name = "添加项目工料机" };
                    using (var l = TreeList.CreateOperationLocker())
                    {
                        // Only the single SelectMaterial is read; when it is null nothing is
                        // inserted, the record stays empty and null is returned.
                        if (null != selectMaterialFrm.SelectMaterial)
                        {
                            var selectMat = selectMaterialFrm.SelectMaterial;

                            var s32 = new HlMatchItem();

                            s32.MatBm = selectMat.BH;
                            s32.MatName = selectMat.MC;
                            s32.MatDw = selectMat.DW;
                            s32.MatDj = selectMat.DJ;
                            s32.MatSl = selectMat.SL;
                            s32.MatBz = selectMat.BZ;
                            s32.MatZfy = selectMat.CKJ;
                            s32.MatZGFlag = 0;
                            s32.MatGCM = selectMat.CLINFOBH;
                            // A JgclMatchItem overrides the copied fields with its control-price
                            // ones. For KZJSQDJ 100 and KZJSHDJ 113, MatDj becomes 100 while
                            // MatZfy and MatGFDJ both become 113, and MatGCM repeats the 编号.
                            if (selectMat is JgclMatchItem)
                            {
                                var gc = (selectMat as JgclMatchItem);
                                s32.IsFromJgcl = true;
                                s32.MatBm = gc.BH;
                                s32.MatDw = gc.DW;
                                s32.MatDj = gc.KZJSQDJ;
                                s32.MatSl = gc.KZJSL;
                                s32.MatZfy = gc.KZJSHDJ;
                                s32.MatGCM = gc.BH;
                                s32.MatGFDJ = gc.KZJSHDJ;
                            }
                            s32.MatBz = selectMat.BZ;
                            // MatZGFlag is 1 when the dialog's ZGChk box is checked, else 0.
                            s32.MatZGFlag = selectMaterialFrm.ZGChk ? 1 : 0;
                            s32.Ext = selectMat.FDJ;

                            // When HlMatCalc.HasDjs is true for the focused line, MatCyl is set to
                            // 0.
                            if (HlMatCalc.HasDjs(selectHl))
                            {
                                s32.MatCyl = 0;
                            }

                            if (null == TreeList.SelectedNode.Nodes)
                            {
                                TreeList.SetExpanded(TreeList.SelectedNode, true);
                            }

                            // AddBefore returns the line it put in, which replaces selectHl so the
                            // record gets that line and the index it now has in hlList.
                            selectHl = hlList.AddBefore(selectHl, s32);
                            monitor.Add(new HLItemRemoveMemento(hlList, hlList.IndexOf(selectHl), selectHl, false));

                            // The finished event and the self-check run only when a line was
                            // inserted.
                            TreeList.Tag = true;
                            l.RaiseOperaionFinishedEvent();
                            QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.Document);
                        }
                    }

                    // RefreshTreeGrid runs after the locker is disposed, also when nothing was
                    // inserted.
                    RefreshTreeGrid();
                    return monitor.Count == 0 ? null : monitor;
                }
            }

            return null;
        }
    }
}
