using QB.Core.DataModels;

namespace QB.Core.ViewModels
{
    /// <summary>
    /// The active row of a bill list.
    /// </summary>
    public class QdListItem
    {
        public QuantityDetailListItem Item { get; set; }

        public override string ToString()
        {
            return Item == null ? string.Empty : Item.ToString();
        }
    }
}
