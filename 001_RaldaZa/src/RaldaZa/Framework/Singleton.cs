namespace RaldaZa.Framework
{
    /// <summary>
    /// The one instance of T, made when first asked for.
    /// </summary>
    public static class Singleton<T> where T : new()
    {
        private static readonly object _lock = new object();

        private static T _instance;

        public static T Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                    }
                    return _instance;
                }
            }
        }
        /// <summary>The one instance (as Instance).</summary>
        public static T GetInstance()
        {
            return Instance;
        }
    }
}
