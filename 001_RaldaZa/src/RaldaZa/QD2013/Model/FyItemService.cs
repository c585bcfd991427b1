using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A document's fee items as the measure-fee check looks them up and puts them back: every
    /// fee item of the document's fee tables, found by id.
    /// </summary>
    public class FyItemService
    {
        private readonly Document _document;

        public FyItemService(Document document)
        {
            _document = document;
        }

        private IEnumerable<FyItem> AllItems()
        {
            var tables = _document.FyTables;
            if (tables == null) return Enumerable.Empty<FyItem>();
            return tables.Cast<FyTable>().SelectMany(table => table.FindItems(item => true));
        }

        /// <summary>
        /// The fee item with the id; null when the document holds none.
        /// </summary>
        public FyItem GetFYItemByID(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            return AllItems().FirstOrDefault(item => item.Id == id);
        }

        /// <summary>
        /// The item with the id when the document holds it already (its values are set); else null.
        /// </summary>
        public FyItem GetVariableSetByItemID(string id)
        {
            return GetFYItemByID(id);
        }

        /// <summary>
        /// Puts the fee item back at the end of the document's cost summary table.
        /// </summary>
        public void AddFyItem(FyItem item)
        {
            FyTable table = _document.Fylist;
            table.FyItems.Add(item);
            _document.DirtyFlags.Dirty = true;
        }
    }
}
