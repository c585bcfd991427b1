using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface INonCompateFeeTypeView : IView
	{
		/// <summary>
		/// ShowDialog and Close take and need only the owner.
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
