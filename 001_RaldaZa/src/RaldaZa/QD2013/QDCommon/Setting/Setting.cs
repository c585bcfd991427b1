using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon.Setting
{
    /// <summary>
    /// Settings of the screen the client runs on.
    /// </summary>
    public static class Setting
    {
        /// <summary>
        /// The client shows on a terminal client's screen (a remote desktop session).
        /// </summary>
        public static bool IsClientScreen
        {
            get { return SystemInformation.TerminalServerSession; }
        }
    }
}
