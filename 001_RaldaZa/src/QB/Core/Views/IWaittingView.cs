/*
 * Waiting view shown over an owner and closed through ClosethreadView.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IWaittingView : IView
	{
		void ShowDialog(object owner);

		void ClosethreadView();
	}
}
