/*
 * Holds the catalog comparison results that a comparison view binds to, as a settable list.
 */
using QB.Core;
using QB.Core.DataModels;
using System.Collections.Generic;

namespace QB.App.Lite
{
	public class CompareCatalogViewModel
	{
		public CompareCatalogViewModel()
		{
		}

		public IList<CatalogCompareResultDataModel> Results { get; set; }
	}
}
