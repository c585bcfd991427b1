using System.Collections.Generic;
using QB.Fx.Applications;
using QB.Infrastructure.Interfaces.Applications;

namespace QB.Infrastructure.Modules.Applications.Views
{
	/// <summary>
	/// The shell window: it shows the toolbar commands the modules add.
	/// </summary>
	public interface IShellView : IView
	{
		void AddToolBarCommands(IEnumerable<ToolBarCommand> commands);

		void ClearToolBarCommands();

		void UpdateToolBarCheckedCommands();
	}
}
