/*
 * Implements IResourceLogic by recalculating every given item in enumeration order, with one
 * CalculateRjf call per item.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价
{
    /// <summary>
    /// 文档中资源改价后的更新：各资源（空的略过）重算金额
    /// </summary>
    public class ResourceControlLogicFactory : IResourceLogic
    {
        private readonly Document _document;

        public ResourceControlLogicFactory(Document document)
        {
            this._document = document;
        }

        public void UpdateResItemsIncludeZjs(IDocumentWorkspace workspace, IEnumerable<IResourceItem> items)
        {
            foreach (IResourceItem item in items)
            {
                // Null entries are passed over without error, but a null items sequence itself
                // throws at the foreach.
                if (item != null)
                    item.CalculateRjf();
            }
        }
    }
}
