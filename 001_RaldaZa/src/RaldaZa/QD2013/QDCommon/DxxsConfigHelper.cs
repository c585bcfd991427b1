/*
 * Holds static state: a config path, a public DefaultArea string and DxxsConfigItem entries keyed
 * by string.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 系数配置辅助类
    /// </summary>
    public abstract class DxxsConfigHelper
    {
        private static string _configPath;
        public static string DefaultArea;
        private static Dictionary<string, DxxsConfigItem> _items;
    }
}
