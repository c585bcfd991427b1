/*
 * Dialog view with a bool outcome and prompts that return export and import paths.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IProjectListView : IView
	{
		bool ShowDialog(object owner);

		string ShowExportDialog();

		string ShowImportDialog();

		void Close();
	}
}
