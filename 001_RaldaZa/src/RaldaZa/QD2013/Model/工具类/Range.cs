/*
 * Parses a code range such as X3, X3-5 or X3-X5 into begin and end codes, or into a match-all
 * flag, and tests codes against it through FuncUtils.BhInRange.
 */
using RaldaZa.QD2013.Model.工具类;
using System;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 范围计算类
    /// 支持X3,X5,X3-5,X3-X5形式
    /// </summary>
    class Range
    {
        private bool MatchAll { get; set; }
        public string BeginBh { get; set; }
        public string EndBh { get; set; }

        public Range(string r)
        {
            MatchAll = false;
            string s = r.Trim().ToUpper();
            if (s.Length > 0)
            {
                // Any text containing ALL after upper-casing matches every code; BeginBh and EndBh
                // then stay null.
                if (s.IndexOf("ALL") >= 0)
                {
                    MatchAll = true;
                    return;
                }
                // For example, " x3-x5 " gives BeginBh "X3" and EndBh "X5". A single code sets
                // both to itself, and three or more parts leave both null.
                var x = s.Split('-');
                switch (x.Length)
                {
                    case 1:
                        BeginBh = s;
                        EndBh = s;
                        break;
                    case 2:
                        BeginBh = x[0];
                        EndBh = x[1];
                        break;
                }
            }
        }
        /// <summary>
        /// 编号是否落在范围之内
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public bool InRange(string bh)
        {
            if (MatchAll)
            {
                return true;
            }
            return FuncUtils.BhInRange(BeginBh, EndBh, bh);
        }
    }
}
