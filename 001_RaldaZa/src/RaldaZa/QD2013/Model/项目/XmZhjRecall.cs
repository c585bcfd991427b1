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

        public XmZhjRecall(XmItem element) : base(element)
        {
        }

        /// <summary>
        /// Restores the unit price and the stored fee method; XmZjfs is an enum, so Store keeps a
        /// copy of the value.
        /// </summary>
        protected override void ReCall()
        {
            this.Model.DJ = this.Dj;
            this.Model.FinawaresYshe = this.Zjfs;

        }

        protected override void Store()
        {
            this.Dj = this.Model.DJ;

            Zjfs = this.Model.FinawaresYshe;
        }
    }
}
