/*
 * Declares one method, ShowReport, whose single argument is typed only as object.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IAuditReport
    {
        void ShowReport(object wsInterface);
    }
}
