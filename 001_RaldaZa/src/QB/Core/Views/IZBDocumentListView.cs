/*
 * List view that asks for a file and returns its path as a string.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IZBDocumentListView : IView
	{
		string ShowOpenFileDialog();
	}
}
