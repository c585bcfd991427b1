using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The running program.
    /// </summary>
    public static class QDApplication
    {
        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string ApplicationLocation
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
