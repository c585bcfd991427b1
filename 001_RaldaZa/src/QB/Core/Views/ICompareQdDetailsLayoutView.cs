/*
 * Layout dialog view with a single call that shows it over an owner.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface ICompareQdDetailsLayoutView : IView
	{
		void ShowDialog(object owner);
	}
}
