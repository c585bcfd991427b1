/*
 * Exposes a static, read-only property over a string-keyed dictionary of QdTzZyItem entries.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public static class QdTzZy
    {
        private static Dictionary<string, QdTzZyItem> _qdTzZyDict;

        public static Dictionary<string, QdTzZyItem> QdTzZyDict
        {
            get
            {
                return _qdTzZyDict;
            }
        }

    }
}
