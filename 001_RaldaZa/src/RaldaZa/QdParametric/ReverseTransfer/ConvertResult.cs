/*
 * Turns rule data into plain strings. GetParams picks the trimmed list stored under a type key.
 * GetReults picks the first non-blank entry of a list and chooses its key from the "单方" marker.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;

namespace RaldaZa.QdParametric.ReverseTransfer
{
    /// <summary>
    /// 转换结果
    /// </summary>
    public class ConvertResult : IConvertResult
    {
        /// <summary>
        /// 替换规则
        /// </summary>
        /// <param name="words"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<string> GetParams(Dictionary<string, List<string>> words, string type)
        {
            foreach (KeyValuePair<string, List<string>> word in words)
            {
                // Each entry is compared until a matching key is found.
                if (word.Key == type)
                {
                    return word.Value.Select(r => r.Trim()).ToList();
                }
            }
            // Reached only when no key matches: an empty map gives null, otherwise the type
            // itself, or "PrptConf" for a null type. For example {"A":[" x "]} with "B" gives
            // ["B"], and with "A" gives ["x"].
            if (words.Count == 0)
            {
                return null;
            }
            return new List<string> { type != null ? type : "PrptConf" };
        }
        /// <summary>
        /// 从父级窗口取得参数转换成规则表达式
        /// </summary>
        /// <param name="param"></param>
        /// <param name="type"></param>
        /// <returns>返回清单的配置思路</returns>
        public string GetReults(List<string> param, string type)
        {
            // The type argument is always overwritten. For example ["", "x单方"] sets "PrptConfx"
            // and returns "x单方", and an all-blank list returns "".
            if (param.Any(s => s != null && s.Contains("单方")))
            { type = "PrptConfx"; }
            else{type = "PrptConf";}
     
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>()
            {
                {type,param.Where(s=>!string.IsNullOrWhiteSpace(s)).ToList().FirstOrDefault() }
            };

            string result = keyValuePairs[type] != null ? keyValuePairs[type] ?? "" : "";
            return result;
        }
    }
}
