using System;
using System.Collections.Generic;

namespace QB.Infrastructure.Modules.QuickBill
{
    /// <summary>
    /// A local document database: the files located in it, the structures made for them, the
    /// template statements run and its keys (0000.b2: the structure's version).
    /// </summary>
    public class DbEngine
    {
        private int _depth;

        public DbEngine()
        {
            Files = new List<string>();
            Structures = new List<string>();
            Statements = new List<string>();
            Keys = new Dictionary<string, string> { { "0000.b2", "C2.3.0.0" } };
        }

        public List<string> Files { get; private set; }

        public List<string> Structures { get; private set; }

        public List<string> Statements { get; private set; }

        public Dictionary<string, string> Keys { get; private set; }

        /// <summary>
        /// Inside a Using scope (scopes may nest).
        /// </summary>
        public bool IsInUse
        {
            get { return _depth > 0; }
        }

        /// <summary>
        /// Runs the work in one scope of the database.
        /// </summary>
        public void Using(Action work)
        {
            _depth++;
            try
            {
                work();
            }
            finally
            {
                _depth--;
            }
        }
    }
}
