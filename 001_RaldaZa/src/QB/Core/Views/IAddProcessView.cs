using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IAddProcessView : IView
	{
		/// <summary>
		/// Same ShowDialog and Close pair as the other add dialogs.
		/// </summary>
		void ShowDialog(object owner);

		void Close();

		/// <summary>
		/// The window that owns this dialog; set before GetView().ShowDialog().
		/// </summary>
		System.Windows.Window Owner { get; set; }

		System.Windows.Window GetView();
	}
}
