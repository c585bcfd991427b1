/*
 * Keeps two static fields, a TableField and a ReportInfoManager instance, shared by all callers.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using RaldaZa.Framework.Common.Configuration;
    using System.Runtime.CompilerServices;

    public class ReportInfoManager
    {
        private static TableField _tableFiled;
        private static ReportInfoManager defaultCenter;
    }
}
