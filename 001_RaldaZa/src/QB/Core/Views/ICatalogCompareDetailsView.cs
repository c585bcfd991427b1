/*
 * Dialog view with one call that shows it over a given owner.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface ICatalogCompareDetailsView : IView
	{
		void ShowDialog(object owner);
	}
}
