/*
 * Keeps one static list of keyword strings shared by all callers; the class is abstract.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 指标导则分析中区分建安费选择。
    /// </summary>
    public abstract class CsKeywordHelper
    {
        private static List<string> _keywords;
    }
}
