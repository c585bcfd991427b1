namespace QB.Infrastructure
{
    /// <summary>
    /// The names QB's services are asked for under (ServiceLocator.Resolve).
    /// </summary>
    public enum ServiceNames
    {
        JjFile,
        ClStdService,
        ZyHbHelper,
        GrFile,
        DocService,
    }

    /// <summary>
    /// QB's service locator: a service is resolved from the program's locator (QB.App.Lite.Notifier)
    /// by its type, which is how the program registers its services; the name it is asked under
    /// is not needed there. Null while none is registered.
    /// </summary>
    public sealed class ServiceLocator
    {
        private static readonly ServiceLocator instance = new ServiceLocator();

        public static ServiceLocator Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The registered service of type T (Instance.Resolve), or null while none is registered.
        /// </summary>
        public static T GetService<T>() where T : class
        {
            return instance.Resolve<T>();
        }

        public T Resolve<T>() where T : class
        {
            return QB.App.Lite.Notifier.Resolve<T>();
        }

        public T Resolve<T>(ServiceNames name) where T : class
        {
            return this.Resolve<T>();
        }

        public T Resolve<T>(string name) where T : class
        {
            return this.Resolve<T>();
        }
    }
}
