using System;
using QB.Infrastructure.Modules.QuickBill;

namespace QB.Core.Controllers
{
    /// <summary>
    /// A private database for one load, dropped when disposed.
    /// </summary>
    public class UsingDb : IDisposable
    {
        private DbEngine _engine = new DbEngine();

        public DbEngine Engine
        {
            get
            {
                if (_engine == null) throw new ObjectDisposedException("UsingDb");
                return _engine;
            }
        }

        /// <summary>
        /// The value kept under the key; a missing key throws.
        /// </summary>
        public string GetKeyName(string key)
        {
            return Engine.Keys[key];
        }

        public void Dispose()
        {
            _engine = null;
        }
    }
}
