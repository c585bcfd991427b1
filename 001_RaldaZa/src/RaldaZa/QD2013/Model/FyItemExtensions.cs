namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Fee-item edits reached through an item's parent element.
    /// </summary>
    public static class FyItemExtensions
    {
        /// <summary>
        /// A new fee item among the parent's items, just before the given one (see FyItem.Insert);
        /// null when that item is in no list.
        /// </summary>
        public static FyItem Insert(this Element parent, FyItem position)
        {
            return position.Insert();
        }
    }
}
