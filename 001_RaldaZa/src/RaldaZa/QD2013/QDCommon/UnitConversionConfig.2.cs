/*
 * Keeps static state: a list of UnitItem, double rates keyed by string, and an init flag.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Framework.Common.CustormException;
using System.Web.Script.Serialization;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 单位参数
    /// 数据的初始化部分已经放在QDUnit中了
    /// </summary>
    public abstract class UnitConversionConfig
    {
        private static List<UnitItem> _units;
        /// <summary>
        /// Each key maps to one double; reading a missing key through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<string, double> _rates;
        /// <summary>
        /// No access modifier, so it is private.
        /// </summary>
        static bool _inited;
    }
}
