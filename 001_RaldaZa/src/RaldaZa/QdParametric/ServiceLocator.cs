/*
 * Implements a small dependency container: registrations map a service type to its implementing
 * type, and the first lookup of a registered type builds one instance and caches it under the
 * service type. Construction picks the public constructor with the most parameters and resolves
 * each parameter through the same container, recursively. Both dictionaries are only touched under
 * one lock, and because a C# lock is re-entrant for the same thread, the nested lookups made
 * inside Create do not block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 服务注册
    /// </summary>
    public interface IServiceCollection
    {
        void AddSingleton<TService, TImplementation>() where TImplementation : TService;

        void AddSingleton<TService>();
    }

    /// <summary>
    /// 服务查找
    /// </summary>
    public interface IServiceLocator
    {
        T GetService<T>();
    }

    /// <summary>
    /// 参数化组价的服务容器。每个注册的服务在第一次取用时创建一次，构造函数的参数从容器中取；
    /// 未注册的接口得到 null，未注册的具体类直接创建。
    /// </summary>
    public class ServiceLocator : IServiceCollection, IServiceLocator
    {
        private readonly Dictionary<Type, Type> _registrations = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();
        private readonly object _sync = new object();

        public void AddSingleton<TService, TImplementation>() where TImplementation : TService
        {
            lock (_sync)
            {
                _registrations[typeof(TService)] = typeof(TImplementation);
                // Drops any instance already built for this service type, so a re-registration
                // takes effect on the next lookup; objects that already received the old instance
                // keep it.
                _instances.Remove(typeof(TService));
            }
        }

        public void AddSingleton<TService>()
        {
            this.AddSingleton<TService, TService>();
        }

        public T GetService<T>()
        {
            return (T)this.GetService(typeof(T));
        }

        private object GetService(Type serviceType)
        {
            lock (_sync)
            {
                object instance;
                if (_instances.TryGetValue(serviceType, out instance))
                    return instance;

                Type implementation;
                if (!_registrations.TryGetValue(serviceType, out implementation))
                    return serviceType.IsAbstract || serviceType.IsInterface ? null : this.Create(serviceType);

                instance = this.Create(implementation);
                _instances[serviceType] = instance;
                return instance;
            }
        }

        /// <summary>
        /// 用参数最多的公共构造函数创建实例
        /// </summary>
        private object Create(Type type)
        {
            // When several constructors have the same number of parameters, which one wins depends
            // on the order reflection returns them in.
            var constructor = type.GetConstructors().OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            // Reached when the type exposes no public constructor, such as a struct with none
            // declared, which Activator then creates with default field values.
            if (constructor == null)
                return Activator.CreateInstance(type);
            // Each argument goes through GetService, so a parameter of a registered type gets the
            // shared instance and a parameter of an unregistered interface gets null.
            var args = constructor.GetParameters().Select(x => this.GetService(x.ParameterType)).ToArray();
            return constructor.Invoke(args);
        }
    }
}
