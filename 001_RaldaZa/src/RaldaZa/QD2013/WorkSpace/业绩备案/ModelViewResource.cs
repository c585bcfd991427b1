using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// The program edition's switches the filing export reads: which forms it fills, and the
    /// road class (道路名称) counted with 国道.
    /// </summary>
    public static class ModelViewResource
    {
        /// <summary>Whether the program keeps the project's files in its file list (基础版).</summary>
        public static bool IsRaldaZaQdgfBase { get; set; }

        /// <summary>Whether the DOC form is filled from the 财金 data.</summary>
        public static bool IsCaiJin { get; set; }

        /// <summary>Whether the XLS form is filled from the 业主模板 data.</summary>
        public static bool IsYeZmb { get; set; }

        /// <summary>The road class counted with 国道 (高速公路).</summary>
        public static string GwcDlmc { get; set; } = "高速公路";

        public static AppBaseInfo AppBaseInfo { get; } = new AppBaseInfo();
    }

    /// <summary>
    /// Where the program runs from.
    /// </summary>
    public class AppBaseInfo
    {
        public string RootPath
        {
            get { return Application.StartupPath; }
        }
    }
}
