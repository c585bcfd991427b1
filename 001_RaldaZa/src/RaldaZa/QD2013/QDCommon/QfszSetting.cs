/*
 * Provides static lookups over string-keyed lists and two sets of names. ConfigItems creates its
 * dictionary on first access. IsCsFyMc and IsGfFyMc return false while their set is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public static  class QfszSetting
    {
        private static bool _load;
        private static Dictionary<string,List<string>> _configItems;
        private static  HashSet<string> _csNames;
        private static HashSet<string> _gfNames;
        public static Dictionary<string, List<string>> ConfigItems
        {
            get
            {
                if (_configItems==null)
                {
                    _configItems = new Dictionary<string, List<string>>();
                }
                return _configItems;
            }
           
        }

        /// <summary>
        /// Returns the stored list itself, so any change the caller makes shows up in ConfigItems.
        /// A null or unknown key gives null, not an empty list.
        /// </summary>
        public static List<string> GetValueByKey(string key)
        {
            List<string> keys;
            if (key != null && ConfigItems.TryGetValue(key, out keys))
            {
                return keys;
            }

            return null;

        }


        public static bool IsCsFyMc(string name)
        {
           return _csNames != null && _csNames.Contains(name);
        }

        public static bool IsGfFyMc(string name)
        {
            return _gfNames != null && _gfNames.Contains(name);
        }

    }
}
