using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// The user's table of remembered values (a value under each name: the check file last loaded,
    /// the form's settings). It lives while the program runs.
    /// </summary>
    public static class NpoiHelper
    {
        private static Dictionary<string, string> _userTable;

        /// <summary>
        /// Makes the table when there is none yet; tells whether there is one.
        /// </summary>
        public static bool LoadFromZmltUserTableIfNull()
        {
            if (_userTable == null)
                _userTable = new Dictionary<string, string>();
            return true;
        }

        /// <summary>
        /// The value kept under the name; "" when none is.
        /// </summary>
        public static string SaveToZmltUserTable(string name)
        {
            LoadFromZmltUserTableIfNull();
            string value;
            return _userTable.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>
        /// Keeps the value under the name.
        /// </summary>
        public static bool SaveToZmltUserTable(string value, string name)
        {
            LoadFromZmltUserTableIfNull();
            _userTable[name] = value;
            return true;
        }
    }
}
