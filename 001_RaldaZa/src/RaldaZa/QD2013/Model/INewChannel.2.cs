
/*
 * Contracts for objects holding RTF data and template RTF, and for reporting such objects by kind.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IBzSm
    {
        string DataAsRtf { get; set; }
        string TempleteDataAsRtf { get; set; }
    }

    public interface IDoReportBzSm
    {
        bool DoReport(IBzSm obj,DoReportBzSmKind kind);
    }
}
