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
