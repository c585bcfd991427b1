using System;

namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// Paths of the index comparison.
    /// </summary>
    public static class CommonBaseMethods
    {
        /// <summary>
        /// The folder the program's resources lie under (its own folder; data\sys beneath it).
        /// </summary>
        public static string ResourcePath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }

        /// <summary>批次上线 last set on the batch page.</summary>
        public static double PczUp;

        /// <summary>批次下线 last set on the batch page.</summary>
        public static double PczDown;

        /// <summary>
        /// 设置批次页面: shows the batch limits; OK keeps what was entered for the next time.
        /// </summary>
        public static void ShowSetPageForm()
        {
            using (var form = new SetJzpcForm(PczUp, PczDown))
            {
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    PczUp = form.PczUp;
                    PczDown = form.PczDown;
                }
            }
        }
    }
}
