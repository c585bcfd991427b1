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
	}
}
