namespace GcZjZbApp.AnalyzeReport.Forms
{
    /// <summary>
    /// The index comparison's working data of ZbCompareForm (held by the form; its comparison runs
    /// through the project's ZbProjectHelper).
    /// </summary>
    public class ZbCompareHelper
    {
    }

    /// <summary>
    /// The view helpers of the index comparison.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Keeps the band layout of the comparison's tree lists.
        /// </summary>
        public class ViewListBandHelper
        {
        }
    }
}
