using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置缓存工具类
    /// </summary>
    public abstract class ConfigCacheUtils
    {
        /// <summary>
        /// 配置缓存信息
        /// </summary>
        private static Dictionary<string, IConfig> configs;

        /// <summary>
        /// 用于保存单例的内存空间
        /// </summary>
        private static ConfigCacheUtils instance;

        /// <summary>
        /// 获取配置信息数组
        /// </summary>
        public static Dictionary<string, IConfig> Configs
        {
            // Being a get-only static auto-property, this can be assigned only in a static
            // initializer or static constructor, so callers should allow for null.
            get;
        }
    }
}
