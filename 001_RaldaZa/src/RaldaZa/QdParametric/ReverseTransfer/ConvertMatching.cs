/*
 * Splits a rule string on spaces into a list, returning an empty list when name is null or empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QdParametric.ReverseTransfer
{
    /// <summary>
    /// 解析并取得规则
    /// </summary>
    public class ConvertMatching : IConvertMatching
    {
        /// <summary>
        /// 解析规则
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="regular">规则</param>
        /// <returns></returns>
        public List<string> GetRegulars(string name, string regular = "")
        {
            List<string> regex = new List<string>();
            if (!string.IsNullOrEmpty(name))
            {
                regex.AddRange(regular.Split(' '));
                // Only an unsplit whole string is removed: "$a:b" splits to ["$a:b"] and ends
                // empty, while "$a :b" keeps both pieces; the default "" yields [""].
                if (regular.Contains("$") && regular.Contains(":"))
                {
                    regex.Remove(regular);
                }
            }
            return regex;
        }
    }
}
