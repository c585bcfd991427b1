/*
 * Holds a name-keyed table of one-string-argument actions and runs the matching one, plus a plain
 * group view of name, specialty number and code.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Utils
{
    /// <summary>
    /// 按名称调用程序中登记的功能（如“要素库联动”），参数为一串文字；没有登记的名称不做什么
    /// </summary>
    public static class CallMethodUtils
    {
        private static readonly Dictionary<string, Action<string>> _functions = new Dictionary<string, Action<string>>();

        public static void EvokeFunction(string name, string argument)
        {
            Action<string> function;
            // A null name throws ArgumentNullException from the lookup. Names are matched
            // case-sensitively with the default comparer.
            if (_functions.TryGetValue(name, out function))
                function(argument);
        }
    }

    /// <summary>
    /// 清单分部分组：名称、工程专业编号与编码
    /// </summary>
    public class QdFjGroupView
    {
        public string name { get; set; }

        public string gczybh { get; set; }

        public string Bm { get; set; }
    }
}
