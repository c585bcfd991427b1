/*
 * Keeps one JgFileDb per file path string in a static dictionary. The first request for a path
 * creates the instance, and later requests return that same instance until Clear empties the
 * cache.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public static class CljgUtils
    {
        private static Dictionary<string, JgFileDb> _dbCaches;

        static CljgUtils()
        {
            _dbCaches = new Dictionary<string, JgFileDb>();
        }

        public static JgFileDb GetJgDb(string dbfile)
        {
            JgFileDb db;
            // Keys match by exact, case-sensitive string comparison, so two spellings of one path
            // each get their own JgFileDb.
            if (!_dbCaches.TryGetValue(dbfile, out db))
            {
                db = new JgFileDb(dbfile);
                _dbCaches[dbfile] = db;
            }
            return db;
        }

        public static void Clear()
        {
            _dbCaches.Clear();
        }
    }
}
