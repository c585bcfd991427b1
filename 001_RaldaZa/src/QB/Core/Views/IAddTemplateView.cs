using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IAddTemplateView : IView
	{
		/// <summary>
		/// Close is declared before ShowDialog here; member order in an interface has no effect.
		/// </summary>
		void Close();

		void ShowDialog(object owner);

		/// <summary>
		/// The window that owns this dialog; set before GetView().ShowDialog().
		/// </summary>
		System.Windows.Window Owner { get; set; }

		System.Windows.Window GetView();
	}
}
