// Stand-in for the report engine's COM library YReportSvrLib (an outside report server that no registry serves): only
// the two callback classes the report view keeps as fields (ReportReCall for the program's reports, CustomReportReCall
// for the user's own). The view calls none of their members, so they hold none.
namespace YReportSvrLib
{
    public class ReportReCall
    {
    }

    public class CustomReportReCall
    {
    }
}
