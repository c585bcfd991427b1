/*
 * Adds a new child fee under the focused node, using the same parent-level test as the add
 * command. Outside template level, the target list is the FyList the node shows, or else the
 * FyItems of the fee it shows. The item is appended and added under the focused node. At template
 * level, a TemplateListFile template gets two FyLib items and all top rows rebuilt; any other
 * template gets a FeeConfigFileIO item appended to the focused list. Every path returns a memento.
 */
using System.Linq;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.FeeConfig;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 增加子项命令
    /// </summary>
    [Cmd("取费设置.增加子项")]
    public class 增加子项 : FeeConfigViewAction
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
                // template). The new item becomes a child of the focused node: of the list it shows,
                // or of the fee's sub-fees when the node shows a fee without any.
                if (ZhfyTreeList.FocusedNode.ParentNode != null && Store.ElementMap[ZhfyTreeList.FocusedNode.ParentNode.GetDisplayValue(ZhfyTreeList.Columns["column_6"]).ToStr()].Parent != Store.config)
                {
                    // The direct cast throws when the node shows neither an FyList nor an FyItem.
                    FyList list = ZhfyTreeList.FocusedNode.GetDisplayElement() as FyList ?? ((FyItem)ZhfyTreeList.FocusedNode.GetDisplayElement()).FyItems;
                    #region press
                    FyItem newItem = FeeConfigFileIO.CreateNewItem();
                    // The item is put into the data list before AddElement builds its node under
                    // the focused row.
                    list.DataList.Add(newItem);

                    this.DocumentView.AddElement(newItem, list, ZhfyTreeList.FocusedNode);
                    return Store.CreateMemento();
                    #endregion
                }
                else
                {
                    // At template level the focused row is expected to show an FyList.
                    FyList list = ZhfyTreeList.FocusedNode.GetDisplayElement() as FyList;
                    #region press
                    if (Store.enumFeeTemplateType == enumFeeTemplateInfoType.TemplateListFile)
                    {
                        FyItem newItem = CSLib.Utility.FyLib.get_new_item();
                        list.DataList.Add(newItem);
                        list.DataList.Add(CSLib.Utility.FyLib.get_new_item());
                        // The first child of each top row is emptied, and each top row's element
                        // is reinserted with "fy", so the tree shows the two new items.
                        this.ZhfyTreeList.Nodes.ToList().ForEach(p => p.Nodes[0].Nodes.Clear());

                        this.ZhfyTreeList.Nodes.ToList().ForEach(
                            p =>
                            {
                                this.DocumentView.InsertElementNode(p.GetDisplayElement(), null, 0, "fy");
                            });
                        return Store.CreateMemento();
                    }
                    else
                    {
                        FyItem newItem = FeeConfigFileIO.CreateNewItem();
                        list.DataList.Add(newItem);

                        this.DocumentView.AddElement(newItem, list, ZhfyTreeList.FocusedNode);
                        return Store.CreateMemento();
                    }
                    #endregion
                }
            });
        }
    }
}
