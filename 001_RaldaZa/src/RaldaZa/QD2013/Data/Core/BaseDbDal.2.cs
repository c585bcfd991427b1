/*
 * Base for the data-access classes. The static isUseDbCache flag, off by default, is shared by all
 * of them.
 */
using System.Runtime.Caching;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core
{
    public class BaseDbDal
    {
        /// <summary>
        /// 是否使用缓存
        /// </summary>
        public static bool isUseDbCache = false;
    }
}
