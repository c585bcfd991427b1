using System;
using System.Collections.Generic;
using System.IO;
using RaldaZa.Framework.GcFindEngine;

namespace RaldaZa.Option
{
    /// <summary>
    /// Settings the bill search engine reads: its cache, the bill file chosen for it and the bill
    /// files already cached.
    /// </summary>
    public static class GlobalSetting
    {
        /// <summary>
        /// The cached groups of priced bills, shared by every search.
        /// </summary>
        public static readonly JjGcCacheHelper JjGcCache = new JjGcCacheHelper();

        /// <summary>
        /// The file the cached groups are loaded from.
        /// </summary>
        public static string HasHlCacheXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JjGcCache.json");

        /// <summary>
        /// The bill file chosen for the search; null until one is chosen.
        /// </summary>
        public static string XY_HL_FLZ_Xml;

        /// <summary>
        /// 已经缓存过的文件: bill files whose groups were cached.
        /// </summary>
        public static readonly List<string> HasHlFlzXmls = new List<string>();
    }
}
