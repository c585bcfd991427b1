
/*
 * Keeps one static object, cache, shared by the whole AppDomain.
 */
namespace StaticCaches
{
    internal class CacheHolder
    {
        private static object cache;
    }
}
