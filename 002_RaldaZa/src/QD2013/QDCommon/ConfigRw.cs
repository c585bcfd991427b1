/*
 * Partial ConfigRw implements IConfigRw, keeping CfgItem entries by string key and separate lists
 * of system and user files.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.Caching;

namespace RaldaZa.QD2013.QDCommon
{
    public partial class ConfigRw : IConfigRw
    {
        private Dictionary<string, CfgItem> items;
        private List<string> sysFiles;
        private List<string> userFiles;
        internal static ConfigRw instance;
    }
}
