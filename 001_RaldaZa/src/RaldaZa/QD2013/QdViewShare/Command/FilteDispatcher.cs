using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.Command
{
    /// <summary>
    /// Runs the command of a clicked item: the item's Tag names the command; the command runs
    /// through the main window's PerformAction when the filter lets it.
    /// </summary>
    public class FilteDispatcher
    {
        private readonly QdCommandFilter _filter;

        private readonly Dictionary<string, ICommand> _commands = new Dictionary<string, ICommand>();

        public FilteDispatcher(QdCommandFilter filter)
        {
            this._filter = filter;
        }

        /// <summary>
        /// A command registered again under the same name replaces the earlier one.
        /// </summary>
        public void Register(ICommand command)
        {
            this._commands[command.CmdName] = command;
        }

        public ICommand Find(string commandName)
        {
            ICommand command;
            return commandName != null && this._commands.TryGetValue(commandName, out command) ? command : null;
        }

        /// <summary>
        /// The click handler of the bound items; a click on an item whose command is not registered
        /// does nothing.
        /// </summary>
        public void Dispatcher(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item == null || item.Tag == null)
            {
                return;
            }
            ICommand command = this.Find(item.Tag.ToString());
            if (command != null && this._filter.CanRun(command))
            {
                this._filter.AppWorkspace.PerformAction(command);
            }
        }
    }
}
