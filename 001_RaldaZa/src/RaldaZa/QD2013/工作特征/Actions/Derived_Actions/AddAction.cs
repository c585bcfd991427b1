/*
 * Adds a feature to the item shown in the 工作特征 branch, then updates the group row the new feature
 * lands in. The work runs inside TreeListOperationAction.ExecAdd's callback, which returns
 * work.Memento only when that group row is found. After the data refresh, every child of the group
 * gets its rule tips. Each 待分配 child also gets the parent TzKey's allocated text spliced into it,
 * and its type is renamed to 已分配.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.增加")]
    public class AddAction : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {

            return TreeListOperationAction.ExecAdd(this, work =>
            {

                // CheckTreeList throws when there is no tree or no selection, so nothing below
                // runs on an empty selection.
                CheckTreeList();
                //得到工料分解树节点
                TreeListNode node = GetLastView().GetTreeListBranchNode(WorkfeaturesTreelst.TreeBranch.工作特征);
                if (node == null)
                {
                    return null;
                }
                // The branch row's XMBH cell holds the XmItem that receives the new feature.
                XmItem xmItem = node.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;

                //得到当前选中的树节点
                node = OperatingTreeList.FocusedNode;
                if (node == null)
                {
                    return null;
                }
                //得到当前选择节点的工程量
                string gcl = node.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as string;//得到当前节点的工程量

                // The feature is added to the model first. The refresh rebuilds the rows so that
                // FindNodeByTag can find and focus the new row. The group lookup after that starts
                // from the focused row, so this order matters.
                XmTzItem added = SetXmItemWhenNodeInsertAction.SetXmItemWhenNodeInsert(xmItem, gcl, string.Empty);
                Doc.RefreshData();
                FocuseThisNode(OperatingTreeList.FindNodeByTag(added));
                TreeListNode bandNode = Doc.GetCurXmTzNode(OperatingTreeList.FocusedNode);
                if (bandNode != null)
                {
                    List<XmTzItem> allocatedStringItemList = new List<XmTzItem>();
                    /*  清单特征增加后进行的事件
                     */
                    WorkFeaturesBandHelper workFeaturesBandHelper = new WorkFeaturesBandHelper();
                    workFeaturesBandHelper.SetTreelist(OperatingTreeList);
                    workFeaturesBandHelper.SetController(Doc.MainWorkSpace.GetActiveController());
                    workFeaturesBandHelper.SetDocumentWorkSpace(Doc);
                    foreach (TreeListNode item in bandNode.Nodes)
                    {
                        if (item.Tag is XmTzItem tagitem)
                        {
                            // Tips are looked up from the type as it is before the rename below,
                            // so a 待分配 child gets the tips of its 待分配 type.
                            workFeaturesBandHelper.AddNodeHandle(tagitem.Type.ToString(), tagitem);
                            if (tagitem.Type == XmTzItemType.待分配工作特征.ToString() 
                                || tagitem.Type == XmTzItemType.待分配备选项.ToString() 
                                || tagitem.Type == XmTzItemType.待分配专业措施特征.ToString() 
                                || tagitem.Type == XmTzItemType.待分配分项特征.ToString())
                            {
                                allocatedStringItemList.Add(tagitem);
                                // The parent TzKey's allocated text goes in right after the first
                                // 数据值 in the child's text. For example, Text "数据值" with allocated
                                // text "ABC" becomes "数据值ABC".
                                tagitem.Text = tagitem.Text.Insert(tagitem.Text.IndexOf(XmTzItemType.数据值.ToString()) + XmTzItemType.数据值.ToString().Length, ((TzKey)item.ParentNode.Tag).GetAllocatedOrdinaryCharacteristicText());
                                // String.Replace changes 待分配工作特征 to 已分配工作特征, and likewise for the
                                // other three types.
                                tagitem.Type = tagitem.Type.Replace("待分配", "已分配");
                            }
                        }
                    }
                    // Focus moves to the group row and the changed rows are redrawn so that their
                    // new texts show. With no 待分配 child, nothing is redrawn.
                    if (allocatedStringItemList.Count > 0)
                    {
                        OperatingTreeList.FocusedNode = bandNode;
                        foreach (var item in allocatedStringItemList)
                        {
                            OperatingTreeList.View.InvalidateNode(OperatingTreeList.FindNodeByTag(item));
                            OperatingTreeList.View.InvalidateNode(bandNode);
                        }
                    }
                    return work.Memento;
                }
                // When no group row is found for the new feature, the callback returns null
                // instead of work.Memento.
                return null;
            });

        }
    }
}
