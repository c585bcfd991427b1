/*
 * Adds a helper of type TDbHelper to a file-based DAL. OpenDb looks the path up in a static,
 * case-insensitive cache and builds a helper through the derived NewDbHlper only on a miss. It
 * then stores the result in DbHelper, which derived classes use for all database work.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core
{
    public abstract class BaseFileDbDal<TDbHelper> : BaseFileDbDal
        where TDbHelper : IDbHelper
    {
        public TDbHelper DbHelper;

        static readonly Dictionary<string, TDbHelper> DbHelperCaches = new Dictionary<string, TDbHelper>(StringComparer.OrdinalIgnoreCase);

        protected abstract TDbHelper NewDbHlper(string path, string pwd);

        public BaseFileDbDal()
        {
        }

        public BaseFileDbDal(string path, string pwd)
            : base(path, pwd)
        {
        }

        public override void OpenDb(string path, string pwd)
        {
            // One helper per path: every DAL of this helper type on the same file shares it.
            lock (DbHelperCaches)
            {
                TDbHelper helper;
                // Keys ignore case, so C:\A.db and c:\a.db reuse one helper, and the password only
                // matters on the first open of a path.
                if (!DbHelperCaches.TryGetValue(path, out helper))
                {
                    helper = NewDbHlper(path, pwd);
                    DbHelperCaches[path] = helper;
                }
                DbHelper = helper;
            }
        }
    }

}
