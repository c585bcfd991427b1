namespace RaldaZa.QD2013.Model.HYGL
{
    /// <summary>
    /// 价格行: an item's row in the price table; its parent row is the row of the item it is part of.
    /// </summary>
    public class PriceRow
    {
        public PriceRow(HLItem item)
        {
            Item = item;
            IsDefaultCl = true;
            HLItem parent = item == null ? null : item.ReversalParent<HLItem>(false);
            ParentRow = parent == null ? null : new PriceRow(parent);
        }

        /// <summary>
        /// Rebuilds target from its item: the item's cost is calculated anew (with source's price
        /// when a source row is given); isDefaultCl marks the row as priced by the default rule.
        /// </summary>
        public PriceRow(Document document, PriceRow target, PriceRow source, bool isDefaultCl)
        {
            Item = target == null ? null : target.Item;
            if (Item == null)
                return;
            if (source != null && source.Item != null && source.Item != Item)
            {
                Item.DJ = source.Item.DJ;
                Item.Da = source.Item.Da;
            }
            target.IsDefaultCl = isDefaultCl;
            Recalculate(document, Item, true);
        }

        public HLItem Item { get; private set; }

        public PriceRow ParentRow { get; set; }

        /// <summary>
        /// The row's price was set by the default material rule (not by hand).
        /// </summary>
        public bool IsDefaultCl { get; set; }

        /// <summary>
        /// How many rows are above the row.
        /// </summary>
        public static int GetLevel(PriceRow row)
        {
            int level = 0;
            for (PriceRow up = row == null ? null : row.ParentRow; up != null; up = up.ParentRow)
                level++;
            return level;
        }

        /// <summary>
        /// The item's cost is to be calculated anew; withParents: the items it is part of too.
        /// </summary>
        public static void Recalculate(Document document, HLItem item, bool withParents)
        {
            if (document == null || item == null)
                return;
            document.RecalculateCost(item);
            if (withParents)
                for (HLItem up = item.ReversalParent<HLItem>(false); up != null; up = up.ReversalParent<HLItem>(false))
                    document.RecalculateCost(up);
        }
    }
}
