namespace RaldaZa.QD2013.Domain
{
    /// <summary>
    /// The user's local settings of the program (LocalCommand.SaveSetting writes them).
    /// </summary>
    public class Config
    {
        public static readonly Config Default = new Config();

        /// <summary>
        /// The main window's place and state (FormSettings.Format2Str).
        /// </summary>
        public string MainFormSettings { get; set; }
    }
}
