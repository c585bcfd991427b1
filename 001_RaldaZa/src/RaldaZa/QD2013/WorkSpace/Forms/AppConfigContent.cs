namespace RaldaZa.QD2013.WorkSpace
{
    /// <summary>
    /// The windows' own settings (AppConfig.Instance), kept while the program runs.
    /// </summary>
    public class AppConfigContent
    {
        private readonly WindowContentConfig _windowContent = new WindowContentConfig();

        /// <summary>
        /// What the windows show.
        /// </summary>
        public WindowContentConfig WindowContent
        {
            get { return _windowContent; }
        }
    }

    /// <summary>
    /// What the windows show, window by window.
    /// </summary>
    public class WindowContentConfig
    {
        private readonly ConsumeCorrectShowConfig _consumeCorrectShow = new ConsumeCorrectShowConfig();

        /// <summary>
        /// The ration correction window's choices (定额勘误).
        /// </summary>
        public ConsumeCorrectShowConfig ConsumeCorrectShow
        {
            get { return _consumeCorrectShow; }
        }

        private readonly ComposeConfig _compose = new ComposeConfig();

        /// <summary>
        /// The pricing windows' choices (组价).
        /// </summary>
        public ComposeConfig Compose
        {
            get { return _compose; }
        }
    }

    /// <summary>
    /// The pricing windows' choices.
    /// </summary>
    public class ComposeConfig
    {
        private string _basisInfoOfProjectPrice = string.Empty;

        /// <summary>
        /// 计价依据说明 of the project price; empty (the default basis) at start.
        /// </summary>
        public string BasisInfoOfProjectPrice
        {
            get { return _basisInfoOfProjectPrice; }
            set { _basisInfoOfProjectPrice = value ?? string.Empty; }
        }
    }

    /// <summary>
    /// The ration correction window's choices.
    /// </summary>
    public class ConsumeCorrectShowConfig
    {
        private readonly ConfigSwitch _includeFirstSecond = new ConfigSwitch();

        /// <summary>
        /// 方案A: the corrections take in the first and second kinds of change; off at start.
        /// </summary>
        public ConfigSwitch IncludeFirstSecond
        {
            get { return _includeFirstSecond; }
        }
    }

    /// <summary>
    /// A setting that is on or off.
    /// </summary>
    public class ConfigSwitch
    {
        public bool Enable { get; set; }
    }
}
