/*
 * Test store that looks up work contents by qdybh in an in-memory dictionary, which starts empty.
 * Data holds an XElement as set, and the lookup reads only the dictionary. Reload does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QdParametric.Test
{
    /// <summary>
    /// 工作内容测试数据
    /// </summary>
    public class TestWorkContentStore : IWorkContentStore, IStore
    {
        private readonly IDictionary<string, List<WorkContent>> data;
        private XElement _data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TestWorkContentStore()
        {
            data = new Dictionary<string, List<WorkContent>>();
        }

        /// <summary>
        /// 模拟的数据文件
        /// </summary>
        public XElement Data { get => _data; set => _data = value; }

        /// <summary>
        /// 获取清单的工作内容
        /// </summary>
        public IEnumerable<WorkContent> GetWorkContents(string qdybh)
        {
            List<WorkContent> contents;
            // The null check comes first because Dictionary.TryGetValue throws on a null key.
            if (qdybh != null && data.TryGetValue(qdybh, out contents))
            {
                // The stored list itself is returned, not a copy.
                return contents;
            }
            return Enumerable.Empty<WorkContent>();
        }

        /// <summary>
        /// 重新加载
        /// </summary>
        public void Reload()
        {
        }
    }
}
