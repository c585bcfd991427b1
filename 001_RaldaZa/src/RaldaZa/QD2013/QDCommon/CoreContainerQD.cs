using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// The container of the bill-of-quantities services: ResolveType gives the one registered for a type (none: null).
    /// </summary>
    public class CoreContainerQD
    {
        private static readonly CoreContainerQD _instance = new CoreContainerQD();

        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static CoreContainerQD Instance()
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
