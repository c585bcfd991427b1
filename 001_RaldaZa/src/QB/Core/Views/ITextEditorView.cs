/*
 * Editor view opened with Show rather than ShowDialog, and closed explicitly.
 */
using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface ITextEditorView : IView
	{
		#region Methods

		void Show(object owner);

		void Close();

		#endregion
	}
}
