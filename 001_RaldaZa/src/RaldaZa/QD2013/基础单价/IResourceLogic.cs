using System.Collections.Generic;

namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 资源改价后的更新
    /// </summary>
    public interface IResourceLogic
    {
        /// <summary>
        /// ResourceControlLogicFactory implements this using only the items argument.
        /// </summary>
        void UpdateResItemsIncludeZjs(IDocumentWorkspace workspace, IEnumerable<IResourceItem> items);
    }
}
