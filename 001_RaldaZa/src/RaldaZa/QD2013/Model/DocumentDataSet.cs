using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 按标识查找一个文件中的元素
    /// </summary>
    public class DocumentDataSet
    {
        private readonly Document document;

        public DocumentDataSet(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// 上级元素的标识为 parentIdent 的元素（按文件中的顺序）
        /// </summary>
        public IEnumerable<Element> FindElementsByParentIdent(long parentIdent)
        {
            return this.document.OfClass<Element>(false)
                .Where(element => element.Parent != null && element.Parent.Ident == parentIdent)
                .ToList();
        }
    }
}
