/*
 * Keeps two process-wide measure tables shared by every Product instance and searches them.
 * FindVirtualElement scans the fee items of the fee table first, then the total table, and returns
 * the first one the predicate accepts. ConstructTable.Reset empties a table and reloads it from a
 * project's fee table.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 产品（当前工程）的措施费用表与措施合计表，及其中的费用项
    /// </summary>
    public class Product
    {
        /// <summary>
        /// 措施费用表
        /// </summary>
        public static ConstructTable ConstructFyTable { get; } = new ConstructTable();

        /// <summary>
        /// 措施合计表
        /// </summary>
        public static ConstructTable ConstructHjTable { get; } = new ConstructTable();

        /// <summary>
        /// 两张措施表中第一个满足条件的费用项；没有时为 null
        /// </summary>
        public Element FindVirtualElement(Predicate<Element> match)
        {
            return new[] { ConstructFyTable, ConstructHjTable }
                .SelectMany(t => t.FyItems.Cast<Element>())
                .FirstOrDefault(x => match(x));
        }
        /// <summary>
        /// 产品的单位工程（从模板文字读出时）
        /// </summary>
        public List<Dwgc> Dwgcs { get; } = new List<Dwgc>();
    }

    /// <summary>
    /// 措施表：按一个项目的费用表重建
    /// </summary>
    public class ConstructTable : FyTable
    {
        /// <summary>
        /// 清空后读入项目的费用表；项目没有费用表时为空表
        /// </summary>
        public void Reset(XmItem xm)
        {
            Clear();
            // A project without a fee table leaves this table empty instead of keeping old items;
            // a null xm throws before this check.
            if (xm.FyTable != null)
            {
                LoadFrom(xm.FyTable);
            }
        }
    }
}
