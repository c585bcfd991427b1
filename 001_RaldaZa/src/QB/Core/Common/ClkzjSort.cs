using QB.Model;
using System;
using System.Collections.Generic;

namespace QB.Core.Common
{
    /// <summary>
    /// 设备 仪表 未计价材料 租赁费 外购构件 进口材料 材料价差 机械 三材超扣 三材超扣2
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ClkzjSort : IComparer<ClItem>
    {
        public int Compare(ClItem x, ClItem y)
        {
            // Ordinal character-code order, so "10" sorts before "9". A null number sorts first.
            int result = string.Compare(x.number, y.number, StringComparison.Ordinal);
            return (result);
        }
    }
}
