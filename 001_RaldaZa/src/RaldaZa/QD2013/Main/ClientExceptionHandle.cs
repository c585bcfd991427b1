using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// How the main window reports an exception: in a message box, or in the error log (the console,
    /// where AppStart writes unhandled exceptions too).
    /// </summary>
    public static class ClientExceptionHandle
    {
        public static void ShowExceptionMessageBox(Exception ex)
        {
            MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void WriteErrorLog(Exception ex, IWin32Window owner)
        {
            Console.WriteLine(ex);
            Console.WriteLine(DateTime.Now);
        }
    }
}
