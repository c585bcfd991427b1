/*
 * Public class declared as an IReportFactory.
 */
namespace RaldaZa.QD2013.Report
{
    using RaldaZa.QD2013.QDCommon.Interface;

    public class MyReportFactory : IReportFactory
    {
    }
}
