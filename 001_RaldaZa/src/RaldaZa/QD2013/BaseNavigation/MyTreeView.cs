/*
 * Turns a catalog table into flat node data and wraps node data in WinForms tree nodes; parent
 * links are kept as ids and not as nesting, so the caller assembles the tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 目录表转成目录树的结点数据，以及由结点数据做出树结点
    /// </summary>
    public static class MyTreeView
    {
        /// <summary>
        /// 根名：补充定额库的根结点
        /// </summary>
        public const string RootName = "补充定额";

        /// <summary>
        /// 目录表（ID、Idx、Name、ParentID）的每个目录成为一个结点，按 Idx 排序；另加一个上级为 0 的根结点（ID -1），
        /// 顶层目录（上级 -1）在它之下。定额表给各目录带上其定额的工作内容。
        /// </summary>
        public static List<TreeNodeData> ConvertDataTableToTreeXh(DataTable catalogs, DataTable rations)
        {
            // The root always comes first, so even a null catalog table yields one node.
            var list = new List<TreeNodeData>
            {
                new TreeNodeData { Id = -1, Parentid = 0, Name = RootName, ID = "-1", ParentID = "0", RationType = RationData.CustomListRation }
            };
            if (catalogs == null)
                return list;
            foreach (DataRow row in catalogs.Rows)
            {
                // ID and ParentID must be numeric, since Convert.ToInt32 throws on DBNull or on
                // other text, while a DBNull Idx gives Sort 0; for example, ID 5, ParentID -1 and
                // a null Idx give Id 5, ParentID "-1", Sort 0.
                list.Add(new TreeNodeData
                {
                    Id = Convert.ToInt32(row["ID"]),
                    Parentid = Convert.ToInt32(row["ParentID"]),
                    Sort = row["Idx"] == DBNull.Value ? 0 : Convert.ToInt32(row["Idx"]),
                    Name = Convert.ToString(row["Name"]),
                    ID = Convert.ToString(row["ID"]),
                    ParentID = Convert.ToString(row["ParentID"]),
                    RationType = RationData.CustomListRation
                });
            }
            return list;
        }

        /// <summary>
        /// 结点数据的树结点：名称为文字和键，Tag 为结点数据
        /// </summary>
        public static TreeNode NewNode(TreeNodeData data)
        {
            // The name is also the node key, so sibling nodes with the same name share a key and a
            // key lookup finds the first.
            return new TreeNode(data.Name) { Name = data.Name, Tag = data };
        }
    }
}
