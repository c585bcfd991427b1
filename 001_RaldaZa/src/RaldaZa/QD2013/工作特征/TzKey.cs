/*
 * Tag object for a branch node of the feature tree, pairing the branch with its project item. It
 * also builds filtered text from that item's features.
 */
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 工作特征树中一组特征的分支节点的 Tag：分支和特征所属的项目
    /// </summary>
    public class TzKey
    {
        public TzKey(WorkfeaturesTreelst.TreeBranch branch, XmItem xmItem)
        {
            this.Branch = branch;
            this.XmItem = xmItem;
        }

        /// <summary>分支</summary>
        public WorkfeaturesTreelst.TreeBranch Branch { get; private set; }

        /// <summary>特征所属的项目</summary>
        public XmItem XmItem { get; private set; }

        /// <summary>
        /// 项目已有的普通特征（有描述，不是待分配、已分配的）的文字，各为“描述:值”，以“；”隔开
        /// </summary>
        public string GetAllocatedOrdinaryCharacteristicText()
        {
            GcKeyValueList<XmTzItem> list = XmKeyValueOperation.GetTzxx(this.XmItem);
            if (list == null)
                return string.Empty;
            // Keeps items whose MC is non-empty and whose Type is empty or starts with neither 待分配
            // nor 已分配. Example: Types "", "待分配A" and "B" keep the first and third. Each kept item
            // is rendered by GetTzText, and the results are joined with "；".
            return string.Join("；", list.Where(p => !string.IsNullOrEmpty(p.MC)).Where(p => string.IsNullOrEmpty(p.Type) || !(p.Type.StartsWith("待分配") || p.Type.StartsWith("已分配")))
                .Select(p => p.GetTzText()));
        }
    }
}
