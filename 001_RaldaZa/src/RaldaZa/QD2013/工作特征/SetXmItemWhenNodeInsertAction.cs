/*
 * Edits an item's feature list for tree inserts and cover-pastes, reporting each edit to the undo
 * recorder before making it. SetXmItemWhenNodeInsert creates a missing XmTz or list, appends a new
 * top-level item with a free key and then reorders. SetCoverPasteXmItem copies fields from source
 * onto target in place.
 */
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 工作特征树增加、覆盖粘贴节点时对项目特征（XmTz.XmTzItems）的修改；每个修改先报给撤销记录（MementoMonitorVistor）
    /// </summary>
    public static class SetXmItemWhenNodeInsertAction
    {
        /// <summary>
        /// 给项目加一个顶层特征（描述为 text，值为空），放在特征列表的最后；项目为空时不做任何事
        /// </summary>
        public static XmTzItem SetXmItemWhenNodeInsert(XmItem xmItem, string gcl, string text)
        {
            if (xmItem == null)
                return null;
            if (xmItem.XmTz == null)
                xmItem.XmTz = new XmTz { XmTzItems = new GcKeyValueList<XmTzItem>() };
            if (xmItem.XmTz.XmTzItems == null)
                xmItem.XmTz.XmTzItems = new GcKeyValueList<XmTzItem>();
            GcKeyValueList<XmTzItem> list = xmItem.XmTz.XmTzItems;
            // The new key is the next free top-level number: "1", "2", ...
            int no = list.Count(p => p.ParentGC != null && p.ParentGC.Key == "Root") + 1;
            // Example: two Root children plus an item already keyed "3" give no = 3, which is
            // taken, so the loop moves to 4. Keys under any parent are checked, not only top-level
            // ones.
            while (list.Any(p => p.GC != null && p.GC.Key == no.ToString()))
                no++;
            var item = new XmTzItem { MC = text ?? string.Empty, Ms = string.Empty, Type = string.Empty, GC = new KeyValue { Key = no.ToString() }, ParentGC = new KeyValue { Key = "Root" } };
            // Snapshot taken before Add, so undo restores the list without the new item.
            MementoMonitorVistor.Notify(() => new FeatureListMemento(xmItem.XmTz));
            list.Add(item);
            // Called after Add so the new item is part of the reordering.
            XmKeyValueOperation.OrderByTzxx(xmItem);
            return item;
        }

        /// <summary>
        /// 以 source 的描述、值、类型、单位和文字覆盖列表中的 target（target 的位置和键不变）；target 不在列表中时不做任何事
        /// </summary>
        public static void SetCoverPasteXmItem(IElementList list, XmTzItem target, XmTzItem source)
        {
            if (list == null || target == null || source == null || !list.Contains(target))
                return;
            // Only properties are snapshotted and the list is untouched, so target keeps its
            // position, GC and ParentGC.
            MementoMonitorVistor.Notify(() => new ElementPropsMemento(target));
            target.MC = source.MC;
            target.Ms = source.Ms;
            target.Type = source.Type;
            target.Unit = source.Unit;
            target.Text = source.Text;
            target.Tips = source.Tips;
        }
    }
}
