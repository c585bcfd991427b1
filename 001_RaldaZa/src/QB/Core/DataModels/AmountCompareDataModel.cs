using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 工程造价对比用的数据
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class AmountCompareDataModel
    {
        /// <summary>
        /// 投标人名称
        /// </summary>
        public string TBR { get; set; }
        /// <summary>
        /// 投标文件路径
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string BH { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get; set; }
        /// <summary>
        /// 合计:投标文件存储值
        /// </summary>
        public decimal HJ { get; set; }
        /// <summary>
        /// 计算后的合计:是所有明细的和，
        /// <para>HJ是投标文件存储值</para>
        /// </summary>
        public decimal ComputedHJ { get; set; }
        /// <summary>
        /// A plain settable value: nothing in this class derives it from HJ or ComputedHJ, so it is
        /// only as current as whoever last assigned it.
        /// </summary>
        public decimal PCZ { get; set; }
        /// <summary>
        /// Held by reference. Because the class is [Serializable], binary serialization of a row
        /// also needs BidderResult and Document to be serializable.
        /// </summary>
        public BidderResult BidderResult { get; set; }
        public QB.Model.Document ZBDocument { get; set; }
        /// <summary>
        /// 工程项目名称等诸如此类的信息，可以统一子id=“-1”
        /// <para>校验时，忽略id="-1"</para>
        /// </summary>
        public bool Header { get; set; }
        /// <summary>
        /// 工程类别或则单位工程
        /// </summary>
        public List<AmountCompareDataModel> amountCompareDatas { get; set; }
        /// <summary>
        /// 类型名称(比如单项工程、单位工程等等)
        /// </summary>
        public string ResultTypeName { get; set; }
        /// <summary>
        /// 记录投标文件是否检测过有效性<para></para>
        /// false:无效<para></para>
        /// true:有效
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 是否晚到的投标文件
        /// </summary>
        public bool IsBigThan { get; set; }
    
        /// <summary>
        /// 投标人
        /// </summary>
        public QB.Model.Bidder Bidder { get; set; }
        /// <summary>
        /// 投标总价
        /// </summary>
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// 投标文件
        /// </summary>
        public QB.Model.Document TDocument { get; set; }
        /// <summary>
        /// 所在文件
        /// </summary>
        public QB.Model.Document Document { get; set; }
        /// <summary>
        /// 各单位工程的行
        /// </summary>
        public List<AmountCompareDataModel> Column { get; set; }
        /// <summary>
        /// 通过开标检查
        /// </summary>
        public bool BiddingCheck { get; set; }
        /// <summary>
        /// 显示颜色
        /// </summary>
        public string Color { get; set; }
    }
}
