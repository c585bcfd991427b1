/*
 * Report view that is shown as a dialog over the given owner.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IReportView : IView
	{
		void ShowDialog(object owner);
	}
}
