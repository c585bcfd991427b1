/*
 * Member-free IView subtype, distinguishing this list view by type alone.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IQdListView : IView
	{
	}
}
