/*
 * Extension helpers for the material tree. One adds to a child list without duplicates, one
 * rebinds the page's ClhzDataModel, and one deletes the selection. The delete marks lines as
 * Deleted and hides selected summary rows. It records a history command whose undo closure
 * restores each line's earlier Deleted flag and shows the rows again. Both the delete and its undo
 * refresh the same model, which is taken from the tree's ActionDocument workspace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Actions.HistoryCommands;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 合并材料、删除用到的下级列表与材料树的操作
    /// </summary>
    public static class ClhzTreeExtensions
    {
        /// <summary> 把 item 加为下级（已有时不再加） </summary>
        public static void AddNew(this List<ClHzItem> children, ClHzItem item)
        {
            // Contains uses the item's equality, so adding one item twice leaves a single entry.
            if (!children.Contains(item))
                children.Add(item);
        }

        /// <summary> 材料汇总页按汇总项现在的显示重新绑定材料树（list 为改动了的下级） </summary>
        public static void RebuildList(this cxTreeList tree, List<ClHzItem> list)
        {
            // The list argument is not read: the whole data source is refreshed. Nothing happens
            // when the workspace's current data is not a ClhzDataModel.
            var workspace = tree.ActionDocument as IDocumentWorkspace;
            var model = workspace == null ? null : workspace.CurrentData as ClhzDataModel;
            if (model != null)
                model.UpdateDataSource();
        }

        /// <summary>
        /// 删除材料树中选中且 allow 许可的内容并记入撤销：汇总项不再显示，其汇总的消耗量标为删除；消耗量标为删除
        /// </summary>
        public static void DeleteAndStoreSelects(this cxTreeList tree, Func<Element, bool> allow)
        {
            var workspace = tree.ActionDocument as IDocumentWorkspace;
            var model = workspace == null ? null : workspace.CurrentData as ClhzDataModel;
            var rows = new List<ClHzItem>();
            var lines = new List<HLItem>();
            // ToList copies the selection before any flag changes. A selected summary row brings
            // in all of its hlItems, so its lines are deleted with it even when they were not
            // selected one by one.
            foreach (Element item in tree.GetSelection().ToList())
            {
                if (!allow(item))
                    continue;
                var row = item as ClHzItem;
                if (row != null)
                {
                    rows.Add(row);
                    lines.AddRange(row.hlItems);
                }
                else if (item is HLItem)
                    lines.Add((HLItem)item);
            }
            if (rows.Count == 0 && lines.Count == 0)
                return;
            // Distinct drops a line that was picked twice, directly and through its row, which
            // would otherwise make ToDictionary throw on the duplicate key. The stored value is
            // the flag from before this call, so a line that was already deleted stays deleted
            // after undo.
            var deletedBefore = lines.Distinct().ToDictionary(line => line, line => line.Deleted);
            foreach (var line in deletedBefore.Keys)
                line.Deleted = true;
            // Rows are only hidden, not removed, and undo just sets Visible back to true.
            rows.ForEach(row => row.Visible = false);
            if (tree.ActionDocument != null)
            {
                // The undo closure captures rows, deletedBefore and model. Without an
                // ActionDocument nothing is recorded and the document is not marked modified.
                tree.ActionDocument.History.AddCommand(new CommandHistory(tree.ActionDocument, "材料汇总.删除", delegate(IDocumentWorkspace work, IHistoryMemento memento)
                {
                    foreach (var pair in deletedBefore)
                        pair.Key.Deleted = pair.Value;
                    rows.ForEach(row => row.Visible = true);
                    if (model != null)
                        model.UpdateDataSource();
                }));
                if (tree.ActionDocument.Document != null)
                    tree.ActionDocument.Document.IsModified = true;
            }
            // The refresh runs even when no history entry was recorded.
            if (model != null)
                model.UpdateDataSource();
        }
    }
}
