using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The stamp of the program's version that the status bar shows beside what the program does.
    /// </summary>
    public static class UpdateStamp
    {
        public static string Stamp
        {
            get { return Application.ProductVersion; }
        }
    }
}
