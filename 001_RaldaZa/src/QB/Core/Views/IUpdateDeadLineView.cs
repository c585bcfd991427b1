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

		/// <summary>The window the dialog is shown over.</summary>
		object Owner { get; set; }

		/// <summary>Shows the dialog over its Owner; true when it was confirmed.</summary>
		bool ShowDialog();
	}
}
