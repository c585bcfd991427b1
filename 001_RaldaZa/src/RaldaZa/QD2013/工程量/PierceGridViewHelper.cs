/*
 * Walks a snapshot of the bill list while inserting catalog rows into the live list, and keeps the
 * last chapter code seen in one variable so that a new catalog appears only where the chapter
 * changes.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量
{
    /// <summary>
    /// 清单表格上按清单编码建立目录（分部）节点
    /// </summary>
    public static class PierceGridViewHelper
    {
        /// <summary>
        /// 目录节点的编码：清单编码的前四位（专业与章）
        /// </summary>
        public const int CatalogCodeLength = 4;

        /// <summary>
        /// 在 table 中为表格所选行的清单建立目录节点：依次看各项，一项清单编码的前四位与前面最近的目录节点（或上一项清单）的不同时，
        /// 在它之前放一个目录节点（XmType 为 Catalog，编码为这四位，名称为"分部"加这四位）。没有选行时看全部的项。
        /// </summary>
        public static void CreateCatalog(XmList table, cxTreeList grid, object options)
        {
            if (table == null)
                return;
            var selected = new HashSet<XmItem>(grid == null ? new List<XmItem>() :
                grid.Selection.Cast<TreeListNode>().Select(node => node.Tag as XmItem).Where(item => item != null));
            string last = null;
            // Iterating a copy keeps the inserts below from disturbing the enumeration.
            foreach (XmItem item in table.ToList())
            {
                if (item.XmType == XmElementType.Catalog)
                {
                    // An existing catalog resets the tracked chapter, so items right after catalog
                    // 0101 get no second 0101 catalog.
                    last = item.BH;
                    continue;
                }
                string code = (item.BH ?? "").Trim();
                // Skipped items leave last unchanged: with items 010101001 and 010101002 and only
                // the second selected, the catalog goes before the second.
                if (code.Length < CatalogCodeLength || (selected.Count > 0 && !selected.Contains(item)))
                    continue;
                string chapter = code.Substring(0, CatalogCodeLength);
                if (chapter == last)
                    continue;
                var catalog = new XmItem { BH = chapter, MC = "分部" + chapter };
                catalog.XmType = XmElementType.Catalog;
                // IndexOf is looked up each time because earlier inserts shift the positions.
                table.Insert(table.IndexOf(item), catalog);
                last = chapter;
            }
        }
    }
}
