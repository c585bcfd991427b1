/*
 * Holds, in static state shared across the process, the last result string passed to
 * DataConfigInit, and hands out the tree node list.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.BllOfConfig
{
    /// <summary>
    /// 补充材料库的数据筛选设置：DataConfigInit 以按下的按钮（"确定"）定下设置，GetTreeNodeData 给出按它排的树节点；
    /// 没有设置过的树节点时为空（表中的行都放在顶层）
    /// </summary>
    public static class OfDatafiltManageConf
    {
        private static readonly List<TreeNodeData> _nodes = new List<TreeNodeData>();

        public static string Result { get; private set; }

        public static void DataConfigInit(string result)
        {
            Result = result;
        }

        public static List<TreeNodeData> GetTreeNodeData()
        {
            // Returns a new list on each call, so callers can add or remove entries without
            // touching the shared _nodes.
            return new List<TreeNodeData>(_nodes);
        }
    }
}
