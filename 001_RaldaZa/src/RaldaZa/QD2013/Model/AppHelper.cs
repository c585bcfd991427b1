namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Where the program runs from.
    /// </summary>
    public static class AppHelper
    {
        /// <summary>
        /// The folder of the program's executable.
        /// </summary>
        public static string GetAppDirectory()
        {
            return System.AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
