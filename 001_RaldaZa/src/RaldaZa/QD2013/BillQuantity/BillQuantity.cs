using System;

namespace RaldaZa.QD2013.BillQuantity
{
    /// <summary>
    /// 工程量视图的页选择标记
    /// </summary>
    public static class BillQuantity
    {
        /// <summary>
        /// 现在的标记（时刻的 Ticks）：后取的不小于先取的
        /// </summary>
        public static long GetPageSelectStamp()
        {
            return DateTime.Now.Ticks;
        }
    }
}
