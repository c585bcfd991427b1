/*
 * Splits bill codes of the form prefix-number and supplies a base class whose Dispose has an empty
 * body. GetXh and GetYbh cut at the first hyphen, DivQdbm returns both halves at once, and
 * GetYbhInLib keeps everything up to the last dot.
 */
using System;

namespace RaldaZa.Framework.GcFindEngine
{
    static class QdBmUtils
    {
        /// <summary>
        /// 获取bm中的序号
        /// </summary>
        /// <param name="bm">WBS码</param>
        /// <returns>值为-1获取失败</returns>
        public static int GetXh(string bm)
        {
            // "A-3" gives 3; "A" or "A-x" gives -1; "A-1-2" also gives -1, because "1-2" is not an
            // int.
            int i = bm.IndexOf("-");
            if (i == -1) return -1;
            string s1 = bm.Substring(i + 1);
            int xh = 0;
            if (!int.TryParse(s1, out xh)) return -1;
            return xh;
        }
        /// <summary>
        /// 获取原编号
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static string GetYbh(string bm)
        {
            int i = bm.IndexOf("-");
            // A code with no hyphen gives an empty string, not the whole code.
            if (i == -1) return "";
            return bm.Substring(0, i);
        }

        public static string GetYbhInLib(string bm)
        {
            int i;
            // Scans back to the last dot and keeps it, so "A.B.C" gives "A.B."; with no dot, i
            // reaches 0 and the result is empty.
            for (i = bm.Length; i > 0; )
            {
                if (bm[i-1] == '.') 
                    break;
                i--;
            }
            return bm.Substring(0, i);
        }

        public static bool SameYbm(string bm1, string bm2)
        {
            // Two codes without dots both reduce to empty and so compare equal.
            return (GetYbhInLib(bm1) == GetYbhInLib(bm2));
        }
        /// <summary>
        /// 划分工序号
        /// </summary>
        /// <param name="bm"></param>
        /// <param name="ybm"></param>
        /// <param name="xh"></param>
        /// <returns></returns>
        public static bool DivQdbm(string bm, ref string ybm, ref int xh)
        {
            // ybm keeps the whole code when there is no hyphen. For a non-numeric suffix, TryParse
            // sets xh to 0 and false is returned, so "A-x" gives ybm "A" and xh 0.
            xh = -1;
            ybm = bm;
            int i = bm.IndexOf("-");
            if (i == -1) return false;
            ybm = bm.Substring(0, i);
            string s1 = bm.Substring(i + 1);
            return (int.TryParse(s1, out xh));
        }
    }
    /// <summary>
    /// 普通对象
    /// </summary>
    public class Base : IDisposable
    {
        #region IDisposable 成员

        public void Dispose()
        {
            
        }
        #endregion
    }
}
