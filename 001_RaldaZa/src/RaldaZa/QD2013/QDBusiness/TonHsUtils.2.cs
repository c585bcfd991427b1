/*
 * Holds two static TonHsHelper references for TonHsUtils, shared across the process; the class is
 * abstract, so it is never instantiated itself.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.TemplateEngine.Docx.Utility;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.QDRpt;
using RaldaZa.TemplateEngine.Docx;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 招标会审工具类
    /// </summary>
    public abstract class TonHsUtils
    {
        /// <summary>
        /// Both fields share the TonHsHelper type but are separate references.
        /// </summary>
        private static TonHsHelper _zbHelper;
        private static TonHsHelper _tbHelper;
    }
}
