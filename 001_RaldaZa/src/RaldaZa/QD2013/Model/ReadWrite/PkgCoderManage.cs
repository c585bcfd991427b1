/*
 * Keeps a two-level string cache that maps keyName to a dictionary from data to coded text, and
 * answers Pk and UnPk from it. Both return null or empty input unchanged, look up the same cache
 * the same way, and return string.Empty on a miss. TryAddToCache fills the cache.
 */
using RaldaZa.Framework.Core;
using System.Collections.Generic;
using System.Collections.Concurrent;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    public static class PkgCoderManage
    {
        internal static Dictionary<string, IPkgCoder> PkgCoders = new Dictionary<string, IPkgCoder>();

        /// <summary>
        /// The outer map is concurrent. Each inner dictionary maps a plain value to its coded form.
        /// </summary>
        internal static ConcurrentDictionary<string, Dictionary<string, string>> _cache = new ConcurrentDictionary<string, Dictionary<string, string>>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void TryAddToCache(string keyName, string key, string value)
        {
            // An entry with any null or empty part is silently dropped.
            if ((!string.IsNullOrEmpty(keyName) && !string.IsNullOrEmpty(key)) && !string.IsNullOrEmpty(value))
            {
                if (!PkgCoderManage._cache.ContainsKey(keyName))
                {
                    Dictionary<string, string> value2 = new Dictionary<string, string>();
                    PkgCoderManage._cache.TryAdd(keyName, value2);
                }
                // Dictionary.Add throws ArgumentException when the same key is added twice under
                // one keyName.
                PkgCoderManage._cache[keyName].Add(key, value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TryGetByCache(string keyName, ref string data, ref string pkedData)
        {
            // A null keyName makes ConcurrentDictionary.ContainsKey throw ArgumentNullException.
            // data is passed by ref but not changed here.
            if (!PkgCoderManage._cache.ContainsKey(keyName))
            {
                return false;
            }
            if (PkgCoderManage._cache[keyName].ContainsKey(data))
            {
                pkedData = PkgCoderManage._cache[keyName][data];
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string Pk(string KeyName,string data, bool isAddToCache = true)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }
            string pkedData = string.Empty;
            // The lookup's bool is not needed, because pkedData stays string.Empty on a miss:
            // Pk("k", "abc") with nothing cached under "k" returns "".
            TryGetByCache(KeyName, ref data, ref pkedData);
            return pkedData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string UnPk(string KeyName, string data, bool isAddToCache = true)
        {
            if (string.IsNullOrEmpty(data))
            {
                return data;
            }
            string pkedData = string.Empty;
            // This is the same lookup as Pk, with data as the inner key, and a miss gives
            // string.Empty.
            TryGetByCache(KeyName, ref data, ref pkedData);
            return pkedData;
        }
    }
}
