/*
 * Snapshots and restores an HLItem's twelve expression and rate fields. Store copies the
 * expressions, the base text Jss, the tax rate, the quantity, Ident and RestoreJcSl into this
 * object. ReCall writes the same values back, so the item returns to the state it had when Store
 * ran.
 */
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    public class HlHsExpRecall : ElementRecall<HLItem>
    {
        public HlHsExpRecall(HLItem element) : base(element)
        {
        }

        /// <summary>
        /// 耗量含税表达式
        /// </summary>
        public string HsLogExp { get; set; }
        /// <summary>
        /// 耗量 乘性 表达式
        /// </summary>
        public string HsXsExp { get; set; }
        /// <summary>
        /// 耗量 加性  表达式
        /// </summary>
        public string HsAddExp { get; set; }
        /// <summary>
        /// 耗量  加性 外部  表达式
        /// </summary>
        public string HsOuterAddExp { get; set; }
        /// <summary>
        /// 人工费调整系数
        /// </summary>
        public string RgfXsExp { get; set; }
        /// <summary>
        /// 规费中人工费调整系数
        /// </summary>
        public string GjzRgfXsExp { get; set; }

        /// <summary>
        /// 机费调整系数表达式
        /// </summary>
        public string JgXsExp { get; set; }
        /// <summary>
        /// 基数说明
        /// </summary>
        public string Jss { get; set; }
        /// <summary>
        /// 税率，表示 value*(1+sl/100)=hsvalue/hsbl
        /// </summary>
        public double Sl { get; set; }
        /// <summary>
        /// 主键ID
        /// </summary>
        public long Ident { get; set; }
        /// <summary>
        /// 预算数量
        /// </summary>
        public double YSSL { get; set; }

        /// <summary>
        /// 还原机价税率标志
        /// </summary>
        public bool RestoreJcSl { get; set; }

        /// <summary>
        /// Only assigns properties and triggers no recalculation itself. The order of the
        /// assignments has no effect here because each one sets a separate property.
        /// </summary>
        protected override void ReCall()
        {
            this.Model.HsLogExp = HsLogExp;
            this.Model.HsXsExp = HsXsExp;
            this.Model.HsAddExp = HsAddExp;
            this.Model.HsOuterAddExp = HsOuterAddExp;
            this.Model.RgfXsExp = RgfXsExp;
            this.Model.GjzRgfXsExp = GjzRgfXsExp;
            this.Model.JgXsExp = JgXsExp;
            this.Model.Jss = Jss;
            this.Model.YSSL = YSSL;
            this.Model.Ident = Ident;
            // The model names this property SL while this object names it Sl. Both hold the tax
            // rate described in the Sl summary.
            this.Model.SL = Sl;
            this.Model.RestoreJcSl = RestoreJcSl;
        }

        /// <summary>
        /// Must copy exactly the fields that ReCall writes back. A property added to one method but
        /// not the other would be lost on restore, or would be overwritten with a stale value.
        /// </summary>
        protected override void Store()
        {
            HsLogExp = this.Model.HsLogExp;
            HsAddExp = this.Model.HsAddExp;
            HsXsExp = this.Model.HsXsExp;
            HsOuterAddExp = this.Model.HsOuterAddExp;
            RgfXsExp = this.Model.RgfXsExp;
            GjzRgfXsExp = this.Model.GjzRgfXsExp;
            JgXsExp = this.Model.JgXsExp;
            Jss = this.Model.Jss;
            YSSL = this.Model.YSSL;
            Ident = this.Model.Ident;
            Sl = this.Model.SL;
            RestoreJcSl = this.Model.RestoreJcSl;
        }
    }
}
