using System.Collections;
using System.Collections.Generic;
using System.Linq;
using QB.Core.Evaluations;

namespace QB.Model
{
    /// <summary>A catalog as a bid comparison reads it: its sub-catalogs, values and rows.</summary>
    public partial class Catalog
    {
        public List<Catalog> ChildCatalogs
        {
            get { return Catalogs ?? new List<Catalog>(); }
        }

        public IEnumerable<EntityBase> Children
        {
            get { return ChildCatalogs.Cast<EntityBase>(); }
        }

        /// <summary>Its code and name.</summary>
        public List<string> Values
        {
            get { return new List<string> { BH, MC }; }
        }

        /// <summary>Its fee rows as values (number, name, amount), keyed by its path.</summary>
        public ICatalogChildrenProvider Items
        {
            get { return new CatalogRows(this); }
        }
    }
}
