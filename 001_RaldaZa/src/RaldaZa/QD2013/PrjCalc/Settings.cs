namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// How the expression calculator treats a formula's parts.
    /// </summary>
    public enum SwitchType
    {
        默认 = 0
    }

    /// <summary>
    /// The expression calculator's settings.
    /// </summary>
    public class ParserSettings
    {
        public SwitchType SwitchType { get; set; }
    }

    /// <summary>
    /// The calculator's settings for the running program.
    /// </summary>
    public sealed class Settings
    {
        public static readonly Settings Instance = new Settings();

        public ParserSettings ParserSettings { get; } = new ParserSettings();
    }
}
