/*
 * Runs the ReportBzSm report for an IBzSm, accepting only the OnlyOpen kind and returning whether
 * it ran.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Report;

namespace RaldaZa.QD2013.编制说明
{
    public class BzSmReport : IDoReportBzSm
    {
        /// <summary>
        /// 编制说明
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool DoReport(IBzSm obj, DoReportBzSmKind kind)
        {
            // Any other kind returns false before a ReportBzSm is created, so nothing is produced.
            if (!(kind == DoReportBzSmKind.OnlyOpen))
            {
                return false;

            }
            ReportBzSm reportBzSm = new ReportBzSm();
            reportBzSm.Do(obj, kind);

            return  true;
        }
    }
}
