/*
 * Process-wide static state. It has callback interface slots that other code fills in, an account
 * object, regex patterns with their compiled Regex fields, a counter, pay-tax mode settings and
 * plugin folder paths. The interface and account fields start as null, so callers have to check
 * them before use. Every member is static, so its value is shared by all callers in the process.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.Model;
using System.ServiceModel;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 计价
    /// </summary>
    public static class JjCommon
    {
        #region 回调接口

  
        /// <summary>
        /// 在非计价表格增删行之后，需要在父表格更新内容
        /// </summary>
        public static IUpdateService UpdateBzSmIntf = null;
        /// <summary>
        /// 报表那些需要实现接口
        /// </summary>
        public static IDoReportBzSm ReportBzSmIntf = null;

        /// <summary>
        /// 审核
        /// </summary>
        public static IAuditReport AuditReportIntf = null;
        /// <summary>
        /// 帐户密钥！
        /// </summary>
        public static JjAccount Account = null;
        #endregion
        private static int _counter;
        /// <summary>
        /// This const and _curPayTaxMode both start at GeneralTax, so the current mode matches the
        /// default until something changes it.
        /// </summary>
        public const GcPayTaxMode DefaultPayTaxMode = GcPayTaxMode.GeneralTax;

        /// <summary>
        /// The pattern strings and the Regex objects are separate public fields, so assigning a new
        /// string does not rebuild the matching Regex.
        /// </summary>
        public static string TonBhRepRegStr;
        public static string TonLxRepRegStr;
        public static Regex TonBhRegex;
        public static Regex TonBhRepRegex;
        public static Regex TonLxRepRegex;
        public static bool IsChangeXXJ;

        /// <summary>
        /// Concatenates with no separator added, so it relies on GetRelativePath ending in a
        /// backslash. For example, a base of C:\App\ gives C:\App\Plug. The path is rebuilt on
        /// every read.
        /// </summary>
        public static string LoadPlugDirName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Utils.GetRelativePath() + @"Plug";
            }
        }
        public static string LoadXmPlugDirName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Uses the same base as LoadPlugDirName with Plug\XmPlug appended, so this folder
                // sits inside that plugin folder.
                return Utils.GetRelativePath() + @"Plug\XmPlug";
            }
        }
        /// <summary>
        /// Private, so only code inside this class can change it.
        /// </summary>
        private static GcPayTaxMode _curPayTaxMode = GcPayTaxMode.GeneralTax;



    }
}
