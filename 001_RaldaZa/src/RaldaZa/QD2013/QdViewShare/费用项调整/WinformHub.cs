using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Runs one step of the fee adjustment form under its title, with the wait cursor shown.
    /// </summary>
    public static class WinformHub
    {
        public static void Open(string title, Action action)
        {
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                action();
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }
    }
}
