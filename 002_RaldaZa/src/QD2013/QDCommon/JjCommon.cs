/*
 * Holds process-wide shared state as public static fields: interface hooks for explanation
 * updates, reporting and audit, the current account, the pay-tax mode with its default, a project
 * type value, and regex patterns with their compiled Regex objects.
 */
using RaldaZa.QD2013.Model;
using QDBll;
using QDBll.Cfg;
using QDBll.GG;
using QDBll.JjModel;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    public static class JjCommon
    {
        /// <summary>
        /// These interface fields start as null and stay null until some caller assigns them.
        /// </summary>
        public static IUpdateBzSm UpdateBzSmIntf = null;

        public static IDoReportBzSm ReportBzSmIntf = null;

        public static IAuditReport AuditReportIntf = null;

        public static JjAccount Account = null;

        public const GcPayTaxMode DefaultPayTaxMode = GcPayTaxMode.yb;

        public static string LoadPlugDirName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public static bool IsLockSave
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        private static int mPrjType = 0;

        /// <summary>
        /// Starts from the constant default above.
        /// </summary>
        private static GcPayTaxMode mPayTaxMode = DefaultPayTaxMode;

        /// <summary>
        /// The pattern strings and Regex fields are independent, so changing a string does not
        /// rebuild any Regex.
        /// </summary>
        public static string TonBhRepRegStr;
        public static string TonLxRepRegStr;
        public static Regex TonBhRegex;
        public static Regex TonBhRepRegex;
        public static Regex TonLxRepRegex;
        public static bool IsChangeXXJ = false;
    }
}
