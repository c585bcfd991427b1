using System.Windows.Forms;

namespace RaldaZa.QD2013.Main
{
    public static class ApplicationInfo
    {
        /// <summary>
        /// The full path of the running program.
        /// </summary>
        public static string ApplicationFileName
        {
            get { return Application.ExecutablePath; }
        }
    }
}
