/*
 * Reports an IBzSm object for a given DoReportBzSmKind and returns a bool.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IDoReportBzSm
    {
        bool DoReport(IBzSm obj, DoReportBzSmKind kind);
    }
}
