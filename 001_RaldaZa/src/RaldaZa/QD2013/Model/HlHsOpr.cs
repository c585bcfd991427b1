using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 换算操作
    /// </summary>
    public struct HlHsOpr
    {
        /// <summary>
        /// The default value of this struct has a null Exp.
        /// </summary>
        public HlHsLb HsLb;
        public string Exp;
        /// <summary>
        /// The lines the adjustment goes to, each with its values.
        /// </summary>
        public List<HlHsItem> HsItems;

        public HlHsOpr(HlHsLb hsLb, string exp)
        {
            HsLb = hsLb;
            Exp = exp;
            HsItems = new List<HlHsItem>();
        }

        /// <summary>
        /// An adjustment of kind hsLb on one line.
        /// </summary>
        public HlHsOpr(HLItem item, HlHsLb hsLb)
            : this(hsLb, null)
        {
            HsItems.Add(new HlHsItem { HLItem = item, HsLb = hsLb, Bj = item.SL, Xs = 1 });
        }

        /// <summary>
        /// An inserted adjustment (乘入) on the lines: base bj by factor xs.
        /// </summary>
        public HlHsOpr(IEnumerable<HLItem> items, HlHsLb hsLb, double bj, double xs)
            : this(hsLb, null)
        {
            HsItems.AddRange(items.Select(x => new HlHsItem { HLItem = x, HsLb = hsLb, Bj = bj, Xs = xs }));
        }

        /// <summary>
        /// A unit-price adjustment on the lines: the price taken by xsOpr1 with xs1, then by
        /// xsOpr2 with xs2; opr and priority are kept with it.
        /// </summary>
        public HlHsOpr(IEnumerable<HLItem> items, HlHsLb hsLb, string xs1, string xs2, string xsOpr1, string xsOpr2, char opr, int priority)
            : this(hsLb, null)
        {
            HsItems.AddRange(items.Select(x => new HlHsItem
            {
                HLItem = x, HsLb = hsLb, Value1 = xs1.SToD(), Value2 = xs2.SToD(),
                Opr1 = xsOpr1, Opr2 = xsOpr2, Opr = opr, Priority = priority
            }));
        }
    }
}
