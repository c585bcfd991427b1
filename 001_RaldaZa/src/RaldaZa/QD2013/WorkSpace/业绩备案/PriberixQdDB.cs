using System.Collections.Generic;
using System.Data;
using System.Linq;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// The code dictionaries of the filing settings as trees.
    /// </summary>
    public static class PriberixQdDB
    {
        /// <summary>
        /// The items (Code, Name, SJ: the code above) as a tree under their classes (Code, Name); without classes the
        /// items with no code above are the top.
        /// </summary>
        public static List<NodeItem> GetDictItemsTreeView(DataTable items, DataTable classes)
        {
            var rows = items == null ? new List<DataRow>() : items.Rows.Cast<DataRow>().ToList();
            var lookup = rows.ToLookup(r => r["SJ"].ToString());
            System.Func<string, string, NodeItem> make = null;
            make = (code, name) =>
            {
                var node = new NodeItem { Code = code, Caption = name };
                foreach (var row in lookup[code])
                    node.Nodes.Add(make(row["Code"].ToString(), row["Name"].ToString()));
                return node;
            };
            if (classes != null && classes.Rows.Count > 0)
                return classes.Rows.Cast<DataRow>().Select(r => make(r["Code"].ToString(), r["Name"].ToString())).ToList();
            return lookup[""].Select(r => make(r["Code"].ToString(), r["Name"].ToString())).ToList();
        }
    }
}
