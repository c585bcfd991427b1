/*
 * Contract for showing a report, given an untyped interface object.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IAuditReport
    {
        void ShowReport(object wsInterface);
    }
}
