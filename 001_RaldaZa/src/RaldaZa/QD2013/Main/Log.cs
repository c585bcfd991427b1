using System;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The main window's run log, written to the console with the time and the category.
    /// </summary>
    public static class Log
    {
        public static void Info(string category, string text)
        {
            Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, category, text);
        }
    }
}
