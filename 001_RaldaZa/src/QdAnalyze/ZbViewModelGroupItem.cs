/*
 * Presents a group of elements as a single table row. Descriptive and per-unit values are read
 * from the first element of Elements, HJ and SL are summed over all of them, and each flag
 * property is true when any element qualifies. Every writable setter pushes its value onto each
 * element, so editing the row edits the whole group. Color, DwColor, GclColor and Verified also
 * keep their own copy, and their getters return that copy instead of reading the elements back.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace QdAnalyze
{
    public partial class ZbViewModelGroupItem<T> : ZbViewModelItem where T : Element
    {
        /// <summary>
        /// Enumerated again on each property access. An empty sequence makes every First()-based
        /// member, including Element, throw InvalidOperationException.
        /// </summary>
        public IEnumerable<T> Elements;

        /// <summary>
        /// Copies of the last value written through Color, DwColor and GclColor. They stay null
        /// until a setter runs, whatever the elements themselves hold.
        /// </summary>
        private string _color;
        private string _dwColor;
        private string _gclColor;

        /// <summary>
        /// Like the colour fields, this starts false whatever the elements' Verified values are.
        /// </summary>
        private bool _verified;

        public Element Element => Elements.First();

        public ZbViewModelGroupItem(IEnumerable<T> items)
        {
            Elements = items;
        }

        public override string BH =>
            RaldaZa.QdAnalyze.LibCalcAnalze.XmbhFormat(Element.GetBHEx(Element.BhType.QdCalc));

        public override string MC => Element.MC;

        /// <summary>
        /// A null unit becomes an empty string only when IsReportNotSn is set. Otherwise a null DW
        /// passes through unchanged.
        /// </summary>
        public override string DW => Element.IsReportNotSn && Element.DW == null ? "" : Element.DW;

        public override string LB => HZString.ConvertToString(Element.CalcType);

        public override string GG => _Gg(Element);

        public override double TZXS
        {
            get => Elements.First().TZXS;
            // ToList materializes the sequence so that each element receives the value. The
            // setters below use the same pattern.
            set => Elements.ToList().ForEach(x => x.TZXS = value);
        }

        public override string GSX
        {
            get => Elements.First().CalcFormula;
            set => Elements.ToList().ForEach(x => x.CalcFormula = value);
        }

        public override string LJSD
        {
            // The interpolation turns a null LJSD into an empty string.
            get => $"{Element.LJSD}";
            set => Elements.ToList().ForEach(x => x.LJSD = value);
        }

        /// <summary>
        /// Totals over the group. DJ and SQDJ are unit prices, read from the first element.
        /// </summary>
        public override double HJ => Elements.Aggregate(0D, (current, element) => current + element.HjAmount);

        /// <summary>
        /// Summed the same way as HJ. An empty group gives 0, the seed.
        /// </summary>
        public override double SL => Elements.Aggregate(0D, (current, element) => current + element.SL);

        public override double DJ => Elements.First().dj;

        public override double SQDJ => Elements.First().SQDJ;

        public override string Path => _Path(Element);

        public override string XMTZ
        {
            get => Element.XmLsxs;
            set => Elements.ToList().ForEach(x => x.XmLsxs = value);
        }

        public override double DWSL
        {
            get => Elements.First().DWXS;
            set => Elements.ToList().ForEach(x => x.DWXS = value);
        }
        public override bool IsAutoAdjustXs { 
            get => Elements.First().IsAutoAdjustXs;
            set => Elements.ToList().ForEach(x => x.IsAutoAdjustXs = value);
        }

        public override bool IsCustomAnalze
        {
            get => Elements.First().CustomAnalze;
            set => Elements.ToList().ForEach(x => x.CustomAnalze = value);
        }

        public override string Color
        {
            get => _color;
            set
            {
                _color = value;
                Elements.ToList().ForEach(x => x.ClrSource = value);
            }
        }

        public override string DwColor
        {
            get => _dwColor;
            set
            {
                _dwColor = value;
                Elements.ToList().ForEach(x => x.DwSource = value);
            }
        }

        public override string GclColor
        {
            get => _gclColor;
            set
            {
                _gclColor = value;
                Elements.ToList().ForEach(x => x.GclClrSource = value);
            }
        }

        public override bool Verified
        {
            get => _verified;
            set
            {
                _verified = value;
                Elements.ToList().ForEach(x => x.Verified = value);
            }
        }

        /// <summary>
        /// Method names come from the group plus the first element's descendants, and Union drops
        /// any element listed in both. A CalcMethod that isn't an integer string makes int.Parse
        /// throw.
        /// </summary>
        public override string Gyfs => string.Join("+", from x in Elements.Cast<Element>().Union(Element.AllChildrenElements) where x.CalcMethod != null select GlobalVar.CalcMethods.GetCalcType(int.Parse(x.CalcMethod)));

        /// <summary>
        /// True as soon as one element is of one of these four types.
        /// </summary>
        public override bool IsJjcl => Elements.Any(x => x is QdItem || x is RcsItem || x is QdHItem || x is RcsHItem);

        public override bool IsYzgj => Elements.Cast<Element>().Union(Element.AllChildrenElements).Any(x => GLOBALZB.IsConsiderUpRateBySubjectType(x.CalcType, x.TmpUpRate));

        public override bool Zycl => Elements.Any(x => x is CsItem || x is RcsItem || x is QdItem || x.CalcType == CalcType.ZCL || x is CsHItem || x is RcsHItem||x is HQD);

        public override bool IsJxtbzx => Elements.Any(x => x.Is甲供分包 == 2 || x.Is甲供分包 == 3);

        public override bool IsBcp=>Elements.Any(x=>x.Parent is CS cs&&cs.XmType==XmType.BCP);
         
        public override bool IsSPT => Elements.Any(x => x.Parent is CS cs && cs.XmType == XmType.SPT);

        public override string ExpTzxs
        {
            // Two-decimal text of the first element's factor. The setter discards its input.
            get => Elements.First().TZXS.ToString("N2");
            set
            {
            }
        }

        public override double SHDJ => Elements.First().SwitchSHDJ;


        /// <summary>
        /// Example: SHDJ 250 and SL 4 give 250 * 4 / 100 = 10.
        /// </summary>
        public override double SHHJ => SHDJ * SL / 100;
    }
}
