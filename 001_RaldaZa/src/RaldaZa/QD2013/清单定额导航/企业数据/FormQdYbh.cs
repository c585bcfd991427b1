using RaldaZa.QD2013.Model;
using System.Linq;

namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// The figures of an entry from the rations under the bill whose code is the entry.
    /// </summary>
    public class FormQdYbh : FormBaseQdYbh
    {
        public FormQdYbh()
        {
        }

        public FormQdYbh(XmItem qd, string kind)
        {
            this.QdXm = qd;
            this.Kind = kind;
        }

        /// <summary>
        /// Which of the bill's forms this is (BY, DW, FX, RG, DX, QdNotSplit, QdSplit).
        /// </summary>
        public string Kind { get; private set; }

        public override void 汇总运算()
        {
            if (this.QdXm == null || this.Info == null)
            {
                return;
            }
            var rations = this.QdXm.XmItems.Cast<XmItem>().Where(p => !p.Deleted && p.BH == this.Info.Entry).ToList();
            double quantity = rations.Sum(p => p.SL);
            this.Info.带导值 = (float)quantity;
            this.Info.采用值 = this.QdXm.SL == 0 ? 0f : (float)(quantity / this.QdXm.SL);
            this.Info.其他值 = rations.Count;
            this.Info.列信息 = rations.Count == 0 ? "" : rations[0].DW;
        }
    }
}
