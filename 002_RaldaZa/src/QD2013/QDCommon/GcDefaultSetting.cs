/*
 * Holds process-wide defaults for the engineer platform as static members of an abstract class, so
 * callers read them through the type rather than an instance.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 广材工程师平台默认设置
    /// </summary>
    public abstract class GcDefaultSetting
    {
        private static GcCalcWsRule _defWsRule = null;
        private static GcCalcWsRule _defWsRule1 = null;
        private static int _maxPluginVersion = 0;
        private static bool _fixDoubleError20171201 = false;
        private static bool _fixDoubleErrorReset = false;
        private static bool _fixDoubleErrorRestart = false;
        private static GcDefaultSetting instance = null;

        /// <summary>
        /// 广材云的默认数据处理规则
        /// </summary>
        public static GcCalcWsRule DefWsRule
        {
            get;
        }

        /// <summary>
        /// 禁用数据处理规则选项
        /// </summary>
        public static bool DisableCalcWsRule
        {
            get;
        }

        /// <summary>
        /// 修复20171201反馈的计算问题
        /// </summary>
        public static bool FixDoubleError20171201
        {
            // As an auto-property it keeps its own hidden backing field, so reading or setting it
            // never touches _fixDoubleError20171201; it starts false.
            get;
            set;
        }
    }
}
