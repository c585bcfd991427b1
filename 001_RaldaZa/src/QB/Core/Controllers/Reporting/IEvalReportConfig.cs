namespace QB.Core.Controllers.Reporting
{
    /// <summary>
    /// A report service whose report can give the places (定位信息) of the items it lists.
    /// </summary>
    public interface IEvalReportConfig
    {
        bool ExportLocateInfo { get; set; }
    }
}
