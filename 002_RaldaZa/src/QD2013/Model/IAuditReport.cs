/*
 * IAuditReport shows a report for an interface passed as a plain object.
 */
namespace RaldaZa.QD2013.Model
{
    public interface IAuditReport
    {
        void ShowReport(object wsInterface);
    }
}
