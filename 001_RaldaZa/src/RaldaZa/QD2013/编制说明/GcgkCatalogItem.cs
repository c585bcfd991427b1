/*
 * Holds one node of a catalog tree, with a caption, filter code, name and path Id, and child nodes
 * of the same type in CatalogItems. A whole tree hangs off one root item.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.编制说明
{
    public class GcgkCatalogItem
    {
        private string _capation;
        private string _filterId;
        private string _zyMc;
        /// <summary>
        /// Starts as null; nothing here creates the list, so a caller must assign it before adding
        /// children.
        /// </summary>
        private List<GcgkCatalogItem> _catalogItems;//编制说明工程概况目录项

        /// <summary>
        /// 标题
        /// </summary>
        public string Capation { get { return _capation; } set { _capation = value; } }
        /// <summary>
        /// 需要过滤的简单编码
        /// </summary>
        public string FilterId { get { return _filterId; } set { _filterId = value; } }
        /// <summary>
        /// 专业名称
        /// </summary>
        public string ZyMc { get { return _zyMc; } set { _zyMc = value; } }


        /// <summary>
        /// 编制说明子目项集合
        /// </summary>
        public List<GcgkCatalogItem> CatalogItems { get { return _catalogItems; } set { _catalogItems = value; } }

        /// <summary>
        /// 目录路径 ("/JBDW", "/GK03/基建科目" ...)
        /// </summary>
        public string Id { get; set; }
    }
}
