using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model.项目
{
    /// <summary>
    /// 工程暂估价修改记录
    /// </summary>
    public class XmZhjRecall : ElementRecall<XmItem>
    {
        /// <summary>
        /// 暂估价取费方式
        /// </summary>
        XmZjfs Zjfs { get; set; }
        /// <summary>
        /// 暂估金额
        /// </summary>
        double Dj { get; set; }

        /// <summary>
        /// Restores the unit price and a Clone of the stored fee method. Store likewise keeps a
        /// Clone, not the model's own reference.
        /// </summary>
        protected override void ReCall()
        {
            this.Model.DJ = this.Dj;
            this.Model.FinawaresYshe = this.Zjfs.Clone();

        }

        protected override void Store()
        {
            this.Dj = this.Model.DJ;

            Zjfs = this.Model.FinawaresYshe.Clone();
        }
    }
}
