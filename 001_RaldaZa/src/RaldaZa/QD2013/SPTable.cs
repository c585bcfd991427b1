using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The ration tables (定额库) read so far, by table name, each holding its rations by code
    /// (定额编号). A table that is not read (e.g. a library that needs a password) holds nothing,
    /// so its lookups give null.
    /// </summary>
    public static class SPTable
    {
        /// <summary>
        /// The rations of each table read: table name to (ration code to ration).
        /// </summary>
        public static Dictionary<string, Dictionary<string, Model.XmItem>> Tables { get; } =
            new Dictionary<string, Dictionary<string, Model.XmItem>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The ration of the code in the table named; when it is not there and otherTables is
        /// given, the first of the tables otherTables names that holds it. null when none does.
        /// connection is the open library to read from; null reads the tables already read.
        /// </summary>
        public static Model.XmItem GetItemByDebh(object connection, string tableName, string debh, Dictionary<string, string> otherTables)
        {
            if (string.IsNullOrEmpty(debh)) return null;
            var item = Find(tableName, debh);
            if (item != null || otherTables == null) return item;
            foreach (var name in otherTables.Keys)
            {
                item = Find(name, debh);
                if (item != null) return item;
            }
            return null;
        }

        private static Model.XmItem Find(string tableName, string debh)
        {
            Dictionary<string, Model.XmItem> rations;
            Model.XmItem item;
            if (tableName != null && Tables.TryGetValue(tableName, out rations) && rations.TryGetValue(debh, out item))
                return item;
            return null;
        }
    }
}
