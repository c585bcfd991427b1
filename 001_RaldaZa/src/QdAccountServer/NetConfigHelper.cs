/*
 * Abstract class keeping a loaded flag and a config string as static fields shared by all users.
 */
namespace QdAccountServer
{
    /// <summary>
    /// 网络配置访问类。
    /// </summary>
    public abstract class NetConfigHelper
    {
        private static bool loaded;
        private static string configValue;
    }
}
