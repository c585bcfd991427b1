/*
 * Exposes the current project along with the WPF commands for new, open, close, save and save-as.
 */
using System.Windows.Input;

namespace QB.Core.Services
{
	public interface IProjectService
	{
		QB.Main.Modules.Domain.Project CurrentProject { get; }

		ICommand NewCommand { get; }

		ICommand OpenCommand { get; }

		ICommand CloseCommand { get; }

		ICommand SaveCommand { get; }

		ICommand SaveAsCommand { get; }
	}
}
