/*
 * Compounds an item's unit price DJ by four rates given as fractions. With DJ 100, cbRate 0.02,
 * zwRate 0.09 and m and n both 0, Get gives 100 × 1.02 × 1.09 = 111.18.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Data.Service.Core.UnitPrice.ZcJgGetted
{
    /// <summary>
    /// 主材价格预测规则: 单价依次加上建设管理费率、税率与 m、n 两个比例
    /// </summary>
    public class ZcJgGettedRules
    {
        private readonly float cbRate;
        private readonly float zwRate;
        private readonly float m;
        private readonly float n;

        public ZcJgGettedRules(float cbRate, float zwRate, float m, float n)
        {
            this.cbRate = cbRate;
            this.zwRate = zwRate;
            this.m = m;
            this.n = n;
        }

        /// <summary>
        /// 工料机的预测单价
        /// </summary>
        public double Get(HLItem hlItem)
        {
            return hlItem.DJ * (1 + this.cbRate) * (1 + this.zwRate) * (1 + this.m) * (1 + this.n);
        }
    }
}
