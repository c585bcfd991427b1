/*
 * Holds three plain quantities for an apportionment match: a bill quantity and an apportioned
 * amount as long values and a main-material count as an int, in a serializable class.
 */
using System;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类.ClHz;
using NPOI.SS.Formula.Functions;

namespace RaldaZa.QD2013.Model.工具类
{
    [Serializable]
    public class AllocZyclMatch
    {
        /// <summary>
        /// 清单数量
        /// </summary>
        public long Qd { get; set; }

        /// <summary>
        /// 主要材料数量
        /// </summary>
        public int Zycl { get; set; }

        /// <summary>
        /// 分摊后的主材数量
        /// </summary>
        public long Hl { get; set; }
    }
}
