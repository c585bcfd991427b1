using RaldaZa.QD2013.Data.Resources.DAL;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    /// <summary>
    /// Holds one IAnalyzeString, fixed at construction, and forwards every call to it.
    /// </summary>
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
            return context.GetAnalyzeString(str, key);
        }
    }
}
