/*
 * Sends log output either to a modal message box or to debug output. Error goes through Log, so
 * errors also block on a dialog.
 */
using System.Windows.Forms;

namespace RaldaZa.QdParametric
{
    class DefaultLogger : IQdLogger
    {
        /// <summary>
        /// MessageBox.Show blocks the calling thread until the user presses OK.
        /// </summary>
        public void Log(string message)
        {
            MessageBox.Show(message,"caldelix",MessageBoxButtons.OK);
        }

        public void Info(string message)
        {
            // Debug.WriteLine is conditional on DEBUG, so Info prints nothing in builds without
            // that symbol.
            System.Diagnostics.Debug.WriteLine(message);
        }

        public void Error(string message)
        {
            Log(message);
        }
    }
}
