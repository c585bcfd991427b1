/*
 * Test store with a settable ConfRoot that hides, not overrides, the base property, so only a
 * TestListingPropertyStore reference sees it. Reload does nothing.
 */
using System.Xml.Linq;

namespace RaldaZa.QdParametric.Test
{
    /// <summary>
    /// 清单参数管理测试数据
    /// </summary>
    public class TestListingPropertyStore : ListingPropertyStore, IListingPropertyStore, IStore
    {
        private XElement _confRoot;

        /// <summary>
        /// 模拟的替换文件
        /// </summary>
        public new XElement ConfRoot { get => _confRoot; set => _confRoot = value; }

        /// <summary>
        /// 重新加载
        /// </summary>
        public void Reload()
        {
        }
    }
}
