/*
 * Settings view that can be shown over an owner either as a dialog or through Show.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IZYSettingsView : IView
	{
		void ShowDialog(object owner);

		void Show(object owner);
	}
}
