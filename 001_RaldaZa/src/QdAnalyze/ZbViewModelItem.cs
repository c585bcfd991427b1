/*
 * Presents one element of type T as a table row, caching its number, name and unit whenever a
 * different element is assigned. The Element setter picks a branch by the element's runtime type;
 * that branch computes DjDecimal from GetCxPrice and lets CxFormat or GDVar rewrite the unit text.
 * Most other members read or write the element directly, and TZXS also passes writes down to
 * ChildItems. A row built from a colour dictionary has no element until SourceElement is given one
 * of type T.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace QdAnalyze
{
    public partial class ZbViewModelItem<T> : ZbViewModelItem where T : Element
    {
        /// <summary>
        /// Cached display values, refreshed only by the Element setter. Later changes to the
        /// element's own BH, MC or DW don't show until a different element is assigned.
        /// </summary>
        private T _element;
        private string _BH;
        private string _MC;
        private string _DW;

        /// <summary>
        /// Assigning this recomputes BH, MC, DW and DjDecimal, so callers can rebind the row to
        /// another element.
        /// </summary>
        public T Element
        {
            get => _element; set
            {
                // Assigning the same instance skips the refresh. Assigning null while the row has
                // no element also returns here, which leaves the caches null.
                if (ReferenceEquals(_element, value)) return;
                _element = value;
                // Past this point value is dereferenced, so it must be non-null.
                _BH = RaldaZa.QdAnalyze.LibCalcAnalze.XmbhFormat(value.GetBHEx(RaldaZa.QD2013.Model.Element.BhType.QdCalc));
                _MC = value.MC;
                _DW = value.IsReportNotSn && value.DW == null ? "" : value.DW;
                // A "/" unit is also blanked when IsReportNotSn is set, so such rows show an empty
                // unit instead of a slash.
                if (_DW == "/" && value.IsReportNotSn) _DW = "";
                // Only the first matching type branch runs. An element of none of these types
                // keeps DjDecimal at its previous value and keeps its plain unit.
                if (value is Ds ds)
                {
                    // Without an RsID there is no price source, so DjDecimal is 0 and the unit
                    // text is left as it is.
                    if (ds.RsID == null)
                    {
                        DjDecimal = 0;
                    }
                    else
                    {
                        // Ds and HDs scale the price by GLOBALXZ.DWtoY before rounding. The item
                        // branches below scale by GLOBALXZ.UnitConvert instead.
                        DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice()* GLOBALXZ.DWtoY);

                        // _DW is passed by ref, so CxFormat may replace the cached unit with text
                        // derived from the RsID.
                        CxFormat.SetCxText(ds.RsID, ref _DW);
                    }
                }
                else if (value is HDs hds)
                {
                    if (hds.RsID == null)
                    {
                        DjDecimal = 0;
                    }
                    else
                    {
                        DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice() * GLOBALXZ.DWtoY);

                        CxFormat.SetCxText(hds.RsID, ref _DW);
                    }
                }
                else if (value is CsItem csItem)
                {
                    if (csItem.RsID == null)
                    {
                        DjDecimal = 0;
                    }
                    else
                    {
                        // Each of the six item branches repeats the same steps: DjDecimal is 0
                        // when there is no RsID; otherwise the scaled price is rounded and the
                        // unit is rewritten from RsID.
                        DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice() * GLOBALXZ.UnitConvert);

                        CxFormat.SetCxText(csItem.RsID, ref _DW);
                    }
                }
                else if (value is CsHItem hcsItem)
                {
                    if (hcsItem.RsID == null)
                    {
                        DjDecimal = 0;
                    }
                    else
                    {
                        DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice() * GLOBALXZ.UnitConvert);

                        CxFormat.SetCxText(hcsItem.RsID, ref _DW);
                    }
                }
                else if (value is RcsItem rcsItem)
                {
                    if (rcsItem.RsID == null)
                    {
                        DjDecimal = 0;
                    }
                    else
                    {
                        DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice() * GLOBALXZ.UnitConvert);

                        CxFormat.SetCxText(rcsItem.RsID, ref _DW);
                    }
                }
                else if (value is RcsHItem hrcsItem)
                {
                    if (hrcsItem.RsID == null)
                    {
                        DjDecimal = 0;
                    }
                    else
                    {
                        DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice() * GLOBALXZ.UnitConvert);

                        CxFormat.SetCxText(hrcsItem.RsID, ref _DW);
                    }
                }
                else if (value is QdItem qdItem)
                {
                    if (qdItem.RsID == null)
                    {
                        DjDecimal = 0;
                    }
                    else
                    {
                        DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice() * GLOBALXZ.UnitConvert);

                        CxFormat.SetCxText(qdItem.RsID, ref _DW);
                    }
                }
                else if (value is QdHItem hqdItem)
                {
                    if (hqdItem.RsID == null)
                    {
                        DjDecimal = 0;
                    }
                    else
                    {
                        DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice() * GLOBALXZ.UnitConvert);

                        CxFormat.SetCxText(hqdItem.RsID, ref _DW);
                    }
                }
                else if (value is CS cs)
                {
                    // CS and CSH compute DjDecimal whether or not an RsID is present.
                    DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice() * GLOBALXZ.UnitConvert);

                    // A non-empty ZlDWCount takes precedence, so the unit comes from
                    // GDVar.AnalyzeClWasteUnit and RsID is not consulted.
                    if (!string.IsNullOrEmpty(cs.ZlDWCount))
                    {
                        // Also passed by ref, so the waste-unit text may overwrite the cached
                        // unit.
                        GDVar.AnalyzeClWasteUnit(cs.ZlDWCount, ref _DW);
                    }
                    else if (cs.RsID != null)
                    {
                        CxFormat.SetCxText(cs.RsID, ref _DW);
                    }
                }
                else if (value is CSH csh)
                {
                    DjDecimal = gclRound.RoundDecimalWholeNumber(value.GetCxPrice()* GLOBALXZ.UnitConvert);

                    if (!string.IsNullOrEmpty(csh.ZlDWCount))
                    {
                        GDVar.AnalyzeClWasteUnit(csh.ZlDWCount, ref _DW);
                    }else
                    if (csh.RsID != null)
                    {
                        CxFormat.SetCxText(csh.RsID, ref _DW);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the Element setter, so the caches and DjDecimal are filled during construction.
        /// </summary>
        public ZbViewModelItem(T item)
        {
            Element = item;
        }

        public override string BH => _BH;

        public override string MC => _MC;

        public override string DW => _DW;

        public override string LB => HZString.ConvertToString(Element.CalcType);

        public override string GG => _Gg(Element);

        public override double TZXS
        {
            get => _element.TZXS;
            set
            {
                // Calc types listed in GLOBALZB.SetContentBindingTzxsTypes ignore the write
                // entirely, and so do their children.
                if (GLOBALZB.SetContentBindingTzxsTypes.Contains(Element.CalcType) == false)
                {
                    _element.TZXS = value;
                    // Each child applies its own TZXS setter, so each one repeats the calc-type
                    // check. A null ChildItems is skipped.
                    ChildItems?.ForEach(x=>x.TZXS=value);
                }
            }
        }

        public override string GSX
        {
            get => _element.CalcFormula;
            set
            {
                _element.CalcFormula = value;
            }
        }

        public override string LJSD
        {
            get => _element.LJSD;
            set
            {
                _element.LJSD = value;
            }
        }

        /// <summary>
        /// HJ, SL and SQDJ read the element live, unlike the cached BH, MC and DW.
        /// </summary>
        public override double HJ => _element.HjAmount;

        public override double SL => _element.SL;

        /// <summary>
        /// Returns the raw price, without the scaling and rounding applied to DjDecimal.
        /// </summary>
        public override double DJ => _element.GetCxPrice();

        public override double SQDJ => _element.SQDJ;

        public override string Path => _Path(Element);

        /// <summary>
        /// These setters write straight to the element and do not pass anything on to ChildItems.
        /// </summary>
        public override string XMTZ { get => _element.XmLsxs; set => _element.XmLsxs = value; }
        public override double DWSL { get => _element.DWXS; set => _element.DWXS = value; }
        public override bool IsAutoAdjustXs { get => _element.IsAutoAdjustXs; set => _element.IsAutoAdjustXs = value; }

        public override bool IsCustomAnalze { get => _element.CustomAnalze; set => _element.CustomAnalze = value; }

        public override string Color { get => _element.ClrSource; set => _element.ClrSource = value; }

        public override string DwColor { get => _element.DwSource; set => _element.DwSource = value; }

        public override string GclColor { get => _element.GclClrSource; set => _element.GclClrSource = value; }

        public override bool Verified { get => _element.Verified; set => _element.Verified = value; }

        /// <summary>
        /// Returns empty text when CalcMethod is null. A non-integer string makes int.Parse throw.
        /// </summary>
        public override string Gyfs => _element.CalcMethod != null?GlobalVar.CalcMethods.GetCalcType(int.Parse(_element.CalcMethod)):"";

        /// <summary>
        /// This row checks the IReCalculate flag IsChangWb, whereas the group row tests the element
        /// types.
        /// </summary>
        public override bool IsJjcl => _element is IReCalculate recalculate && recalculate.IsChangWb;

        public override bool IsYzgj => GLOBALZB.IsConsiderUpRateBySubjectType(_element.CalcType, _element.TmpUpRate);

        public override bool Zycl => _element is CsItem || _element is RcsItem || _element is QdItem || _element.CalcType == CalcType.ZCL || _element is CsHItem || _element is RcsHItem || _element is HQD;

        public override bool IsJxtbzx => _element.Is甲供分包 == 2 || _element.Is甲供分包 == 3;

        public override bool IsBcp => _element.Parent is CS cs && cs.XmType == XmType.BCP;

        public override bool IsSPT => _element.Parent is CS cs && cs.XmType == XmType.SPT;

        /// <summary>
        /// Only TZXS uses this list; null means the row has no children.
        /// </summary>
        public List<ZbViewModelItem> ChildItems { get; set; }

        /// <summary>
        /// Two decimals of the element's factor. The setter discards its input, so the value is
        /// read-only in effect.
        /// </summary>
        public override string ExpTzxs { get => $"{_element.TZXS:N2}";
            set
            {
            }
        }

        public override double SHDJ => _element.SwitchSHDJ;

        /// <summary>
        /// Example: SHDJ 80 and SL 25 give 80 * 25 / 100 = 20.
        /// </summary>
        public override double SHHJ => SHDJ*SL/100;

        /// <summary>
        /// The unit price of the row, rounded (0 for a row without a price source).
        /// </summary>
        public double DjDecimal { get; private set; }

        /// <summary>
        /// A row of the index summary in the colour given (its one entry's value); its element is the source element
        /// set on it.
        /// </summary>
        public ZbViewModelItem(Dictionary<string, string> color)
        {
            // Each entry overwrites the colour, so with several entries the last one enumerated
            // wins. An empty dictionary leaves TabelColorCode null.
            foreach (var pair in color)
                TabelColorCode = pair.Value;
        }

        /// <summary>
        /// The element the row stands for: the row's element when it is of the row's kind.
        /// </summary>
        public override RaldaZa.QD2013.Model.Element SourceElement
        {
            get { return base.SourceElement; }
            set
            {
                base.SourceElement = value;
                // A value that isn't of type T is stored in the base property but leaves Element
                // and the cached columns unchanged.
                if (value is T t)
                    Element = t;
            }
        }

        /// <summary>规格: the specification of the element (its property 规格/GG, when it has one).</summary>
        private static string _Gg(T element)
        {
            // GetValue fills this through ref only when it reports success.
            object value = null;
            // Returns "" for a null element, a missing GG property or a null value.
            return element != null && element.GetValue("GG", ref value) && value != null ? value.ToString() : "";
        }

        /// <summary>The path of the element: the names of the catalogs above it, joined by "/".</summary>
        private static string _Path(T element)
        {
            var names = new List<string>();
            // The walk starts at the parent, so the element's own name is not part of the path.
            for (var e = element == null ? null : element.Parent; e != null; e = e.Parent)
                if (e is GcCatalog && !(e is Document))
                    names.Insert(0, e.Name);
            // Gives empty text when there is no qualifying catalog ancestor.
            return string.Join("/", names);
        }
    }
}
