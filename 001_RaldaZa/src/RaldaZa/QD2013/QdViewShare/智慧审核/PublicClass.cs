/*
 * Flattens a nested JSON array of comparison nodes into a dictionary keyed by node Id, and pads
 * month numbers.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    /// <summary>
    /// 智慧审核的公用方法
    /// </summary>
    public static class PublicClass
    {
        /// <summary>
        /// 把各节点 children 中嵌套的节点逐层加入字典；子节点没有 pid 时取其上级节点的 id
        /// </summary>
        public static void ProcessCompareNodeChildren(JArray data, Dictionary<string, CompareNode> dictCompareNodes)
        {
            // Only descendants are added, never the top-level entries. Each call adds the children
            // of the array it receives and then recurses into those children.
            foreach (JObject node in data.OfType<JObject>())
            {
                var children = node["children"] as JArray;
                if (children == null)
                {
                    continue;
                }

                foreach (JObject child in children.OfType<JObject>())
                {
                    var compareNode = new CompareNode(child);
                    // A child with its own pid keeps it; only a missing or null pid takes the
                    // enclosing node's id.
                    if (child.Value<string>("pid") == null)
                    {
                        compareNode.Pid = node.Value<string>("id");
                    }
                    // Indexer assignment lets a later node with the same Id replace an earlier one
                    // instead of throwing.
                    dictCompareNodes[compareNode.Id] = compareNode;
                }

                ProcessCompareNodeChildren(children, dictCompareNodes);
            }
        }

        /// <summary>
        /// 月份补足两位，如 5 为 "05"
        /// </summary>
        public static string ToZero(int month)
        {
            // Pads to at least two digits: 5 gives "05", while 12 stays "12".
            return month.ToString("00");
        }
    }
}
