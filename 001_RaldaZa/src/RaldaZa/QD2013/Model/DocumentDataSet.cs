using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 按标识查找一个文件中的元素
    /// </summary>
    public class DocumentDataSet
    {
        private readonly Document document;

        public DocumentDataSet(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// 上级元素的标识为 parentIdent 的元素（按文件中的顺序）: the document's elements, then the rows of its and its
        /// catalogs' fee tables (a fee's sub-fees among them)
        /// </summary>
        public IEnumerable<Element> FindElementsByParentIdent(long parentIdent)
        {
            return this.document.OfClass<Element>(false)
                .Concat(this.FeeRows())
                .Where(element => element.Parent != null && element.Parent.Ident == parentIdent)
                .ToList();
        }

        /// <summary>
        /// The rows of the fee tables of the document and of every catalog under it, each row before the rows under it.
        /// </summary>
        private IEnumerable<Element> FeeRows()
        {
            var tables = new List<FyTable>();
            this.document.ForEachCatalogs<GcCatalog>(catalog =>
            {
                if (catalog.FyTables != null)
                    tables.AddRange(catalog.FyTables.Where(table => table.FyItems != null));
            }, true);
            return tables.SelectMany(table => table.FyItems.SelectMany(row => row.GetChildItemsFromThis()));
        }
    }
}
