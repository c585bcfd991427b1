using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>
    /// A row of the bill list: the bill item and the catalog it stands in.
    /// </summary>
    public class QuantityDetailListItem
    {
        public XmItem XmItem { get; set; }

        public Catalog Catalog { get; set; }

        public override string ToString()
        {
            return XmItem == null ? string.Empty : XmItem.BH + " " + XmItem.MC;
        }
    }
}
