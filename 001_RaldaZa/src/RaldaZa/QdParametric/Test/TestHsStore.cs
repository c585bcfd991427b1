/*
 * Test store whose ConfRoot is a settable field. Because new hides the base property, code holding
 * an HsStore reference still reads the base one. Reload does nothing.
 */
using System.Xml.Linq;

namespace RaldaZa.QdParametric.Test
{
    /// <summary>
    /// QdParametric测试数据保存
    /// </summary>
    internal class TestHsStore : HsStore, IHsStore, IStore
    {
        private XElement _confRoot;

        /// <summary>
        /// 配置信息
        /// </summary>
        public new XElement ConfRoot { get => _confRoot; set => _confRoot = value; }

        /// <summary>
        /// 获取工程结所在属性项名称
        /// </summary>
        public string GetDjhsPropertyName(string debh)
        {
            // Same value for every debh.
            return "$F28";
        }

        /// <summary>
        /// 重新加载
        /// </summary>
        public void Reload()
        {
        }
    }
}
