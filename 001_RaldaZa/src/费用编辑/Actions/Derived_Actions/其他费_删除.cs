using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using 费用编辑.Forms;
using System.Collections.Generic;
using System.Linq;
namespace 费用编辑.Actions.Derived_Actions
{
    [Cmd("费用编辑.其他费_删除")]
    public class 其他费_删除 : FeeViewAction< IBaseFeeFormExpansion>
    {
        /// <summary>
        /// "F-其他费用-管理费" is only hidden. An other-fee item that meets the code rules is hidden,
        /// flagged NeedDelete, and its tree node is hidden. An IsBdOtherFy item named "坝后电站" is
        /// only hidden. A fee of no "其他费用" group is deleted (a step). Everything else returns null.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            FyItem item = GetFirstDocumentAsT(workspace).GetCurFyItem();
            if (item != null)
            {
                // The parent is looked up only among top-level items.
                FyItem fyItem = GetFirstDocumentAsT(workspace).FyTable.FyItems.Where(q => q.Code== item.Pcode).FirstOrDefault();
                // The parent code must be longer than 2 characters and the item code longer than
                // 6, the same rule the insert commands use.
                bool isExe = fyItem != null && fyItem.Objname == "其他费用" && fyItem.Code.Length > 2 && item.Code.Length > 6;

                // This is checked before the other rules, so this code is always only hidden.
                if(item.Code=="F-其他费用-管理费")
                {
                    return new Memento(workspace, null, () =>
                   {
                       item.SetPropertyValue(Element.Propertyname_IsVisble, false);
                   });
                }

                if (isExe && item.IsBdOtherFy && fyItem != null)
                    return new Memento(workspace, null,
                        () =>
                        {
                            item.SetPropertyValue(Element.Propertyname_IsVisble, false);
                            item.SetPropertyValue(Element.Propertyname_NeedDelete, true);

                            // The node of the current fee is the view's focused node.
                            var treenode = FyView.CurrentNode;
                            if (treenode != null)
                            {
                                treenode.Visible = false;
                                // Focus moves to the parent so it does not rest on a hidden node.
                                treenode.TreeList.FocusedNode = treenode.ParentNode;
                            }
                        });
               if(item.IsBdOtherFy && item.Objname == "坝后电站")
                    return new Memento(workspace, null, () =>
                    {
                        item.SetPropertyValue(Element.Propertyname_IsVisble, false);
                    });
                // A fee of no 其他费用 group (one the page added) is taken out of its list.
                FyItem owner = item.Parent as FyItem;
                if (!isExe && (owner == null || owner.Objname != "其他费用"))
                    return Deleted(FyView.FyTable.FyItems, FyView.CurrentNode);
            }

            return null;
        }
    }

}
