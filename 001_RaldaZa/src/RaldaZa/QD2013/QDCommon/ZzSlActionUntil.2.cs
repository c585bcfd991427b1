/*
 * Keeps one static ZzSlActionConifg shared by all callers; the class is abstract.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.QDCommon.Utils;
using System.Web.Script.Serialization;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 指标分析工具栏按钮工具
    /// </summary>
    public abstract class ZzSlActionUntil
    {
        private static ZzSlActionConifg _config;
    }
}
