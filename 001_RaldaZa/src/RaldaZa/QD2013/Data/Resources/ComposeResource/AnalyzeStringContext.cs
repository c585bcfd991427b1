/*
 * Holds an IAnalyzeString strategy and forwards GetAnalyzeString to it. When built without a
 * strategy, it only carries the Pattern, Behavior, Table, Row and Column settings that describe
 * where an analysis applies. The strategy is fixed at construction, and no member replaces it.
 */
using RaldaZa.QD2013.Data.Resources.DAL;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    public class AnalyzeStringContext
    {
        private IAnalyzeString context;

        public AnalyzeStringContext(IAnalyzeString context)
        {
            this.context = context;
        }

        /// <summary>
        /// 获取输入字符串的简要特征字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <returns> 报告格式：总字符数_字母字符|数字字符|中文|其他|字母的数量</returns>
        public string GetAnalyzeString(string str, string key)
        {
            // Works only on instances made with the strategy constructor; the parameterless one
            // leaves context null, so this call then fails.
            return context.GetAnalyzeString(str, key);
        }

        /// <summary>
        /// 没有分析策略的上下文：只记录分析所用的位置（表、行列、匹配式）
        /// </summary>
        public AnalyzeStringContext()
        {
        }

        /// <summary>
        /// 匹配式（如去掉标记的正则）
        /// </summary>
        public string Pattern { get; set; }

        public string Behavior { get; set; }

        /// <summary>
        /// 分析的数据所在的表、行（键列）与列
        /// </summary>
        public string Table { get; set; }

        public string Row { get; set; }

        public string Column { get; set; }
    }
}
