/*
 * List view shown as a dialog over the given owner; it has no other members.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IJgclListView : IView
	{
		void ShowDialog(object owner);
	}
}
