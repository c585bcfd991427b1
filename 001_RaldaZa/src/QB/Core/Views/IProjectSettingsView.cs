/*
 * Settings dialog view whose ShowDialog returns a bool and that can be closed.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IProjectSettingsView : IView
	{
		bool ShowDialog(object owner);

		void Close();
	}
}
