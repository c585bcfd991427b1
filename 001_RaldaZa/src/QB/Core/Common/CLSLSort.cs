/*
 * Orders ClItem values by number with ordinal comparison, so "10" sorts before "9" and uppercase
 * letters sort before lowercase.
 */
using QB.Model;
using System;
using System.Collections.Generic;

namespace QB.Core.Common
{
    /// <summary>
    /// 进口材料排序进口材料合计算
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CLSLSort : IComparer<ClItem>
    {
        public int Compare(ClItem x, ClItem y)
        {
            int result = string.Compare(x.number, y.number, StringComparison.Ordinal);
            return (result);
        }
    }
}
