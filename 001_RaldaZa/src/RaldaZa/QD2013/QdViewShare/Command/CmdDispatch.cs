namespace RaldaZa.QD2013.QdViewShare.Command
{
    /// <summary>
    /// Joins a command to the filter's dispatcher under its command name, so that a click on the
    /// item of that name runs it.
    /// </summary>
    public class CmdDispatch
    {
        private readonly ICommand _command;

        public CmdDispatch(ICommand command, QdCommandFilter filter)
        {
            this._command = command;
            filter.FilteDispatcher.Register(command);
        }

        public ICommand Command
        {
            get { return this._command; }
        }
    }
}
