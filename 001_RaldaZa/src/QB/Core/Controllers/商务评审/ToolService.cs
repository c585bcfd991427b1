using System.Collections.Generic;
using System.Windows.Input;

namespace QB.Core.Controllers.商务评审
{
    /// <summary>
    /// The toolbar's commands, by the tab they stand on.
    /// </summary>
    public class ToolService
    {
        private readonly Dictionary<string, List<IViewCommand>> _commands = new Dictionary<string, List<IViewCommand>>();

        public void AddCommands(string tab, List<IViewCommand> commands)
        {
            List<IViewCommand> list;
            if (!_commands.TryGetValue(tab, out list))
            {
                _commands[tab] = list = new List<IViewCommand>();
            }
            list.AddRange(commands);
        }

        public List<IViewCommand> GetCommands(string tab)
        {
            List<IViewCommand> list;
            return _commands.TryGetValue(tab, out list) ? list : new List<IViewCommand>();
        }
    }

    /// <summary>
    /// A toolbar command: its id, text, icon and what it runs.
    /// </summary>
    public interface IViewCommand
    {
        string ExportId { get; }

        string Text { get; }

        ICommand Command { get; }
    }

    public class ViewCommand : IViewCommand
    {
        public string ExportId { get; set; }

        public string Text { get; set; }

        public object Icon { get; set; }

        public ICommand Command { get; set; }
    }

    /// <summary>
    /// A command that runs an action.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly System.Action _execute;

        public RelayCommand(System.Action execute)
        {
            _execute = execute;
        }

        public event System.EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }

    /// <summary>
    /// The names of the toolbar's tabs.
    /// </summary>
    public static class Strings
    {
        public const string 名称_商务评审 = "商务评审";
    }

    /// <summary>
    /// The panels shown beside the bill list: 造价分析, 费率 and 工料机.
    /// </summary>
    public class CostAnalyzeControl : System.Windows.Forms.UserControl
    {
    }

    public class RateControl : System.Windows.Forms.UserControl
    {
    }

    public class XmMaterialsControl : System.Windows.Forms.UserControl
    {
    }
}
