/*
 * Holds the source prices and flags that explain one consumption unit price.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量单价的说明：单价取自的各来源价格与标志（材料汇总的价格命令读写）
    /// </summary>
    public class UnitPriceExplain
    {
        public double 市场价 { get; set; }
        public double 信息价 { get; set; }
        public double 安拆费 { get; set; }
        public double 商品混凝土含安拆费调整价 { get; set; }
        /// <summary> 单价取为材料的终价 </summary>
        public bool SetMaterialEndJg { get; set; }
        public bool ZhongJiaLei { get; set; }
        public bool 能提供详细材料出厂价设备购置费金额大于200万元 { get; set; }

        /// <summary>
        /// MemberwiseClone gives a full independent copy because every member is a double or a
        /// bool.
        /// </summary>
        public UnitPriceExplain Clone()
        {
            return (UnitPriceExplain)this.MemberwiseClone();
        }
    }
}
