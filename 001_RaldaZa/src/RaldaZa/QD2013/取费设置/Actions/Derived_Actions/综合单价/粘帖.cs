/*
 * Adds one new fee item to the focused fee list for each line of clipboard text, then refreshes
 * the template view and returns a memento as the undo step.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 粘帖命令
    /// </summary>
    [Cmd("取费设置.粘帖")]
    public class 粘帖 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行：剪贴板上的费用（每行“费用代码、名称、计算基础、费率”以制表符分开）加在焦点费用之后
        /// （焦点为费用列表时加在其末尾）
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                if (!Clipboard.ContainsText() || ZhfyTreeList.FocusedNode == null)
                {
                    return null;
                }
                DevExpress.XtraTreeList.Nodes.TreeListNode node;
                FyList list;
                FyItem selectItem;
                // Nothing is pasted unless the focus is a list node with children, or an FyItem
                // under a list node.
                if (!GetSelectFyItem(out node, out list, out selectItem))
                {
                    return null;
                }
                // Both CRLF and LF line ends are accepted, and blank lines are dropped, so a
                // trailing newline adds no empty item.
                var lines = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                // For example, with the item at index 2 focused, the first line goes to 3 and the
                // next to 4, keeping the clipboard order.
                int at = selectItem == null ? list.Count : list.IndexOf(selectItem) + 1;
                foreach (var line in lines)
                {
                    var cells = line.Split('\t');
                    FyItem item = FeeConfigFileIO.CreateNewItem();
                    item.费用代码 = cells[0];
                    item.MC = cells.Length > 1 ? cells[1] : "";
                    item.Jsjg = cells.Length > 2 ? cells[2] : null;
                    double fl;
                    // A missing or unparsable rate leaves FL as CreateNewItem set it.
                    if (cells.Length > 3 && double.TryParse(cells[3], out fl))
                        item.FL = fl;
                    list.Insert(at++, item);
                }
                Store.RefreshMBShow();
                return Store.CreateMemento();
            });
        }
    }
}
