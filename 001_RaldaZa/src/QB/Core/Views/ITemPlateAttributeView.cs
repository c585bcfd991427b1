/*
 * Dialog view that returns a bool from ShowDialog and has an explicit close call.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface ITemPlateAttributeView : IView
	{
		bool ShowDialog(object owner);

		void Close();
	}
}
