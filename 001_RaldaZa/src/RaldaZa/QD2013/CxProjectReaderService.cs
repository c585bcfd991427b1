using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The project's reader service: the project information (承包信息) and, per bill item, the
    /// sub-projects of its structure bill (结构清单). This model keeps no structure bills, so an item
    /// has none and their updates leave the item as it is.
    /// </summary>
    public class CxProjectReaderService
    {
        private readonly IDocumentWorkspace _workspace;

        public CxProjectReaderService(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary>
        /// The project information; its 名称 is the document's name (empty without a document).
        /// </summary>
        public CbInfo CbInfo(bool reload)
        {
            var document = _workspace == null ? null : _workspace.Document;
            return new CbInfo { 名称 = document == null ? string.Empty : document.Name };
        }

        /// <summary>
        /// The structure-bill sub-projects of the item with this 序号: none in this model.
        /// </summary>
        public IEnumerable<StructureFxgc> GetModelFxgcsByXxj(string xh)
        {
            return Enumerable.Empty<StructureFxgc>();
        }

        /// <summary>
        /// Sets the check groups from a structure-bill sub-project: none here to set.
        /// </summary>
        public void 根据结构清单更新CheckGroup(StructureFxgc fx)
        {
        }

        /// <summary>
        /// Writes the item back to the project: the rows here are the project's own, so nothing to write.
        /// </summary>
        public void Update(XmItem item)
        {
        }

        /// <summary>
        /// Takes the item's values from its structure bill: it has none here.
        /// </summary>
        public void 根据结构清单更新数据(XmItem item)
        {
        }
    }

    /// <summary>
    /// The project information the reader service gives.
    /// </summary>
    public class CbInfo
    {
        public string 名称 { get; set; }
    }
}
