using QB.Fx.Applications;

namespace QB.Core.Views
{
	public interface IUpdateDeadLineView : IView
	{
		/// <summary>
		/// Close is declared ahead of ShowDialog; the order carries no meaning.
		/// </summary>
		void Close();

		void ShowDialog(object owner);
	}
}
