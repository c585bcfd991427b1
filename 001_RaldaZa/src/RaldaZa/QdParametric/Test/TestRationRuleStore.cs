/*
 * Test store exposing a settable ConfRoot that hides the base one and is visible only through this
 * type. Reload does nothing and keeps the set value.
 */
using System.Xml.Linq;

namespace RaldaZa.QdParametric.Test
{
    /// <summary>
    ///当前模拟的配合比规则操作类
    /// </summary>
    public class TestRationRuleStore : RationRuleStore, IRationRuleStore, IStore
    {
        private XElement _confRoot;

        /// <summary>
        /// 当前要处理的配合比规则文件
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
