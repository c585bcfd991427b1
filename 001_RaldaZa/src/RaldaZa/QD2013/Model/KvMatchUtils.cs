/*
 * Caches one KvMatch per expression string in a static dictionary, building it with KvMatch.New on
 * first request; Clear empties the cache, so later requests build new matches.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public static class KvMatchUtils
    {
        private static readonly Dictionary<string, KvMatch> matches = new Dictionary<string, KvMatch>();

        public static KvMatch GetMatch(string exp)
        {
            KvMatch match;

            if (!matches.TryGetValue(exp, out match))
            {
                match = KvMatch.New(exp);

                matches.Add(exp, match);
            }

            return match;
        }

        public static void Clear()
        {
            matches.Clear();
        }
    }
}
