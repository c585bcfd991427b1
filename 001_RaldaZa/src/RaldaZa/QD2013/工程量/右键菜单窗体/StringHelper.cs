/*
 * Turns a typed list of numbers and ranges into the integers it names, in the order written and
 * keeping duplicates.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// 跳过序号的范围：逗号（或顿号、分号）分开的序号与“起-止”范围，如 “1,3-5” 为 1、3、4、5；不是数的部分略去
    /// </summary>
    public static class StringHelper
    {
        public static int[] SplitString(string text)
        {
            var result = new List<int>();
            foreach (var part in (text ?? string.Empty).Split(',', '，', '、', ';', '；'))
            {
                // A reversed range adds nothing, so 5-3 yields no numbers; a negative number such
                // as -3 splits into an empty part and 3, and is dropped.
                var range = part.Trim().Split('-');
                int from, to;
                if (range.Length == 1 && int.TryParse(range[0], out from))
                    result.Add(from);
                else if (range.Length == 2 && int.TryParse(range[0], out from) && int.TryParse(range[1], out to))
                    result.AddRange(Enumerable.Range(from, to >= from ? to - from + 1 : 0));
            }
            return result.ToArray();
        }
    }
}
