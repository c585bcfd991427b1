/*
 * Keeps configuration entries keyed by string in _items, a list of group names, and a name list.
 * Its string indexer passes reads to GetValue and writes to SetValue, so config[key] behaves
 * exactly like those calls.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Management;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    public partial class ConfigRw : IConfigRw
    {
        private Dictionary<string, CfgItem> _items;

        public List<string> GroupNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the list itself rather than a copy, so callers can change the group
                // names this object holds.
                return _groupNames;
            }
        }
        private List<string> _groupNames;

        public string this[string key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetValue(key);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue(key, value);
            }
        }

        /// <summary>
        /// Has an initializer, so it is a non-null empty list even before any constructor body
        /// runs.
        /// </summary>
        private List<string> _nameList = new List<string>();
    }

}
