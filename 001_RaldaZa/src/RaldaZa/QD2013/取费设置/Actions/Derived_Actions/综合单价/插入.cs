using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 插入命令
    /// </summary>
    [Cmd("取费设置.插入")]
    public class 插入 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                // The same parent-level test as the add command (a top row stands under the
                // template). It chooses between the parent list and the focused list.
                if (ZhfyTreeList.FocusedNode.ParentNode != null && Store.ElementMap[ZhfyTreeList.FocusedNode.ParentNode.GetDisplayValue(ZhfyTreeList.Columns["column_6"]).ToStr()].Parent != Store.config)
                {
                    TreeListNode focusedNode;
                    FyList selList;
                    FyItem selectItem;
                    // The new item is inserted before the focused fee in its list, its node before the fee's
                    // (a focused row showing a fee's sub-fees: at their end, under it).
                    if (GetSelectFyItem(out focusedNode, out selList, out selectItem))
                    {
                        FyItem newItem = FeeConfigFileIO.CreateNewItem();
                        selList.DataList.Insert(selectItem == null ? selList.Count : selList.IndexOf(selectItem), newItem);
                        TreeListNode node = this.DocumentView.AddElement(newItem, selList, selectItem == null ? focusedNode : focusedNode.ParentNode);
                        if (selectItem != null)
                            ZhfyTreeList.SetNodeIndex(node, focusedNode.Index);
                        return Store.CreateMemento();
                    }
                }
                else
                {
                    // The focused node must show an FyList.
                    FyList list = ZhfyTreeList.FocusedNode.GetDisplayElement() as FyList;
                    FyItem newItem = FeeConfigFileIO.CreateNewItem();
                    list.DataList.Add(newItem);

                    DocumentView.AddElement(newItem, list, ZhfyTreeList.FocusedNode);
                    return Store.CreateMemento();
                }
                return null;
            });
        }
    }
}
