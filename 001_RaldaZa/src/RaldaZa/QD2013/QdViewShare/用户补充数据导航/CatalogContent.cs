/*
 * Holds one lookup result: the catalog node id paired with the first matching Listing under it.
 */
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 清单查找的结果：找到的目录节点 ID 与其下首个相符的清单
    /// </summary>
    public class CatalogContent
    {
        public int CatalogNodeID { get; set; }

        public Listing ChildNode { get; set; }
    }
}
