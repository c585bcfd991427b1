namespace RaldaZa.QD2013.QdViewShare.Command
{
    /// <summary>
    /// The filter the main window's commands pass: a command runs only when it can execute now. Its
    /// dispatcher holds the commands bound to the main window's items and the commands the main
    /// window embeds.
    /// </summary>
    public class QdCommandFilter
    {
        private readonly IAppWorkspace _appWorkspace;

        private readonly IDataProvider _dataProvider;

        private readonly FilteDispatcher _filteDispatcher;

        public QdCommandFilter(IAppWorkspace appWorkspace, IDataProvider dataProvider)
        {
            this._appWorkspace = appWorkspace;
            this._dataProvider = dataProvider;
            this._filteDispatcher = new FilteDispatcher(this);
        }

        public IAppWorkspace AppWorkspace
        {
            get { return this._appWorkspace; }
        }

        public IDataProvider DataProvider
        {
            get { return this._dataProvider; }
        }

        public FilteDispatcher FilteDispatcher
        {
            get { return this._filteDispatcher; }
        }

        public bool CanRun(ICommand command)
        {
            return command.CanExecute();
        }

        /// <summary>
        /// Registers the commands the main window embeds (its about and work configuration pages).
        /// </summary>
        public void InitCommandForMainForm(QdMainFormEmbedCmdFactory factory)
        {
            foreach (QdMainFormEmbedCmd command in factory.CreateCommands())
            {
                this._filteDispatcher.Register(command);
            }
        }
    }
}
