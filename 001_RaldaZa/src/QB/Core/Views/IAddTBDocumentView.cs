/*
 * Dialog view contract that is shown over an owner window and then closed.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IAddTBDocumentView : IView
	{
		void ShowDialog(object owner);

		void Close();
	}
}
