/*
 * Holds a static config file name, a public DefaultArea, and a dictionary of DxxsConfigItem
 * entries keyed by string.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    public abstract class DxxsConfigHelper
    {
        private static string configFile;

        public static string DefaultArea;
        private static Dictionary<string, DxxsConfigItem> items;
        private static DxxsConfigHelper instance;
    }
}
