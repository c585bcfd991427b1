/*
 * Wraps one XML configuration element as a typed item, reading its group, default value, type and
 * length from attributes in the constructor. A static, lazily cached lookup searches the shared
 * AppCfg.ConfigItems collection for the first item with one fixed group name, so that collection
 * must be filled before the lookup first finds anything.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class CfgItem
    {
        public string Group
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Keeps the source element the item was built from.
        /// </summary>
        private XElement element;

        public string DefNewValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        private string curValue;

        private string oldValue;

        public string Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        private CfgType type;

        private int length;

        public CfgItem(XElement value)
        {
            XElement xe = value;
            Group = xe.Attribute("group").Value;
            element = value;
            DefNewValue = xe.Attribute("value").Value;
            // Enum.Parse here is case-sensitive and throws if the type text is not a CfgType name;
            // a missing attribute among these four also throws, since .Value is read directly.
            type = (CfgType)Enum.Parse(typeof(CfgType), xe.Attribute("type").Value);
            // Throws on a non-numeric length.
            length = int.Parse(value.Attribute("length").Value);
        }

        /// <summary>
        /// Cache for the lookup below; it stays null until a match is found.
        /// </summary>
        private static CfgItem electricalGroup = null;

        public static CfgItem GetElectricalGroup
        {
            get
            {
                // A failed search leaves the cache null, so every later call scans again and can
                // pick up items added since.
                if (electricalGroup == null)
                {
                    if (AppCfg.ConfigItems != null && AppCfg.ConfigItems.Any())
                    {
                        foreach (CfgItem item in AppCfg.ConfigItems)
                        {
                            // The first item with this group wins and any later duplicates are
                            // ignored.
                            if (item.Group == "电力输配电系统配置")
                            {
                                electricalGroup = item;
                                break;
                            }
                        }
                    }
                }
                return electricalGroup;
            }
        }
    }
}
