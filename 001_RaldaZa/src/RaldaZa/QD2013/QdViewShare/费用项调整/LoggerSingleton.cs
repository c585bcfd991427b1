namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The fee adjustment form's log, written to the program's log.
    /// </summary>
    public class LoggerSingleton
    {
        public static readonly LoggerSingleton Instance = new LoggerSingleton();

        public void DebugFormat(string format, params object[] args)
        {
            System.Diagnostics.Trace.WriteLine(args.Length == 0 ? format : string.Format(format, args), "Debug");
        }
    }
}
