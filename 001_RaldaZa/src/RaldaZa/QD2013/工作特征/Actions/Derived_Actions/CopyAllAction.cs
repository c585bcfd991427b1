/*
 * Records the focused row as the copy source in Doc.CopyNode and, for a template copy, loads the
 * template into the row's item. The copy kind comes from a DockingCopyItem built on the current
 * temporary workspace. The callback returns null in every branch.
 */
using System;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;


namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.复制全部")]
    public class CopyAllAction : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return TreeListOperationAction.ExecCopyAll(this, work =>
            {
                DockingCopyItem frm = new DockingCopyItem(Doc.GetCurrentTempWorkSpace());
                frm.SetTreeList(OperatingTreeList);
                //得到当前树节点
                TreeListNode selectedNode =OperatingTreeList.FocusedNode;

                if (selectedNode == null)
                {
                    return null;
                }
                CopyType copyType = frm.CopyType;

                // This is set before any branch, so every copy kind leaves the focused row in
                // CopyNode.
                Doc.CopyNode = selectedNode;//得到工具栏
                if (copyType == CopyType.模板)
                {
                    XmItem tmpTzItem = Doc.CopyNode.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;
                    XmItem issueItem = selectedNode.GetValue(WorkfeaturesTreelst.CoulmsValue.XMBH.ToString()) as XmItem;
                    //选择的工程量项目
                    if (issueItem.Type != StaticMethod.SelectItemType)
                    {
                        decimal gcl = Convert.ToDecimal(StaticMethod.GetSXJA(tmpTzItem));//要复制的工作量
                        string res = CheckCopyCanUse(OperatingTreeList, gcl, issueItem, selectedNode);
                        if (string.IsNullOrEmpty(res))
                        {
                            return null;
                        }
                    }
                    ModuleTemplateParseTool.LoadTheXmItemFromTempleCloneWithSortAndClassIdType(tmpTzItem.Parent, issueItem, Doc.CopyNode.ParentNode, null);
                }
                if (copyType == CopyType.本地)
                {
                    // With a null XmItem, the local copy stores the node argument, which here is
                    // the focused row again.
                    Menu_CopyAction_ForLocal(selectedNode, null, selectedNode);
                }
                if (copyType == CopyType.其它清单)
                {
                    Menu_CopyAction_ForOther(selectedNode, null, selectedNode);
                }
                return null;
            });
        }

    }
}
