/*
 * Dialog view that is shown over an owner, can be closed, and can ask for a folder path.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IAddProjectView : IView
	{
		void Close();

		void ShowDialog(object owner);

		string ShowFolderBrowserDialog();
	}
}
