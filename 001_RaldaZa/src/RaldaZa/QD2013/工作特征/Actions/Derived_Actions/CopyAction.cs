/*
 * Copies the focused work feature in one of three modes read from a DockingCopyItem built on the
 * current temporary workspace. The command finds the feature group row above the focused node and
 * stores the group above its parent in Doc.CopyNode for a later paste. It then either clones from
 * that template group through ModuleTemplateParseTool or hands off to the local or other-list copy
 * routines. Every path returns null, so a copy leaves no undo record.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    /// <summary>
    /// Copies the focused feature in the mode set on DockingCopyItem: template, local or other bill
    /// list.
    /// </summary>
    [Cmd("工作特征.复制")]
    public class CopyAction : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecCopy(this, work =>
            {
                DockingCopyItem frm = new DockingCopyItem(Doc.GetCurrentTempWorkSpace());
                frm.SetTreeList(OperatingTreeList);
                //得到当前树节点
                TreeListNode selectedNode = OperatingTreeList.FocusedNode;
                // A null focus ends the command before Doc.CopyNode is set, so an earlier copy
                // stays available to paste.
                if (selectedNode == null)
                {
                    return null;
                }
                CopyType copyType = frm.CopyType;

                TreeListNode node = Doc.GetCurXmTzNode(selectedNode);
                if (node == null)
                {
                    return null;
                }
                // CopyNode is set to the feature group of the focused node's parent; the local and
                // other-list copies then keep the copied row in it for a paste.
                Doc.CopyNode = Doc.GetCurXmTzNode(selectedNode.ParentNode);//得到工具栏，后赋值为当前的父节点，在复制其它项目时候得到要得到的特征树
                XmItem xmItem = node.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;
                if (copyType == CopyType.模板)
                {
                    //得到特征树
                    XmItem tmpTzItem = Doc.CopyNode.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;
                    //选择的工程量项目
                    if (xmItem.Type != StaticMethod.SelectItemType)
                    {
                        //检查要复制的工程量是否能超出了，如果是 则推出
                        decimal gcl2 = Convert.ToDecimal(StaticMethod.GetSXJA(tmpTzItem));

                        // CheckCopyCanUse is given the template item's quantity; a null or empty
                        // answer cancels the copy, so nothing is cloned.
                        string res = CheckCopyCanUse(OperatingTreeList, gcl2, xmItem, node);
                        if (string.IsNullOrEmpty(res))
                        {
                            return null;
                        }
                    }
                    // When the focused row is a group row its Tag is no XmTzItem, so only is null
                    // and every feature of the template item is appended to xmItem; a focused
                    // feature copies just itself.
                    ModuleTemplateParseTool.LoadTheXmItemFromTempleCloneWithSortAndClassIdType(tmpTzItem.Parent, xmItem, Doc.CopyNode.ParentNode, selectedNode.Tag as XmTzItem);
                }
                if (copyType == CopyType.本地)
                {
                    Menu_CopyAction_ForLocal(selectedNode, xmItem, node);
                }
                if (copyType == CopyType.其它清单)
                {
                    Menu_CopyAction_ForOther(selectedNode, xmItem, node);
                }

                return null;
            });
        }
    }

}
