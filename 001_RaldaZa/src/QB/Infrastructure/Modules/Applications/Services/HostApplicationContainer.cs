using System;
using System.Collections.Generic;

namespace QB.Infrastructure.Modules.Applications.Services
{
    /// <summary>
    /// The host application's services by type; the local database service is there from the start.
    /// </summary>
    public class HostApplicationContainer
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public HostApplicationContainer()
        {
            Register<QB.Infrastructure.Modules.QuickBill.IDbService>(new QB.Infrastructure.Modules.QuickBill.DbService());
        }

        public void Register<T>(T service)
        {
            _services[typeof(T)] = service;
        }

        public T Resolve<T>()
        {
            return (T)_services[typeof(T)];
        }
    }
}
