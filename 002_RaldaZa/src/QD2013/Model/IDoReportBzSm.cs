/*
 * IDoReportBzSm writes an IBzSm for a DoReportBzSmKind and returns a bool.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 写报表的说明
    /// </summary>
    public interface IDoReportBzSm
    {
        bool DoReport(IBzSm obj, DoReportBzSmKind kind);
    }
}
