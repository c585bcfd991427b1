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
    }
}
