using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.Command
{
    /// <summary>
    /// Creates the pages the main window embeds and keeps the ones created, by command name, for
    /// GetCurrentCommand.
    /// </summary>
    public class QdMainFormEmbedCmdFactory
    {
        public const string AboutCommand = "zbqd.about.about";

        public const string WorkConfigCommand = "zbqd.about.gongzpz";

        private static readonly Dictionary<string, QdMainFormEmbedCmd> _currentCommands = new Dictionary<string, QdMainFormEmbedCmd>();

        private readonly IAppWorkspace _appWorkspace;

        private readonly IDataProvider _dataProvider;

        public QdMainFormEmbedCmdFactory(IAppWorkspace appWorkspace, IDataProvider dataProvider)
        {
            this._appWorkspace = appWorkspace;
            this._dataProvider = dataProvider;
        }

        /// <summary>
        /// The page created under the name; null when none was.
        /// </summary>
        public static QdMainFormEmbedCmd GetCurrentCommand(string command)
        {
            QdMainFormEmbedCmd result;
            return _currentCommands.TryGetValue(command, out result) ? result : null;
        }

        /// <summary>
        /// Creates the about and work configuration pages; they replace the ones created before.
        /// </summary>
        public IEnumerable<QdMainFormEmbedCmd> CreateCommands()
        {
            QdMainFormEmbedCmd about = new QdMainFormEmbedCmd(AboutCommand, "关于");
            QdMainFormEmbedCmd workConfig = new QdMainFormEmbedCmd(WorkConfigCommand, "工作配置");
            _currentCommands[AboutCommand] = about;
            _currentCommands[WorkConfigCommand] = workConfig;
            return new[] { about, workConfig };
        }
    }
}
