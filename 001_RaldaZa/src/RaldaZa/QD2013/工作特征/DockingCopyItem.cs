/*
 * Holds the CopyType that a copy command reads. It is set to 本地 when constructed and can be
 * changed through the setter. The workspace and tree list are kept as given.
 */
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 特征复制的方式
    /// </summary>
    public enum CopyType
    {
        /// <summary>从模板项目复制</summary>
        模板,
        /// <summary>在本工程中复制（记下复制的行，供粘贴）</summary>
        本地,
        /// <summary>复制给其它清单</summary>
        其它清单
    }

    /// <summary>
    /// 工作特征复制面板：复制命令从中读复制方式；没有另选时为本地复制
    /// </summary>
    public class DockingCopyItem
    {
        private readonly IDocumentWorkspace _workspace;
        private cxTreeList _treeList;

        public DockingCopyItem(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
            this.CopyType = CopyType.本地;
        }

        /// <summary>
        /// 复制方式
        /// </summary>
        public CopyType CopyType { get; set; }

        /// <summary>
        /// 复制所在的特征树
        /// </summary>
        public void SetTreeList(cxTreeList treeList)
        {
            // Replaces any earlier tree, so the last one set wins.
            this._treeList = treeList;
        }
    }
}
