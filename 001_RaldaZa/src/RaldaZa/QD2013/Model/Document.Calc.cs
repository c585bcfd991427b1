using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    partial class Document
    {
        [NonSerialized]
        private DocumentCalcEngine _calcEngine;

        /// <summary>
        /// Runs value changes of this document one at a time (see ValuationElement.ExeActionBySafeCalc).
        /// </summary>
        public DocumentCalcEngine CalcEngine
        {
            get
            {
                if (this._calcEngine == null)
                {
                    this._calcEngine = new DocumentCalcEngine();
                }
                return this._calcEngine;
            }
        }

        /// <summary>
        /// Works the fee table out with the values the calculation gathered (ProjectCalctor): row by row, in order but
        /// after any row below it that it names (FyListExtension.InCalcOrder), each row before its children, the row's
        /// base (Jsjg) is a formula whose names are the code (BL) of a row worked out before, else a value of stack,
        /// and in which "$n" is the amount of the row numbered n (Xh) worked out before; JS is its value and HJ (and Value) is JS × FL % (JS when FL is 0). A base the parser can
        /// not work out leaves its row as it was; a row without a base and with rows under it takes their amounts' sum as its
        /// base once they are worked out. Returns the table.
        /// </summary>
        public FyTable Calc(RaldaZa.QD2013.PrjCalc.CalcInfoStack stack, FyTable table)
        {
            if (table == null || table.FyItems == null)
            {
                return table;
            }
            Dictionary<string, double> rows = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, double> numberedRows = new Dictionary<string, double>();
            ICalctor parser = RaldaZa.QD2013.PrjCalc.ParserManager.DefaultParser;
            Func<string, double> getValue = name =>
            {
                double value;
                if (rows.TryGetValue(name, out value))
                {
                    return value;
                }
                return stack == null ? 0.0 : stack.FindCalcedValue(name);
            };
            void calc(FyList list)
            {
                foreach (FyItem p in list.InCalcOrder())
                {
                    if (!string.IsNullOrWhiteSpace(p.Jsjg))
                    {
                        parser.Channel.ReInitialize();
                        double value;
                        // A row named by its number ("$n") stands as the amount of that row worked out before.
                        string exp = System.Text.RegularExpressions.Regex.Replace(p.Jsjg, @"\$(\d+)", m =>
                        {
                            double numbered;
                            return numberedRows.TryGetValue(m.Groups[1].Value, out numbered) ? "(" + numbered.ToString("R", CultureInfo.InvariantCulture) + ")" : m.Value;
                        });
                        if (TryParseFormula(parser, exp, getValue, out value))
                        {
                            setBase(p, value);
                        }
                    }
                    keep(p);
                    if (p.HasFyItems())
                    {
                        calc(p.FyItems);
                        // A row of no base of its own has the rows under it (a fee's sub-fees) as its base: their amounts' sum.
                        if (string.IsNullOrWhiteSpace(p.Jsjg))
                        {
                            setBase(p, p.FyItems.Where(child => !child.NeedDelete).Sum(child => child.HJ));
                            keep(p);
                        }
                    }
                }
            }
            void setBase(FyItem p, double value)
            {
                p.JS = value;
                // The amount is also the row's value (Value, which the fee-table calculators read).
                p.Value = p.FL == 0 ? value : RaldaZa.Framework.Extension.CnMath.Round(value * p.FL / 100);
            }
            // The row's amount is what its code (BL) and number (Xh) stand for in the rows worked out after it.
            void keep(FyItem p)
            {
                if (!string.IsNullOrEmpty(p.BL))
                {
                    rows[p.BL] = p.HJ;
                }
                if (!string.IsNullOrEmpty(p.Xh))
                {
                    numberedRows[p.Xh] = p.HJ;
                }
            }
            calc(table.FyItems);
            return table;
        }

        /// <summary>
        /// Works the ration rules (the rule table's Dejslbb) out over the values the calculation gathered: in order,
        /// each rule's formula (Hjlx) over the values becomes the value of its code (Bl), so a later rule reads an
        /// earlier one (直接费 ZJF = RGF+CLF+JXF, then 合价 HJ = ZJF). A formula the parser can not read leaves its value.
        /// </summary>
        public RaldaZa.QD2013.PrjCalc.CalcedInfo Calc(RaldaZa.QD2013.PrjCalc.CalcInfoStack stack, RaldaZa.QD2013.PrjCalc.CalcedInfo info)
        {
            if (stack == null || stack.RuleTable == null || stack.RuleTable.Dejslbb == null || info == null)
            {
                return info;
            }
            ICalctor parser = RaldaZa.QD2013.PrjCalc.ParserManager.DefaultParser;
            foreach (RaldaZa.QD2013.PrjCalc.DeCalcRuleItem rule in stack.RuleTable.Dejslbb)
            {
                if (string.IsNullOrEmpty(rule.Bl) || string.IsNullOrWhiteSpace(rule.Hjlx))
                {
                    continue;
                }
                parser.Channel.ReInitialize();
                double value;
                if (TryParseFormula(parser, rule.Hjlx, info.FindCalcedValue, out value))
                {
                    info.AddValue(rule.Bl, value);
                }
            }
            return info;
        }

        /// <summary>
        /// Works out the project's fee table of the given kind (the first of its FyTables of that kind); null when none.
        /// </summary>
        public FyTable Calc(RaldaZa.QD2013.PrjCalc.CalcInfoStack stack, FyTableType type)
        {
            return this.Calc(stack, this.FyTables.FirstOrDefault(p => (p.FyType & type) != 0));
        }

        private static bool TryParseFormula(ICalctor parser, string exp, Func<string, double> getValue, out double value)
        {
            value = 0.0;
            try
            {
                value = Convert.ToDouble(parser.Parse(exp, getValue), CultureInfo.InvariantCulture);
                return true;
            }
            // The formula engine reports a formula it can not read with a plain Exception; a cancelled run goes on up.
            catch (Exception ex) when (!(ex is OperationCanceledException))
            {
                return false;
            }
        }

        private SystemParam _systemParam = new SystemParam();

        /// <summary>
        /// The calculation settings of this document, which its elements read as SystemParam.
        /// </summary>
        public SystemParam DocumentSystemParam
        {
            get { return this._systemParam ?? (this._systemParam = new SystemParam()); }
            set { this._systemParam = value; }
        }

        /// <summary>
        /// A new undo record of this document of the given kind. T names the record type the
        /// caller fills; for the abstract ElementMemento the document's property record
        /// (ElementPropSetMemento) is made.
        /// </summary>
        public T CreateMemento<T>(MementoKind kind) where T : ElementMemento
        {
            if (typeof(T).IsAbstract)
            {
                return (T)(ElementMemento)new ElementPropSetMemento(this, kind);
            }
            return (T)Activator.CreateInstance(typeof(T), true);
        }

        /// <summary>
        /// The project's information as calculation variables; null while the project gives none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public RaldaZa.QD2013.PrjCalc.ICalcedInformation PrjInfo { get; set; }

        /// <summary>
        /// Load: the values of info (the variables of a T) become values of the project's calculation; Save: the
        /// project's values of those names go back into info.
        /// </summary>
        public void UpdateCalcVarValues<T>(RaldaZa.QD2013.PrjCalc.CalcedInfo info, RaldaZa.QD2013.PrjCalc.EOpType opType)
        {
            RaldaZa.QD2013.PrjCalc.CalcedInfo own = this.CalcedInfo as RaldaZa.QD2013.PrjCalc.CalcedInfo;
            if (info == null || own == null)
            {
                return;
            }
            foreach (RaldaZa.QD2013.PrjCalc.InfoItem item in info.InfoItems.ToList())
            {
                if (opType == RaldaZa.QD2013.PrjCalc.EOpType.Load)
                {
                    own.AddValue(item.Name, item.Value);
                }
                else
                {
                    info.AddValue(item.Name, own.FindCalcedValue(item.Name));
                }
            }
        }

        /// <summary>
        /// The project's fee bases (费用计算): its cost summary table (造价汇总); null when it has none.
        /// </summary>
        public FyTable GetFyjs()
        {
            return this.FyTables.FirstOrDefault(p => (p.FyType & FyTableType.FyZjhz) != 0);
        }

        /// <summary>
        /// The sheet cell set for the kind of position given (the rules shown on the project's sheet). This model keeps
        /// no such sheet, so there is none.
        /// </summary>
        public RaldaZa.QD2013.PrjCalc.DocumentArea GetSunSettedPosCellInfo(RaldaZa.QD2013.PrjCalc.CellMapType type)
        {
            return null;
        }

        /// <summary>
        /// The project's materials: the lines of all its items, child items too.
        /// </summary>
        public List<ClItem> GcClList
        {
            get { return this.GetXmItems(true, true).SelectMany(p => p.HLItems.Cast<ClItem>()).ToList(); }
        }
    }
}
