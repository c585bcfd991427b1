using System;
using System.Collections.Generic;

using RaldaZa.Framework.AppManager;

namespace RaldaZa.Framework.DI
{
    /// <summary>
    /// Holds one instance per service type. Get returns null for a type that was never registered,
    /// so callers test the result before use.
    /// </summary>
    public class ServiceLocator
    {
        private readonly Dictionary<Type, Object> _services = new Dictionary<Type, Object>();
        private readonly Object _sync = new Object();

        /// <summary>
        /// The instance registered under T, or null.
        /// </summary>
        public T Get<T>() where T : class
        {
            lock (_sync)
            {
                Object service;
                return _services.TryGetValue(typeof(T), out service) ? (T)service : null;
            }
        }

        /// <summary>
        /// A later registration under the same T replaces the earlier one.
        /// </summary>
        public void Register<T>(T service) where T : class
        {
            lock (_sync)
            {
                _services[typeof(T)] = service;
            }
        }

        /// <summary>
        /// The model update service of the given application token, under the update address of
        /// the system settings. It ends without '/', so callers append their own path.
        /// </summary>
        public String YC_GetModelUpdateServiceUri(String appToken)
        {
            var uri = new SystemIni().GetUri(true).TrimEnd('/');
            if (String.IsNullOrEmpty(appToken))
                return uri;
            return uri + "/" + Uri.EscapeDataString(appToken);
        }
    }
}
