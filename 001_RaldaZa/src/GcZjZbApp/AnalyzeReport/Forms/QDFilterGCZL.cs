namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// 工程种类: what the automatic check found for a project (its speciality).
    /// </summary>
    public class QDFilterGCZL
    {
        /// <summary>专业 found for the project (empty when none).</summary>
        public string Zy { get; set; } = "";
    }
}
