namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The rate a fee item takes (FyItem.FlOnUse), as a catalog resets it when its rule changes
    /// (GcCatalog.ResetFyTableFl).
    /// </summary>
    public class FyFlOnUse
    {
        private readonly FyItem _item;

        public FyFlOnUse(FyItem item)
        {
            _item = item;
        }

        /// <summary>
        /// Whether the rate belongs to an HL item.
        /// </summary>
        public bool IsHl()
        {
            return _item.HL;
        }

        /// <summary>
        /// Puts the item's quota rate (OriFl) back as its rate; a rate without a quota rate stays.
        /// </summary>
        public void Init()
        {
            // Written as the rate's text: FL takes a 0 for "keep the rate".
            if (_item.OriFl.HasValue)
                _item.FLBL = _item.OriFl.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
