using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IAddBigTemplateView : IView
	{
		/// <summary>
		/// Close lets the caller end the dialog without holding the window.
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
