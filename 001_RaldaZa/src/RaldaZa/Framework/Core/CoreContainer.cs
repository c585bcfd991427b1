using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// The program's container of services: ResolveType gives the one registered for a type (none: null).
    /// </summary>
    public class CoreContainer
    {
        private static readonly CoreContainer _instance = new CoreContainer();

        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static CoreContainer Instance()
        {
            return _instance;
        }

        public T ResolveType<T>()
        {
            object service;
            return this._services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
        }
    }
}
