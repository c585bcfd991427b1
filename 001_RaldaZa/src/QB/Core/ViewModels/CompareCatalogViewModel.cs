/*
 * Holds the state of a catalog comparison for an ICompareCatalogView: the raw differences between
 * catalogs, the result rows built for display, and the row currently selected. All three are plain
 * settable properties, and the class is exported through MEF for composition.
 */
using QB.Core.DataModels;
using QB.Core.Views;
using QB.Fx.Applications;
using QB.Model;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace QB.Core.ViewModels
{
	/// <summary>
	/// 对比清单美化viewModel
	/// </summary>
	[Export]
	public class CompareCatalogViewModel : ViewModel<ICompareCatalogView>
	{
		/// <summary>
		/// 对比清单差异集合
		/// </summary>
		public List<Difference<Catalog>> Differences { get; set; }

		/// <summary>
		/// 对比清单结果集合
		/// </summary>
		public IList<CatalogCompareResultDataModel> Results { get; set; }

		/// <summary>
		/// 选中项
		/// </summary>
		public CatalogCompareResultDataModel SelectItem { get; set; }

		public void ChangeBinding()
		{
		}

		public void ShowDetails(CatalogCompareResultDataModel result)
		{
		}
	}
}
