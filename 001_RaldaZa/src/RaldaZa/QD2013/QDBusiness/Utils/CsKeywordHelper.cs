/*
 * Caches the keyword list from ServerConfig.DBProvider.GetCsKeywords and loads it on the first
 * read of Keywords.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.Clipboard;
using RaldaZa.QD2013.QDBusiness.RyjInfo;
using System.Collections.Generic;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public static class CsKeywordHelper
    {
        private static List<string> _keywords = null;
        public static List<string> Keywords
        {
            get
            {
                // Reloads whenever IsEmpty reports the cache empty, so an empty provider result is
                // fetched again on every read.
                if (_keywords.IsEmpty()) Load();
                return _keywords;
            }
        }
        private static void Load()
        {
            _keywords = ServerConfig.DBProvider.GetCsKeywords();
        }
    }
}
