namespace RaldaZa.QD2013.Report.GenerateData
{
    /// <summary>
    /// The report view's handle on the report data generation. The generation itself
    /// (GenerateDataHelper.cs) stays out of the build with the rest of the report data group.
    /// </summary>
    public partial class GenerateDataHelper
    {
    }
}
