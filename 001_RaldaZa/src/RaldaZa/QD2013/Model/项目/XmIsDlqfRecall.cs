/*
 * Saves and restores an XmItem's IsDlqf flag together with its fee under FyCodes.ZhdjFee. If that
 * fee was found at Store, ReCall recalculates the total from it. Otherwise ReCall marks the item
 * dirty and recalculates everything.
 */
using RaldaZa.QD2013.Project;
using RaldaZa.QD2013.Project.Evnets;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model.项目
{
    /// <summary>
    /// 对零取费
    /// </summary>
    public class XmIsDlqfRecall : ElementRecall<XmItem>
    {
        /// <summary>
        /// 对零取费
        /// </summary>
        bool IsDlqf { get; set; }
        /// <summary>
        /// 总承包服务费
        /// </summary>
        FyTable ZhdjFy { get; set; }

        public XmIsDlqfRecall(XmItem element) : base(element)
        {
        }

        protected override void ReCall()
        {
            this.Model.IsDlqf = this.IsDlqf;
            if (ZhdjFy != null)
                this.Model.RecalTotal(ZhdjFy);
            else
            {
                this.Model.SetDirty();
                this.Model.ReCalAll();
            }
        }

        protected override void Store()
        {
            this.IsDlqf = this.Model.IsDlqf;
            ZhdjFy = this.Model.GetFy(FyCodes.ZhdjFee);
        }
    }
}
