/*
 * Pairs a name string with a list of GkXm items.
 */
using System.Collections.Generic;

namespace QdAnalyzeReport
{
    /// <summary>
    /// 专业数据模型
    /// </summary>
    public class ZyItem
    {
        private string name;

        private List<GkXm> items;
    }
}
