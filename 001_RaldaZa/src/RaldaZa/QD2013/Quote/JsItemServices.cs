/*
 * Keeps a process-wide map from each calculation item's positive IDENT to its RootCxJsInfo, and a
 * later registration replaces an earlier one.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Quote
{
    /// <summary>
    /// 计算项目的配置：按标识记下各计算项目的宿主工程信息
    /// </summary>
    public static class JsItemServices
    {
        private static readonly Dictionary<long, RootCxJsInfo> configured = new Dictionary<long, RootCxJsInfo>();

        /// <summary>
        /// 记下（或替换）标识为 info.IDENT 的计算项目的信息；没有信息或标识不是正数时不记，为假
        /// </summary>
        public static bool ConfigJssAndBl(RootCxJsInfo info)
        {
            if (info == null || info.IDENT <= 0L)
            {
                return false;
            }

            // The map is static and shared, so writes are serialized on it.
            lock (configured)
            {
                // The indexer overwrites an existing entry for the same IDENT, where Add would
                // throw.
                configured[info.IDENT] = info;
            }

            return true;
        }
    }
}
