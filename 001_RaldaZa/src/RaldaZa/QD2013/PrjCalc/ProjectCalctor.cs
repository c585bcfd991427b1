/*
 * Recalculates a project document, or one catalog, bill list or item in it, and writes the
 * worked-out values back onto the model objects. Calc and CalcElements go through DoCalc or the
 * Calc* methods, which pick the document to calculate, reset the shared CalcInfoStack and
 * dispatch. A catalog run works through its sub-catalogs, bill lists, items, child rations and HL
 * rows, evaluating fee tables and formulas through the shared parser. The instance keeps state
 * between calls: the document in _calcingProject, the rules list in _prjectRule, the shared stack,
 * breakDoCalc, and the CalcParams of the current DoCalc run. Rule lookups by RuleID assume
 * LoadDocumentRules has filled that list, and Dispose must run to unhook the parser event.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.计算;
using RaldaZa.QD2013.QDBusiness.计算.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using RaldaZa.Framework;
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.PrjCalc
{
    public partial class ProjectCalctor : IDisposable
    {
        /// <summary>
        /// When true, DoCalc re-adopts a document even if its Ident matches the current one, and
        /// ReadCalcRules reloads the rules without consulting the run's CalcParams.
        /// </summary>
        private bool _forceCalc;
        /// <summary>
        /// Set to false by a whole-document DoCalc and to true by every partial target and by a
        /// document switch in CalcElements.
        /// </summary>
        private bool _isPartialCalc;
        /// <summary>
        /// Cleared when a calculated document already reports Calced; no method shown here sets it
        /// back to true.
        /// </summary>
        private bool _needFullCalc;
        /// <summary>
        /// The same object is passed to FyCxCalctor, GsFyCxCalctor and both adjust helpers, so
        /// replacing its Rule list in LoadDocumentRules changes the rules all of them see.
        /// </summary>
        private PrjectRule _prjectRule;
        /// <summary>
        /// The parser comes from ParserManager.DefaultParser and is not created here, so the
        /// ScriptFunctionCalced handler added in the constructor stays attached until Dispose
        /// removes it.
        /// </summary>
        private ICalctor _parser;
        /// <summary>
        /// Remembers which document last had its rules copied in SaveRules, so rules are copied
        /// only once after each switch of the calculating document.
        /// </summary>
        private Document _lastCalcedProject;
        /// <summary>
        /// The document being calculated. GetClDjByZhDj, SetSHJGCLHJ, ReadCalcRules and the catalog
        /// paths read it without a null check, so DoCalc or CalcElements must have set it first.
        /// </summary>
        private Document _calcingProject;
        /// <summary>
        /// Both helpers get a back-reference to this calculator and the shared rule object when
        /// they are built; they run only at the end of a whole-document DoCalc.
        /// </summary>
        private AqwmsgfAdjustHelper _adjustHelper;
        private ZjcsAdjustHelper _zjcsAdjustHelper;
        /// <summary>
        /// Shared by the item, list and HL paths and by the public helpers; CalcCatalog and a
        /// cleared CalcXm build a separate stack instead.
        /// </summary>
        private CalcInfoStack _calcInfoStack;
        private FyCxCalctor _fyCxCalctor;
        private GsFyCxCalctor _gsFyCxCalctor;
        /// <summary>
        /// Kept so that NewCalcInfoStack and CalcCatalog can build fresh stacks bound to the same
        /// rule table as the shared one.
        /// </summary>
        private HlTotalRuleTable _hlTotalRuleTable;
        /// <summary>
        /// Set only for the span of DoCalc and reset to null in its finally block; when null,
        /// ThrowIfCancellationRequested does nothing.
        /// </summary>
        private CalcParams _calcParams;
        /// <summary>
        /// Set true by DoCalc for an unsupported target and reset by CalcXmList and DoCalc; while
        /// true, DoCalcXmList and DoCalcQXm skip their items.
        /// </summary>
        private bool breakDoCalc;
        private double summation;
        public bool ForceCalc
        {
            get
            {
                return this._forceCalc;
            }
            set
            {
                this._forceCalc = value;
            }
        }
        /// <summary>
        /// When true, the item, catalog and list branches of DoCalc leave the shared stack as it
        /// stands instead of clearing and re-seeding it for the target.
        /// </summary>
        public bool KeepInfo { get; set; }
        public bool KeepConstInfo { get; set; }
        /// <summary>
        /// The tax mode of the calculating document, or the enum's default value when no document
        /// is being calculated.
        /// </summary>
        private GcPayTaxMode CurDocTaxMode
        {
            get
            {
                if (this._calcingProject == null)
                {
                    return default(GcPayTaxMode);
                }
                return this._calcingProject.PayTaxMode;
            }
        }
        /// <summary>
        /// The shared parser is hooked before any helper is built, and both adjust helpers get this
        /// instance so they can call back into the calculator.
        /// </summary>
        public ProjectCalctor(PrjectRule prjectRule, HlTotalRuleTable hlTotalRule)
        {
            this._prjectRule = prjectRule;
            this._parser = ParserManager.DefaultParser;
            this._parser.ScriptFunctionCalced += this.OnScriptFunctionCalced;
            this._calcInfoStack = new CalcInfoStack(hlTotalRule);
            this._hlTotalRuleTable = hlTotalRule;
            // The new calculators are stored both in the private fields used by this file and in
            // the fyCxCalctor and gsFyCxCalctor members.
            this._fyCxCalctor = this.fyCxCalctor = new FyCxCalctor(prjectRule);
            this._gsFyCxCalctor = this.gsFyCxCalctor = new GsFyCxCalctor(prjectRule);
            this._adjustHelper = new AqwmsgfAdjustHelper(new AqwmsgfAdjustParam { ProjectCalctor = this, PrjectRule = prjectRule });
            this._zjcsAdjustHelper = new ZjcsAdjustHelper(new ZjcsAdjustParam { ProjectCalctor = this, PrjectRule = prjectRule });
        }
        /// <summary>
        /// Returns a stack separate from the shared _calcInfoStack, bound to the rule table given
        /// to the constructor.
        /// </summary>
        public CalcInfoStack NewCalcInfoStack()
        {
            return new CalcInfoStack(this._hlTotalRuleTable);
        }
        /// <summary>
        /// Only detaches the parser event; the calced-event registration of _calcingProject stays
        /// in place.
        /// </summary>
        public void Dispose()
        {
            this._parser.ScriptFunctionCalced -= this.OnScriptFunctionCalced;
        }
        private void ThrowIfCancellationRequested()
        {
            if (this._calcParams != null)
            {
                this._calcParams.ThrowIfCancellationRequested();
            }
        }
        /// <summary>
        /// Works out the item's combined unit price in temporary mode, then scales it by the ratio
        /// of the material whose code is cllb in the project's material list. For example, a
        /// combined price of 200 and a Flag_LssrZhDjBl of 0.3 give 60; an unknown material gives 0.
        /// </summary>
        public double GetClDjByZhDj(XmItem deItem, string cllb)
        {
            double num = TaxLibNormalHelper.CalcZhDjByCx(deItem, FyTableType.FyZhdj, CalcItemMode.临时计算, false, null);
            // The lookup uses the calculating document's material list, so _calcingProject must be
            // set.
            ClItem clItem = deItem.FindClByCLBH(cllb, this._calcingProject.GcClList);
            if (clItem != null)
            {
                return num * clItem.Flag_LssrZhDjBl;
            }
            return 0.0;
        }
        /// <summary>
        /// The same fresh stack and the same rule flag serve every catalog of this run; the shared
        /// _calcInfoStack is not used here.
        /// </summary>
        private void CalcCatalog(GcCatalog gcCatalog, bool aIsClear = false)
        {
            // Read once before any catalog is calculated, so a rules reload in the cleared branch
            // does not change it for this run.
            bool flag = this.JudgeMjz2023Number25();
            CalcInfoStack calcInfoStack = new CalcInfoStack(this._hlTotalRuleTable);
            // In the cleared branch the top catalog is calculated once before its children and
            // once more after them.
            if (aIsClear)
            {
                this._calcingProject.ClearCalcBuffers();
                this.ReadCalcRules();
                this.DoCalcGcCatalog(gcCatalog, calcInfoStack, flag);
            }
            // The catalogs below (the project's single and unit works) are calculated first, the lowest first, so the
            // catalog above reads their worked-out values.
            List<GcCatalog> children = new List<GcCatalog>();
            gcCatalog.ForEachCatalogs<GcCatalog>(delegate (GcCatalog c)
            {
                // The catalog itself is left out of the list because it is calculated last, after
                // all of its descendants.
                if (c != gcCatalog)
                {
                    children.Add(c);
                }
            }, true, true);
            children.Reverse();
            // Each child is calculated with the same stack, which DoCalcGcCatalog re-seeds for
            // each catalog.
            children.ForEach(c => this.DoCalcGcCatalog(c, calcInfoStack, flag));
            this.DoCalcGcCatalog(gcCatalog, calcInfoStack, flag);
        }
        /// <summary>
        /// True only when the loaded rules hold RULE_IsMjz2023Number25 with text exactly "是"; no
        /// rule list, no such rule or any other text gives false.
        /// </summary>
        private bool JudgeMjz2023Number25()
        {
            if (this._prjectRule != null && this._prjectRule.Rule != null)
            {
                PrjectRuleItem prjectRuleItem = this._prjectRule.Rule.Find((PrjectRuleItem x) => x.RuleID == "RULE_IsMjz2023Number25");
                if (prjectRuleItem != null)
                {
                    return prjectRuleItem.Rule == "是";
                }
            }
            return false;
        }
        /// <summary>
        /// With isClear, buffers are cleared, rules may be reloaded and the item is calculated once
        /// on a fresh stack; then it is calculated again on the shared stack.
        /// </summary>
        private void CalcXm(XmItem xmItem, bool isClear = false)
        {
            if (isClear)
            {
                this._calcingProject.ClearCalcBuffers();
                this.ReadCalcRules();
                this.DoCalcQXm(xmItem, new CalcInfoStack(this._hlTotalRuleTable));
            }
            GcCatalog gcCatalog = xmItem.ReversalParent<GcCatalog>(false);
            // The shared stack is reset to the item's catalog, found above the item, before the
            // second pass.
            this._calcInfoStack.ClearAndSetObj(gcCatalog);
            this.DoCalcQXm(xmItem, this._calcInfoStack);
        }
        /// <summary>
        /// Copies the rules into the document's settings once per switch of the calculating
        /// document; later calls for the same document do nothing.
        /// </summary>
        private void SaveRules(GcRuleList rules)
        {
            if (this._lastCalcedProject != this._calcingProject)
            {
                this._lastCalcedProject = this._calcingProject;
                this._calcingProject.Settings.Rules.CopyFrom(rules);
            }
        }
        /// <summary>
        /// Rules are reloaded only when ForceCalc is set or the run's CalcParams asks for it;
        /// otherwise the current rule list stays in place.
        /// </summary>
        private void ReadCalcRules()
        {
            // _calcParams is read without a null check when _forceCalc is false, so this is
            // reached only while DoCalc has set it.
            if (this._forceCalc || this._calcParams.ReloadCalcRules)
            {
                this.LoadDocumentRules(this._calcingProject);
            }
        }
        /// <summary>
        /// The new list keeps only enabled rules, sorted by RuleOrder, and replaces the shared rule
        /// object's list.
        /// </summary>
        private void LoadDocumentRules(Document document)
        {
            using (FormulaHelper formulaHelper = new FormulaHelper())
            {
                // The helper gets the shared parser so that rule formulas are read with the same
                // parser the calculation uses.
                formulaHelper.方法解析器 = this._parser;
                this._prjectRule.Rule = (from c in formulaHelper.GetDocumentAllRules(document)
                                         where c.IsEnable
                                         orderby c.RuleOrder
                                         select c).ToList<PrjectRuleItem>();
            }
        }
        /// <summary>
        /// Rounds the four info groups of a catalog to the number of places in RULE_RoundCousomFys.
        /// For example, rule text "2" rounds each group to two places; a missing rule or
        /// non-numeric text gives 0 places.
        /// </summary>
        private void DoRoundCousomFys(GcCatalog gcCatalog, ICalcedInfo calcedInfo)
        {
            int num = 0;
            // The places come from the project rules the calculator loaded (LoadDocumentRules).
            if (!int.TryParse((this._prjectRule.Rule.Find(delegate (PrjectRuleItem x)
            {
                string ruleID = x.RuleID;
                return ruleID == "RULE_RoundCousomFys";
            }) ?? new PrjectRuleItem()).Rule, out num))
            {
                num = 0;
            }
            // Only a CalcedInfo instance is rounded; any other ICalcedInfo is left as it is.
            CalcedInfo info = calcedInfo as CalcedInfo;
            if (info != null)
            {
                info.Info0.RoundFy(num);
                info.Info1.RoundFy(num);
                info.Info2.RoundFy(num);
                info.Info3.RoundFy(num);
            }
        }
        /// <summary>
        /// Brings one catalog up to date in a fixed order: caches are cleared, the stack is seeded,
        /// the lists are walked, totals and optional rule updates follow, then flags, measure
        /// rates, the Yzgj list and rounding. Rounding comes last so it acts on the final values.
        /// </summary>
        private void DoCalcGcCatalog(GcCatalog gcCatalog, CalcInfoStack calcInfoStack, bool isMjz2023Number25 = false)
        {
            // The tags, origin values and cached list info are cleared first, so the walk below
            // rebuilds them instead of reusing values from an earlier run.
            gcCatalog.ClearXmTag();
            gcCatalog.ClearOriginXmsValue();
            gcCatalog.ClearCacheListInfo();
            // The stack is bound to the catalog and then gets its four info groups in order, Info0
            // first, so later lookups find them.
            calcInfoStack.ClearAndSetObj(gcCatalog).Push<InfoItem>(gcCatalog.CalcedInfo.Info0).Push<InfoItem>(gcCatalog.CalcedInfo.Info1).Push<InfoItem>(gcCatalog.CalcedInfo.Info2)
                .Push<InfoItem>(gcCatalog.CalcedInfo.Info3);
            this.DoCalcCatalogXmList(gcCatalog, calcInfoStack);
            // Runs right after the bill lists, so the catalog totals include the values just
            // worked out.
            this.DoCalcCatalogZjHz(gcCatalog);
            if (isMjz2023Number25)
            {
                gcCatalog.UpdateMjz2023ClFlBl(this._prjectRule);
            }
            // Cleared before the rule-driven fee pass; DoCalcFySQ clears it again for each table
            // it calculates.
            gcCatalog.CalcedFlag.FySfbzCalced = false;
            if (this.IsSqCatalog(gcCatalog))
            {
                double num;
                // Only the side effects on the tables are used here; the returned total is
                // discarded.
                this.DoCalcFySQ(gcCatalog.CalcedInfo.ZhFyCalcedTable, calcInfoStack, gcCatalog, out num);
                gcCatalog.CalcedInfo.Fys.ForEach(delegate (FyTable x)
                {
                    this.DoCalcFySQ(x, calcInfoStack, gcCatalog, out num);
                });
                // The catalog's summary values are refreshed from its tables once, after all of
                // them have been recalculated.
                gcCatalog.CalcedInfo.UpdateFromFyTables();
            }
            // Called for the whole calculating document, not only this catalog, so it runs once
            // for every catalog in a run.
            this.DoCalcGsFyCx(this.CalcingProject, false, false);
            DeSpecGcDictify.StatisticSpecInfo(gcCatalog);
            // These flags are set before DoUpdateCsFl, whose GetCatalogCalcInfo call works out the
            // catalog info with them already set.
            gcCatalog.CalcedFlag.ClDl00 = true;
            gcCatalog.CalcedFlag.CollectVarsCalced = true;
            gcCatalog.CalcedFlag.ClDl04 = true;
            gcCatalog.CalcedFlag.ClDl05 = true;
            gcCatalog.CalcedFlag.ClDl08 = true;
            this.DoUpdateCsFl(gcCatalog);
            // The Yzgj list is calculated on the shared _calcInfoStack, not on the stack this
            // method was given.
            this.DoCalcCatalogYzgjList(gcCatalog);
            gcCatalog.UpdateCsFlInfos(false, null);
            this.DoRoundCousomFys(gcCatalog, gcCatalog.CalcedInfo);
            // The stack is left empty so the next catalog starts from a clean state.
            calcInfoStack.Clear();
        }
        /// <summary>
        /// The catalog argument is not consulted, so the result is the same for every catalog: true
        /// only when RULE_Sqbl is "1".
        /// </summary>
        private bool IsSqCatalog(GcCatalog cat)
        {
            PrjectRuleItem prjectRuleItem = this._prjectRule.Rule.Find((PrjectRuleItem x) => x.RuleID == "RULE_Sqbl");
            return prjectRuleItem != null && prjectRuleItem.Rule == "1";
        }
        /// <summary>
        /// Fills one info group of the cached info from the catalog's lists, chosen by table type:
        /// FyZhdj leaves the switch and fills Info0, FyCs, FyQtFy and FyQt fill Info1 to Info3, and
        /// any other type fills nothing.
        /// </summary>
        public void FixedSHJGCLHJJS(GcCatalog gcCatalog, FyTableType type, ICalcedInfo calcedInfo)
        {
            CalcedInfo cachedInfo = calcedInfo as CalcedInfo;
            switch (type)
            {
                case FyTableType.FyZhdj:
                    break;
                case FyTableType.FyCs:
                    cachedInfo.Info1.FillXmlbXfCsXmSr(gcCatalog);
                    return;
                case FyTableType.FyQtFy:
                    cachedInfo.Info2.FillXmlbXfCsXmSr(gcCatalog);
                    return;
                case FyTableType.FyQt:
                    cachedInfo.Info3.FillXmlbXfCsXmSr(gcCatalog);
                    return;
                default:
                    return;
            }
            cachedInfo.Info0.FillXmlbXfCsXmSr(gcCatalog);
        }
        /// <summary>
        /// When the catalog has a Cs list, the project is calculated for FyCs and then FyQtFy on
        /// the given stack.
        /// </summary>
        private void SetCatalogCalcInfoByXmListType(GcCatalog gcCatalog, CalcInfoStack calcInfoStack)
        {
            if (gcCatalog.HasXmList(XmListType.Cs) || gcCatalog.HasXmList(XmListType.Cs))
            {
                this._calcingProject.Calc(calcInfoStack, FyTableType.FyCs);
                this._calcingProject.Calc(calcInfoStack, FyTableType.FyQtFy);
            }
        }
        /// <summary>
        /// Calculates the project into the shared stack's Info and, when its JsSl text parses,
        /// stores Hj divided by JsSl as the catalog's Cl variable in Info0. For example, Hj 1200
        /// and JsSl "4" store 300; unparseable JsSl stores nothing.
        /// </summary>
        public void SetSHJGCLHJ(GcCatalog gcCatalog, CalcedInfo cacheInfos)
        {
            this._calcingProject.Calc(this._calcInfoStack, this._calcInfoStack.Info);
            double outData;
            if (double.TryParse(this._calcInfoStack.Info.JsSl, out outData))
            {
                cacheInfos.Info0.SetVarDValue(gcCatalog.ETypeFlag, PrjectDe.Cl.GetHashCode(), this._calcInfoStack.Info.Hj / outData);
            }
            // The catalog's item variables are collected whether or not the quotient was stored.
            this._calcingProject.DoCollectXmsVarsValue(gcCatalog, cacheInfos);
        }
        /// <summary>
        /// CsFlCalced ends up false only when RULE_UpdateDalrenorCsflByFysc is "1".
        /// </summary>
        private void DoUpdateCsFl(GcCatalog gcCatalog)
        {
            // Set true first so that, without the rule, the flag reads as calculated.
            gcCatalog.CalcedFlag.CsFlCalced = true;
            PrjectRuleItem prjectRuleItem = this._prjectRule.Rule.Find((PrjectRuleItem x) => x.RuleID == "RULE_UpdateDalrenorCsflByFysc");
            if (prjectRuleItem != null && prjectRuleItem.Rule == "1")
            {
                gcCatalog.CalcedFlag.CsFlCalced = false;
            }
            // The cache is dropped so GetCatalogCalcInfo rebuilds the catalog info from the rates
            // set below.
            gcCatalog.ClearCacheListInfo();
            CalcedInfo calcedInfo = (CalcedInfo)gcCatalog.CalcedInfo;
            gcCatalog.YjCejList.ForEach(delegate (XmList xmList)
            {
                // Every list's material and labour info gets the fixed rate 50, while the list's
                // own rate is only raised. For example, 30 becomes 50, 70 stays 70 and an unset
                // rate becomes 50.
                double? num = 50.0;
                if (xmList.ClCalcInfo != null)
                {
                    xmList.ClCalcInfo.Dsf_Jfq_Fl = num;
                }
                if (xmList.RgCalcInfo != null)
                {
                    xmList.RgCalcInfo.Dsf_Jfq_Fl = num;
                }
                if (xmList.Dsf_Jfq_Fl == null)
                {
                    xmList.Dsf_Jfq_Fl = num;
                    return;
                }
                if (xmList.Dsf_Jfq_Fl < num)
                {
                    xmList.Dsf_Jfq_Fl = num;
                }
            });
            // The catalog info is rebuilt for the catalog's own type flag once all rates are set.
            gcCatalog.GetCatalogCalcInfo(calcedInfo, gcCatalog.ETypeFlag, false, false);
        }
        /// <summary>
        /// Calculates the child rations of every item in the catalog's Yzgj list on the shared
        /// stack.
        /// </summary>
        private void DoCalcCatalogYzgjList(GcCatalog gcCatalog)
        {
            gcCatalog.YzgjList.ForEach(delegate (XmItem xm)
            {
                this.DoCalcChildDe(xm, this._calcInfoStack);
            });
        }
        /// <summary>
        /// For each linked code of the document, looks for an item whose Flag_ImportBh matches in
        /// the live sub-documents of the calculating project and copies its info onto the element
        /// with that id in doc.
        /// </summary>
        private void LinkAllDe(Document doc, string linkBh)
        {
            List<string> linkNodeBhList = doc.GetLinkNodeBhList(linkBh);
            List<Document> dList = this._calcingProject.VSubDocument.Cast<Document>().ToList<Document>();
            // An item with no SourceDocument is preferred; only when none matches is any matching
            // item used. Codes without a match are skipped.
            linkNodeBhList.ForEach(delegate (string x)
            {
                XmItem xmItem = dList.Select(delegate (Document y)
                {
                    XmItem result;
                    if (y.Deleted)
                    {
                        result = null;
                    }
                    else
                    {
                        result = y.GetXmItems(true, true).Find((XmItem p) => p.Flag_ImportBh == x);
                    }
                    return result;
                }).FirstOrDefault((XmItem y) => y != null && y.SourceDocument == null) ?? dList.Select(delegate (Document y)
                {
                    XmItem result;
                    if (y.Deleted)
                    {
                        result = null;
                    }
                    else
                    {
                        result = y.GetXmItems(true, true).Find((XmItem p) => p.Flag_ImportBh == x);
                    }
                    return result;
                }).FirstOrDefault((XmItem y) => y != null);
                if (xmItem != null)
                {
                    xmItem.CloneInfoToLinkDes(doc.FindElementById(x), true, EOpType.Load);
                }
            });
        }
        /// <summary>
        /// Returns 0 for lists whose parent is deleted and for types outside the walked set. Types
        /// up to Yzgj in enum order and Lx are walked.
        /// </summary>
        private double DoCalcCatalogXmList(XmList xmList, CalcInfoStack calcInfoStack)
        {
            double result = 0.0;
            if (xmList.Parent.Deleted)
            {
                return result;
            }
            XmListType type = xmList.Type;
            if (type <= XmListType.Yzgj || type == XmListType.Lx)
            {
                result = this.DoCalcXmList(xmList, calcInfoStack, 1.0);
            }
            return result;
        }
        /// <summary>
        /// Looks up the catalog's list of the given type and walks it; a catalog without such a
        /// list gives 0.
        /// </summary>
        internal double DoCalcCatalogXmList(GcCatalog gcCatalog, XmListType type, CalcInfoStack calcInfoStack)
        {
            double result = 0.0;
            // These types are never walked and give 0 (the settlement price difference and the separate list Ⅰ are
            // no bill lists of this model: NotXmList).
            if (type != XmListType.NotXmList && type != XmListType.Cl)
            {
                XmList xmList = gcCatalog.GetXmItems(type);
                if (xmList != null)
                {
                    result = this.DoCalcCatalogXmList(xmList, calcInfoStack);
                }
            }
            return result;
        }
        /// <summary>
        /// Walks the catalog's bill lists with the given stack, skipping catalogs that cannot be
        /// calculated.
        /// </summary>
        private void DoCalcCatalogXmList(GcCatalog gcCatalog, CalcInfoStack calcInfoStack)
        {
            if (!gcCatalog.CanBeCalculated())
            {
                return;
            }
            // The stack's base info comes from the catalog's combined fee table, with 清单 as its
            // origin, during the walk.
            calcInfoStack.SetInfoItemBaseOrigin(InfoItemOriginType.清单, gcCatalog.CalcedInfo.ZhFyCalcedTable);
            calcInfoStack.NoXsCalcHj = true;
            // The bill list (清单计价): this model keeps a catalog's bill items in its one list, of no kind (All finds it).
            if (gcCatalog.HasXmList(XmListType.All))
            {
                this.DoCalcCatalogXmList(gcCatalog, XmListType.All, calcInfoStack);
            }
            if (gcCatalog.HasXmList(XmListType.ClJj))
            {
                this.DoCalcCatalogXmList(gcCatalog, XmListType.ClJj, calcInfoStack);
            }
            if (gcCatalog.HasXmList(XmListType.ClJj))
            {
                this.DoCalcCatalogXmList(gcCatalog, XmListType.ClJj, calcInfoStack);
            }
            // NoXsCalcHj is true only while the lists are walked and the stack is cleared
            // afterwards, so later steps start without the items pushed here.
            calcInfoStack.NoXsCalcHj = false;
            calcInfoStack.Clear();
        }
        /// <summary>
        /// Calculates one bill list on the shared stack unless nothing needs calculating or its
        /// catalog is already fully calculated.
        /// </summary>
        private void CalcXmList(XmList xmList)
        {
            this.breakDoCalc = false;
            // The list's catalog (its parent, or the catalog above the item that holds it) keeps the table and flags.
            FyTable zhFyCalcedTable = xmList.Parent.ReversalParent<GcCatalog>(true).CalcedInfo.ZhFyCalcedTable;
            CalcedFlag calcedFlag = xmList.Parent.ReversalParent<GcCatalog>(true).CalcedFlag;
            // The log is looked up by the Flag_Owner of the item holding the list; when the list's
            // parent is not an XmItem the key is null.
            DePubHsLog depubHsLog = depubLogser.GetDePubHsLog((xmList.Parent as XmItem)?.Flag_Owner);
            bool isSplitRgfjs = depubHsLog != null && depubHsLog.IsSplitRgfjs;
            // A list that needs no fees has its catalog's combined table cleared and is not
            // walked.
            if (xmList.NeedsNotCaclAnyFys(depubHsLog))
            {
                zhFyCalcedTable.Clear();
                return;
            }
            // Without the split labour mode, a self-calculated table and fully calculated flags
            // are enough to skip; with it, the list must also hold a CalcedInfo.
            if (!isSplitRgfjs)
            {
                if (zhFyCalcedTable.IsSelfCalced && calcedFlag.IsAllCalced())
                {
                    return;
                }
            }
            else if (zhFyCalcedTable.IsSelfCalced && calcedFlag.IsAllCalced() && xmList.CalcedInfo != null)
            {
                return;
            }
            this.ThrowIfCancellationRequested();
            // The shared stack is reset to the list with the catalog's combined table on top
            // before the walk.
            this._calcInfoStack.ClearAndSetObj(xmList).Push<FyTable>(zhFyCalcedTable);
            if (!this.breakDoCalc)
            {
                this.DoCalcXmList(xmList, this._calcInfoStack, 1.0);
            }
        }
        /// <summary>
        /// Recalculates the catalog's DlPd lists and their totals; catalogs with no such lists, or
        /// that cannot be calculated, are left alone.
        /// </summary>
        private void DoCalcCatalogZcList(GcCatalog gcCatalog, ZcListType dlzcType, CalcInfoStack calcInfoStack)
        {
            if (gcCatalog.DlPdZcs.Count == 0 || !gcCatalog.CanBeCalculated())
            {
                return;
            }
            // Each DlPd list is handled in two passes: first every entry's quantity and Sr values
            // are worked out, then the values are written and the children calculated.
            gcCatalog.DlPdZcs.ForEach(delegate (XmList xmList)
            {
                xmList.DlPdZjcsZcClList.ForEach(delegate (ZpsClList sr)
                {
                    // The quantity is the sum of the children's Flag_Dlpd_Jfq_Sl, and the entry's
                    // type is switched to HtZanGu before its Sr values are refreshed.
                    sr.XmList.WjllSl = this.DoCalcDlPdXmList(sr);
                    sr.XmList.XmListType = XmListType.HtZanGu;
                    if (sr.XmList.SrInfos != null && sr.XmList.SrInfos.Count > 0)
                    {
                        // The keys are copied into a list before any value is replaced, so the
                        // loop does not enumerate the dictionary it writes to.
                        foreach (XmListType key in sr.XmList.SrInfos.Select((KeyValuePair<XmListType, double> x) => x.Key).ToList<XmListType>())
                        {
                            sr.XmList.SrInfos[key] = this.DoCalcCatalogXmList(gcCatalog, key, calcInfoStack);
                        }
                    }
                });
                // The second pass stores each Sr value under "方案" and then calculates the entry's
                // children with the same stack.
                xmList.DlPdZjcsZcClList.ForEach(delegate (ZpsClList sr)
                {
                    if (sr.XmList.SrInfos != null && sr.XmList.SrInfos.Count > 0)
                    {
                        sr.XmList.SrInfos.ForEach(delegate (KeyValuePair<XmListType, double> x)
                        {
                            sr.XmList.SetSrInfo("方案", x.Key, x.Value);
                        });
                    }
                    this.DoCalcXmList(sr.Children, calcInfoStack, 1.0);
                });
                // ZcOnly totals with TatalDlPdZjcsZcClZcRgJxFy and SbOnly with
                // TotalDlPdZjcsZcClZcRgJxFy; any other type skips the totals.
                if (!(dlzcType == ZcListType.ZcOnly))
                {
                    if (dlzcType == ZcListType.SbOnly)
                    {
                        xmList.TotalDlPdZjcsZcClZcRgJxFy((CalcedInfo)gcCatalog.CalcedInfo);
                    }
                }
                else
                {
                    xmList.TatalDlPdZjcsZcClZcRgJxFy((CalcedInfo)gcCatalog.CalcedInfo);
                }
                // The catalog info is rebuilt for FyZhdj after each list.
                gcCatalog.GetCatalogCalcInfo((CalcedInfo)gcCatalog.CalcedInfo, FyTableType.FyZhdj, false, true);
            });
        }
        /// <summary>
        /// Sums Flag_Dlpd_Jfq_Sl over the entry's children. For example, 2.5 and 1.5 give 4; no
        /// children give 0.
        /// </summary>
        private double DoCalcDlPdXmList(ZpsClList dlpdZcList)
        {
            double num = 0.0;
            dlpdZcList.Children.ForEach(delegate (XmItem xm)
            {
                num += xm.Flag_Dlpd_Jfq_Sl;
            });
            return num;
        }
        /// <summary>
        /// The two dictionaries live for the whole catalog, so totals for the same code add up
        /// across all lists in YjCejList.
        /// </summary>
        private void DoTotalCatalogXmGrSl(GcCatalog gcCatalog)
        {
            Dictionary<string, GrhzTotalInfo> dictionary = new Dictionary<string, GrhzTotalInfo>();
            Dictionary<string, GrhzTotalInfo> tygrhzTotalInfos = new Dictionary<string, GrhzTotalInfo>();
            List<XmItem> des = new List<XmItem>();
            // The ThTz map is rebuilt for each list before that list's totals are assigned.
            gcCatalog.YjCejList.ForEach(delegate (XmList xmList)
            {
                this.DoTatalCatalogXmThTzGcl(gcCatalog);
                this.DoTotalXmListGrSl(xmList, des, dictionary, tygrhzTotalInfos, 1.0);
            });
        }
        /// <summary>
        /// Rebuilds the catalog's ThTz map from NdTzList; it stays null when that list has no
        /// parent.
        /// </summary>
        private void DoTatalCatalogXmThTzGcl(GcCatalog gcCatalog)
        {
            gcCatalog.XmThTzMap = null;
            if (gcCatalog.NdTzList.Parent != null)
            {
                Dictionary<string, ThTzTotalInfo> dictionary = new Dictionary<string, ThTzTotalInfo>();
                List<XmItem> des = new List<XmItem>();
                this.DoTotalXmListThTzSl(gcCatalog.NdTzList, des, dictionary, 1.0);
                gcCatalog.XmThTzMap = dictionary;
            }
        }
        /// <summary>
        /// Each item is totalled under Flag_HsXmbm, or under Flag_Owner when that is null or empty,
        /// with its quantity times sl.
        /// </summary>
        private void DoTotalXmListThTzSl(XmList xmList, List<XmItem> des, Dictionary<string, ThTzTotalInfo> grhzTotalInfos, double sl = 1.0)
        {
            xmList.ForEach(delegate (XmItem xm)
            {
                string text = xm.Flag_HsXmbm;
                if (string.IsNullOrEmpty(text))
                {
                    text = xm.Flag_Owner;
                }
                this.AddTotalInfoToDic(text, xm.SL * sl, grhzTotalInfos, xm, 1.0);
            });
        }
        /// <summary>
        /// Adds a quantity to the entry for key, creating the entry on first use; a null key is
        /// ignored and an item is recorded at most once per entry.
        /// </summary>
        private void AddTotalInfoToDic(string key, double sl, Dictionary<string, ThTzTotalInfo> thtzTotalInfos, XmItem xm, double xs = 1.0)
        {
            if (key == null)
            {
                return;
            }
            // Lookup uses key while a new entry is stored under its Hsbm, so the two must agree
            // for later calls to add to the same entry.
            if (thtzTotalInfos.ContainsKey(key))
            {
                ThTzTotalInfo value = thtzTotalInfos[key];
                value.Total(sl);
                if (xm != null && !value.Xms.Contains(xm))
                {
                    value.Xms.Add(xm);
                    return;
                }
            }
            else
            {
                ThTzTotalInfo value = new ThTzTotalInfo(key, sl, xm, xs);
                thtzTotalInfos.Add(value.Hsbm, value);
            }
        }
        /// <summary>
        /// Same as the single-item variant, but every item of the list joins the entry, each at
        /// most once.
        /// </summary>
        private void AddTotalInfoToDic(string key, double sl, Dictionary<string, ThTzTotalInfo> thtzTotalInfos, List<XmItem> xmlist, double xs = 1.0)
        {
            if (key == null)
            {
                return;
            }
            if (thtzTotalInfos.ContainsKey(key))
            {
                ThTzTotalInfo value = thtzTotalInfos[key];
                value.Total(sl);
                xmlist.ForEach(delegate (XmItem x)
                {
                    if (!value.Xms.Contains(x))
                    {
                        value.Xms.Add(x);
                    }
                });
                return;
            }
            ThTzTotalInfo newValue = new ThTzTotalInfo(key, sl, xmlist, xs);
            thtzTotalInfos.Add(newValue.Hsbm, newValue);
        }
        /// <summary>
        /// Resets the items' worked values and assigns labour and machine totals by code. In keep
        /// mode only items whose quantity differs from their source item's Flag_GcSl are reset, and
        /// their price is restored; items with a blank code only have their table cleared.
        /// </summary>
        private void DoAssignGrSl(IEnumerable<XmItem> des, Dictionary<string, GrhzTotalInfo> grhzTotalInfos, bool iskeepGrtag)
        {
            des.ToList<XmItem>().ForEach(delegate (XmItem xm)
            {
                FyTable fyTable = xm.ZhdjFy;
                // The code is Flag_HsXmbm, falling back to Flag_Owner, then trimmed; an item with
                // neither gets an empty code.
                string text = (xm.Flag_HsXmbm ?? xm.Flag_Owner ?? "").Trim();
                if (!text.IsEmptyString())
                {
                    if (iskeepGrtag)
                    {
                        XmItem sourceXm = xm.GetXmItem(xm.BH, false);
                        if (xm.SL - sourceXm.Flag_GcSl != 0.0)
                        {
                            // The price is read before the values are cleared, so it can be
                            // written back afterwards.
                            double dj = DeUnit.NewDe(fyTable).GetCrj() ?? 0.0;
                            xm.Tag = null;
                            xm.ClearZhdjXmValueAndDic(false, null, true);
                            fyTable.SetNotCalced();
                            // The price is restored only when the unit is empty or numeric text;
                            // DeUnit is a value type, so default gives a usable instance.
                            if (string.IsNullOrEmpty(xm.DW) || double.TryParse(xm.DW, out Num.ZeroDou))
                            {
                                DeUnit deUnit = default(DeUnit);
                                deUnit.InitializeWith(fyTable, 0.0);
                                deUnit.SetDwdjZgjsrgf(dj);
                            }
                        }
                        return;
                    }
                    // Outside keep mode the four totals are cleared first, so an item whose code
                    // has no entry ends up with them null.
                    xm.Tag = null;
                    xm.Flag_GrSl = null;
                    xm.Flag_JxSl = null;
                    xm.Flag_GrhjAdd = null;
                    xm.Flag_JxhjAdd = null;
                    xm.ClearZhdjXmValueAndDic(false, null, true);
                    fyTable.SetNotCalced();
                    if (grhzTotalInfos.ContainsKey(text))
                    {
                        GrhzTotalInfo grhzTotalInfo = grhzTotalInfos[text];
                        xm.Flag_GrSl = new double?(grhzTotalInfo.HJRgsl);
                        xm.Flag_JxSl = new double?(grhzTotalInfo.HJJxsl);
                        xm.Flag_GrhjAdd = new double?(grhzTotalInfo.HJRghj);
                        xm.Flag_JxhjAdd = new double?(grhzTotalInfo.HJJxhj);
                        return;
                    }
                }
                else
                {
                    fyTable.SetNotCalced();
                    fyTable.ClearZhdjXmValueAndDic(false);
                }
            });
        }
        /// <summary>
        /// Same scheme as DoAssignGrSl, but values come from the ThTz totals and only fee rows
        /// without Flag_NotAssignValue receive them.
        /// </summary>
        private void DoAssignThtzSl(IEnumerable<XmItem> des, Dictionary<string, ThTzTotalInfo> thtzTotalInfos, bool iskeepThtztag)
        {
            // One list is reused for every item and cleared before it is filled.
            List<FyItem> fitems = new List<FyItem>();
            des.ToList<XmItem>().ForEach(delegate (XmItem xm)
            {
                FyTable fyTable = xm.ZhdjFy;
                string text = (xm.Flag_HsXmbm ?? xm.Flag_Owner ?? "").Trim();
                if (!text.IsEmptyString())
                {
                    if (iskeepThtztag)
                    {
                        XmItem sourceXm = xm.GetXmItem(xm.BH, false);
                        if (xm.SL - sourceXm.Flag_GcSl != 0.0)
                        {
                            xm.Tag = null;
                            xm.ClearZhdjXmValueAndDic(false, null, true);
                            fyTable.SetNotCalced();
                            xm.ConvertSourceThtzTemItemTagToDisplayJgjxg();
                        }
                        return;
                    }
                    xm.Tag = null;
                    xm.ClearZhdjXmValueAndDic(false, null, true);
                    fyTable.SetNotCalced();
                    if (thtzTotalInfos.ContainsKey(text))
                    {
                        fitems.Clear();
                        if (xm.ZhdjFy != null)
                        {
                            fitems.AddRange(from i in xm.ZhdjFy.FyItems
                                            where !i.Flag_NotAssignValue
                                            select i);
                        }
                        ThTzTotalInfo thTzTotalInfo = thtzTotalInfos[text];
                        xm.SetItemSrValues(fitems, MapUtils.CreateTemItemFromThTzTotalInfo(thTzTotalInfo), false);
                        xm.ConvertSourceThtzTemItemTagToDisplayJgjxg();
                    }
                }
                else
                {
                    fyTable.SetNotCalced();
                    fyTable.ClearZhdjXmValueAndDic(false);
                }
            });
        }
        /// <summary>
        /// When RULE_BhGrhzOrJxhz is "1", items with Ty_Flag "1" add labour and machine quantities
        /// under their Flag_Owner, using Flag_Jx as the deciding flag.
        /// </summary>
        private void DoTotalTyGrSl(XmList xmList, Dictionary<string, GrhzTotalInfo> tygrhzTotalInfos)
        {
            double sl = 1.0;
            if (this.IsExecuteGrhz())
            {
                xmList.ForEach(delegate (XmItem xm)
                {
                    if (xm.Ty_Flag == "1")
                    {
                        this.AddTotalInfoToDic(xm.Flag_Owner, xm.SL * sl, xm.Flag_Jx, xm.Tag, xm.Flag_JxContent, xm.Tag_1, xm.Flag_JxContent_1, tygrhzTotalInfos, xm, 1.0);
                    }
                });
            }
        }
        /// <summary>
        /// Builds this list's totals, then assigns them. The ThTz values come from the map of the
        /// project's ParentGcList, not from this list's catalog.
        /// </summary>
        private void DoTotalXmListGrSl(XmList xmList, List<XmItem> des, Dictionary<string, GrhzTotalInfo> grhzTotalInfos, Dictionary<string, GrhzTotalInfo> tygrhzTotalInfos, double sl = 1.0)
        {
            this.DoTotalTyGrSl(xmList, tygrhzTotalInfos);
            xmList.ForEach(delegate (XmItem xm)
            {
                string text = (xm.Flag_HsXmbm ?? xm.Flag_Owner ?? "").Trim();
                this.AddTotalInfoToDic(text, xm.SL * sl, xm.Flag_Gr, xm.Flag_Zczj, xm.Flag_GrContent, xm.Zczj_1, xm.Flag_GrContent_1, grhzTotalInfos, xm, 1.0);
            });
            // Keep mode: only items whose quantity changed since their source item are reset.
            this.DoAssignGrSl(xmList, grhzTotalInfos, true);
            DeSpecGcDictify.HandSpecialInfo(xmList.GetDocument());
            this.DoAssignThtzSl(xmList, this._calcingProject.ParentGcList.XmThTzMap, true);
        }
        /// <summary>
        /// The text of the project rule with the given id; defaultValue when the project has no such rule.
        /// </summary>
        private string GetZhFyCalcRuleByScodeDefaultValue(string ruleId, string defaultValue)
        {
            // A rule whose text is null also yields defaultValue.
            PrjectRuleItem prjectRuleItem = this._prjectRule.Rule.Find((PrjectRuleItem x) => x.RuleID == ruleId);
            return prjectRuleItem == null || prjectRuleItem.Rule == null ? defaultValue : prjectRuleItem.Rule;
        }
        /// <summary>
        /// True only when RULE_BhGrhzOrJxhz has text "1".
        /// </summary>
        private bool IsExecuteGrhz()
        {
            PrjectRuleItem prjectRuleItem = this._prjectRule.Rule.Find((PrjectRuleItem x) => x.RuleID == "RULE_BhGrhzOrJxhz");
            return prjectRuleItem != null && prjectRuleItem.Rule == "1";
        }
        /// <summary>
        /// Adds the four amounts to the entry for key or creates it; every item of the list joins
        /// the entry at most once. A null key is ignored.
        /// </summary>
        private void AddTotalInfoToDic(string key, double rgsl, double jxsl, double rghj, double jxhj, Dictionary<string, GrhzTotalInfo> grhzTotalInfos, List<XmItem> xmlist, double xs = 1.0)
        {
            if (key == null)
            {
                return;
            }
            if (grhzTotalInfos.ContainsKey(key))
            {
                GrhzTotalInfo grhzTotalInfo = grhzTotalInfos[key];
                grhzTotalInfo.Total(rgsl, jxsl, rghj, jxhj);
                xmlist.ForEach(delegate (XmItem x)
                {
                    if (!grhzTotalInfo.XmItems.Contains(x))
                    {
                        grhzTotalInfo.XmItems.Add(x);
                    }
                });
                return;
            }
            GrhzTotalInfo value = new GrhzTotalInfo(key, rgsl, jxsl, rghj, jxhj, xmlist, xs);
            grhzTotalInfos.Add(value.Hsbm, value);
        }
        /// <summary>
        /// Single-item variant: a null item is not recorded, and lookup by key must match the Hsbm
        /// the entry is stored under.
        /// </summary>
        private void AddTotalInfoToDic(string key, double rgsl, double jxsl, double rghj, double jxhj, Dictionary<string, GrhzTotalInfo> grhzTotalInfos, XmItem xm, double xs = 1.0)
        {
            if (key == null)
            {
                return;
            }
            if (grhzTotalInfos.ContainsKey(key))
            {
                GrhzTotalInfo grhzTotalInfo = grhzTotalInfos[key];
                grhzTotalInfo.Total(rgsl, jxsl, rghj, jxhj);
                if (xm != null && !grhzTotalInfo.XmItems.Contains(xm))
                {
                    grhzTotalInfo.XmItems.Add(xm);
                    return;
                }
            }
            else
            {
                GrhzTotalInfo value = new GrhzTotalInfo(key, rgsl, jxsl, rghj, jxhj, xm, xs);
                grhzTotalInfos.Add(value.Hsbm, value);
            }
        }
        /// <summary>
        /// A work-item total from an item's flag and contents: with the flag "1" the item's
        /// quantity times its two contents counts as labour and machine quantity of the key.
        /// </summary>
        private void AddTotalInfoToDic(string key, double sl, string flag, string code, string content, string code1, string content1, Dictionary<string, GrhzTotalInfo> grhzTotalInfos, XmItem xm, double xs = 1.0)
        {
            if (flag != "1")
            {
                return;
            }
            double rg;
            double jx;
            // Both contents are parsed with the invariant culture and become 0 when they do not
            // parse. For example, quantity 10, content "0.5" and content1 "abc" add 5 labour and 0
            // machine.
            double.TryParse(content, NumberStyles.Float, CultureInfo.InvariantCulture, out rg);
            double.TryParse(content1, NumberStyles.Float, CultureInfo.InvariantCulture, out jx);
            // The two amount totals are always 0 here; only quantities are added.
            this.AddTotalInfoToDic(key, sl * rg, sl * jx, 0.0, 0.0, grhzTotalInfos, xm, xs);
        }
        /// <summary>
        /// Calculates the child rations of one item after checking that it sits in a list of a live
        /// catalog.
        /// </summary>
        private void DoCalcQXm(XmItem xmItem, CalcInfoStack calcInfoStack)
        {
            if (xmItem == null || xmItem.Parent == null)
            {
                return;
            }
            XmList xmList = xmItem.Owner as XmList;
            if (xmList == null)
            {
                return;
            }
            GcCatalog document = xmList.Parent as GcCatalog;
            if (document == null || document.Deleted)
            {
                return;
            }
            this.ThrowIfCancellationRequested();
            // A deleted item, or a run stopped by breakDoCalc, is passed over without calculation.
            if (!xmItem.Deleted)
            {
                if (!this.breakDoCalc)
                {
                    this.DoCalcChildDe(xmItem, calcInfoStack);
                }
            }
        }
        /// <summary>
        /// Calculates every child ration of the item, in list order, on the given stack.
        /// </summary>
        private void DoCalcChildDe(XmItem adex, CalcInfoStack aCalcInfoStack)
        {
            adex.ChildDes.ForEach(delegate (XmItem xmItem)
            {
                this.InternalCalcDe(xmItem, aCalcInfoStack);
            });
        }
        /// <summary>
        /// Either keeps the ration's stored table and only rescales the stack total, or
        /// recalculates the table, stores it on the item and works through its HL rows.
        /// </summary>
        private FyTable InternalCalcDe(XmItem deItem, CalcInfoStack aCalcInfoStack)
        {
            // The HL rows are copied before the table is recalculated, so the list walked below is
            // the one the ration had on entry.
            List<HLItem> hLItems = deItem.HLItems.ToList<HLItem>();
            // A ration with ZhDj_Index "1" or an already self-calculated table is not
            // recalculated.
            if (deItem.ZhDj_Index == "1" || deItem.ZhdjFy.IsSelfCalced)
            {
                this.DoFormatHj(aCalcInfoStack, true);
                this.UpdateXmItemSpecialValue(deItem, deItem.ZhdjFy);
            }
            else
            {
                FyTable fyTable = this._calcingProject.Calc(aCalcInfoStack, this.CalcZhdjFyTable(deItem));
                deItem.UpdateZhdjCalcedValue(fyTable);
                DeUnit.NewDe(deItem.ZhdjFy).InitSourceValue();
                // Source values are taken from the new table before the HL rows run, so the rows
                // see the freshly calculated prices.
                if (hLItems.Count > 0)
                {
                    this.DoCalcHlList(hLItems, aCalcInfoStack);
                }
                this.UpdateXmItemSpecialValue(deItem, fyTable);
            }
            return deItem.ZhdjFy;
        }
        private void UpdateXmItemSpecialValue(XmItem deItem, FyTable zhdjtable)
        {
        }
        /// <summary>
        /// Multiplies the stack info's Hj by the check unit whenever JsSl is not "1". For example,
        /// Hj 500 with a check unit of 0.01 becomes 5; JsSl "1" leaves it unchanged.
        /// </summary>
        private void DoFormatHj(CalcInfoStack aCalcInfoStack, bool isZhdj)
        {
            CalcedInfo info = aCalcInfoStack.Info;
            double num = info.Hj;
            if (info.JsSl != "1")
            {
                double checkDeUnit = DeUnit.GetCheckDeUnit(aCalcInfoStack, false);
                num *= checkDeUnit;
            }
            info.Hj = num;
        }
        /// <summary>
        /// Totals the rows, calculates percent rows first without pushing, then every row with
        /// pushing, and totals again so the result includes the recalculated rows.
        /// </summary>
        private void DoCalcHlList(IEnumerable<HLItem> aHlList, CalcInfoStack aCalcInfoStack)
        {
            this.TotalHlList(aHlList, false);
            // Percent rows are therefore calculated twice: once here, so later rows can use their
            // values, and again in the loop below.
            this.CalcPercentHl(from x in aHlList
                               where x.Flag_Jslx == HLMode.百分比.GetHashCode().ToString()
                               select x, aCalcInfoStack);
            aHlList.ForEach(delegate (HLItem hlItem)
            {
                this.DoCalcHLx(hlItem, aCalcInfoStack, true);
            });
            this.TotalHlList(aHlList, true);
        }
        private void CalcPercentHl(IEnumerable<HLItem> hlItems, CalcInfoStack aCalcInfoStack)
        {
            foreach (HLItem hlItem in 
                from x in hlItems
                where x.IsPercentHl
                select x)
            {
                this.DoCalcHLx(hlItem, aCalcInfoStack, false);
            }
        }
        /// <summary>
        /// Collects rule values for rows that are not plus rows and either meet their rules or have
        /// no children, then returns the second total.
        /// </summary>
        private double DoTotalChildHlList(IEnumerable<HLItem> aHlList, CalcInfoStack aCalcInfoStack, bool allowPush = true)
        {
            this.TotalHlList(aHlList, false);
            aHlList.ForEach(delegate (HLItem hlItem)
            {
                HlCalcRuleItem calcRuleItem;
                JxzxCalcRuleGroup rule;
                // When the first test fails the other terms are not evaluated, so rule is used
                // only after IsMeetCalcRules has set it.
                if (!hlItem.IsPlusHl && (this.IsMeetCalcRules(hlItem, out calcRuleItem, out rule) || hlItem.Children.Count <= 0) && rule != null)
                {
                    // Zero rows have their count, over quantity and source cleared before values
                    // are collected again.
                    if (hlItem.IsZeroHl)
                    {
                        hlItem.ZeroHlCount = 0;
                        hlItem.ZeroOverSl = 0.0;
                        hlItem.ClearSource();
                    }
                    this.DoCollectInfoToVarsForm(hlItem, from xi in rule.RuleItems
                                                         where !string.IsNullOrEmpty(xi.FieldName) && !string.IsNullOrEmpty(xi.Paths) && !string.IsNullOrEmpty(xi.RuleValue)
                                                         select xi, aCalcInfoStack, 1.0);
                }
            });
            return this.TotalHlList(aHlList, true);
        }
        /// <summary>
        /// Returns the quoted argument of each Jss("...") call in order of appearance. For example,
        /// Jss("A-1")+Jss("B") gives "A-1" and "B"; text without such calls gives an empty list.
        /// </summary>
        private List<string> ExtractJssList(string jss)
        {
            // The argument may hold word characters, hyphens and the full-width closing
            // parenthesis; the lazy match keeps each call separate.
            Regex regex = new Regex("Jss\\(\"([\\w\\-）]*?)\"\\)");
            List<string> list = new List<string>();
            MatchCollection matchCollection = regex.Matches(jss);
            if (matchCollection.Count > 0)
            {
                foreach (Match match in matchCollection)
                {
                    list.Add(match.Groups[1].Value);
                }
            }
            return list;
        }
        /// <summary>
        /// Calculates one HL row by kind: Jxzx rows by their rule, percent rows from the stack, and
        /// other rows by rule match or through their children.
        /// </summary>
        private void DoCalcHLx(HLItem hlItem, CalcInfoStack aCalcInfoStack, bool allowPush = true)
        {
            // The Jxzx rule is looked up on the shared stack by the row's code, whatever stack was
            // passed in.
            JxzxCalcRuleItem jxzxRuleItemByCode = this._calcInfoStack.GetJxzxRuleItemByCode(hlItem.BH);
            if (jxzxRuleItemByCode != null)
            {
                string clbh = jxzxRuleItemByCode.Clbh;
                if (!string.IsNullOrEmpty(clbh))
                {
                    // When the rule names a Clbh, the sibling row with that code is pushed onto
                    // the shared stack for the calculation and popped at the end.
                    this._calcInfoStack.Push(hlItem.GetXmItem().HLItems.Find((HLItem bh) => bh.BH == clbh));
                }
            }
            this.ThrowIfCancellationRequested();
            using (new Wrplog(true, 439, false))
            {
                if (hlItem.IsJxzxHl)
                {
                    this.DoCalcJxzx(hlItem, jxzxRuleItemByCode);
                }
                else if (hlItem.Flag_Jslx == HLMode.百分比.GetHashCode().ToString())
                {
                    hlItem.SetPercentHlValueAndBmjsbds(aCalcInfoStack);
                }
                else
                {
                    HlCalcRuleGroup hlCalcRuleGroup;
                    if (this.IsMeetCalcRules(hlItem, out HlCalcRuleItem calcRuleItem, out hlCalcRuleGroup))
                    {
                        // A row whose code the stack marks as ignored gets price 0 instead of
                        // collected values.
                        if (aCalcInfoStack.CalcIgnoredHlBhs.Contains(hlItem.BH))
                        {
                            hlItem.HlPrice = 0.0;
                        }
                        else
                        {
                            if (hlItem.IsZeroHl)
                            {
                                hlItem.ZeroHlCount = 0;
                                hlItem.ZeroOverSl = 0.0;
                                hlItem.ClearSource();
                            }
                            this.DoCollectInfoToVarsForm(hlItem, from xi in hlCalcRuleGroup.RuleItems
                                                                 where !string.IsNullOrEmpty(xi.FieldName) && !string.IsNullOrEmpty(xi.Paths) && !string.IsNullOrEmpty(xi.RuleValue)
                                                                 select xi, aCalcInfoStack, 1.0);
                        }
                    }
                    else
                    {
                        // When no rule matches, an ignored 锚杆 row gets price 0, and rows with
                        // children are calculated through them.
                        if (hlItem.LbMapType == LbMapType.锚杆 && aCalcInfoStack.CalcIgnoredHlBhs.Contains(hlItem.BH))
                        {
                            hlItem.HlPrice = 0.0;
                        }
                        if (hlItem.Children.Count > 0)
                        {
                            this.DoCalcHlList(hlItem.Children, aCalcInfoStack);
                        }
                    }
                }
            }
            // The pop mirrors the push above and is skipped on an empty stack.
            if (jxzxRuleItemByCode != null && !string.IsNullOrEmpty(jxzxRuleItemByCode.Clbh) && this._calcInfoStack.Count > 0)
            {
                this._calcInfoStack.Pop<Element>();
            }
        }
        /// <summary>
        /// Evaluates the rule formula with a copy of the material on the shared stack, so the
        /// formula sees its BH, DJ and ZzcsZhdj. For "Zzcs_Zhdj" the auto-calc value is subtracted,
        /// for example 120 minus 20 gives 100.
        /// </summary>
        public double CalcJxzxExtDj(ClItem clItem, string fieldName, JxzxCalcRuleItem ruleItem)
        {
            ClItem clitem = new ClItem();
            clitem.BH = clItem.BH;
            clitem.DJ = clItem.DJ;
            clitem.ZzcsZhdj = clItem.ZzcsZhdj;
            this._calcInfoStack.Push(clitem);
            double output = this.CalcExp(ruleItem.Jsgs, Utils.CreateJxzxCalcInfo(ruleItem), this._calcInfoStack);
            this._calcInfoStack.Pop<ClItem>();
            // The copy is already popped, so the second expression is evaluated without it on the
            // stack.
            if (fieldName == "Zzcs_Zhdj")
            {
                double zzcs = this.CalcExp("{{#auto_calc#}}(ZZCSFY.ZHDJHJ)", Utils.CreateJxzxCalcInfo(ruleItem), this._calcInfoStack);
                output -= zzcs;
            }
            return output;
        }
        /// <summary>
        /// Like CalcJxzxExtDj, but DalrenorClDj is also copied and nothing is subtracted.
        /// </summary>
        public double CalcJxzxDj(ClItem clItem, JxzxCalcRuleItem ruleItem)
        {
            // Only the four copied fields are set on the pushed copy, and it is popped before
            // returning, so the stack depth is unchanged.
            ClItem clitem = new ClItem();
            clitem.BH = clItem.BH;
            clitem.DJ = clItem.DJ;
            clitem.ZzcsZhdj = clItem.ZzcsZhdj;
            clitem.DalrenorClDj = clItem.DalrenorClDj;
            this._calcInfoStack.Push(clitem);
            double output = this.CalcExp(ruleItem.Jsgs, Utils.CreateJxzxCalcInfo(ruleItem), this._calcInfoStack);
            this._calcInfoStack.Pop<ClItem>();
            return output;
        }
        /// <summary>
        /// Returns the DJ of the first item in Flag_FxgcDes with the given code, or 0 when none has
        /// it.
        /// </summary>
        private double GetYzgjDj(Fxgc fxgc, string bh)
        {
            XmItem xmItem = fxgc.Flag_FxgcDes.Find((XmItem x) => x.BH == bh);
            if (xmItem != null)
            {
                return xmItem.DJ;
            }
            return 0.0;
        }
        /// <summary>
        /// Applies rule items to stack infos chosen by each rule's info type, with aXs as factor.
        /// </summary>
        private void DoCollectInfoToVarsForm(HLItem hlItem, IEnumerable<HlCalcRuleItem> hlRuleItems, CalcInfoStack aCalcInfoStack, double aXs = 1.0)
        {
            CalcedInfo info = null;
            HlCalcRuleItem lastRuleItem = null;
            // The rules' formulas are worked out on the line (CalcRuleValue).
            this._collectingHl = hlItem;
            using (Wrplog wrplog = new Wrplog(true, 490, false))
            {
                hlRuleItems.ToList<HlCalcRuleItem>().ForEach(delegate (HlCalcRuleItem ruleItem)
                {
                    // At depth "0" only the first rule is applied; at any other depth every rule
                    // is. For example, three rules on a depth-"0" row apply only the first.
                    if (lastRuleItem == null || hlItem.Flag_Depth != "0")
                    {
                        // The info is fetched from the stack top for the current ration, or pushed
                        // when missing, before each applied rule.
                        info = aCalcInfoStack.GetInfoFromTopAndPushAuto(aCalcInfoStack.CalcedObj as XmItem, ruleItem.InfoFormType.GetHashCode());
                        lastRuleItem = ruleItem;
                        info.CalcByHlCalcRuleItem(ruleItem, aXs, this);
                    }
                });
            }
            this._collectingHl = null;
        }
        /// <summary>
        /// 合价 mode compares the row's total by MapUtils, 工程量 mode compares aNr with the unit of
        /// StringGcl, and any other mode gives false.
        /// </summary>
        private bool MachHlx(HLItem hlItem, string aNr, HTotalMatch aMatchMode)
        {
            if (aMatchMode == HTotalMatch.合价)
            {
                return MapUtils.IsSameHJOrIjkToHljslQdNumber25(hlItem, aNr, false);
            }
            return aMatchMode == HTotalMatch.工程量 && aNr == MapUtils.GetGclDw(hlItem.StringGcl);
        }
        /// <summary>
        /// Recalculates the row's items and child rows, then adds their total to the rule's info in
        /// the way the total type asks.
        /// </summary>
        private void AddHlxValueToVar(HLItem hlItem, HlCalcRuleItem ruleItem, HlTotalType ahTotalType, CalcInfoStack aCalcInfoStack, CalcedInfo info = null, double aXs = 1.0)
        {
            if (info == null)
            {
                info = aCalcInfoStack.GetInfoFromTopAndPushAuto(aCalcInfoStack.CalcedObj as XmItem, ruleItem.InfoFormType.GetHashCode());
            }
            // The items are calculated before the child rows are totalled, so the total reflects
            // their new values.
            this.DoCalcXmList(hlItem.GetXmItem().XmItems, aCalcInfoStack, aXs);
            double num = this.DoTotalChildHlList(hlItem.GetXmItem().HLItems, aCalcInfoStack, true);
            switch (ahTotalType)
            {
                // In direct mode SfqcljsValue applies aXs, YF rows add their real total to Hj, and
                // a KeepOldValue rule starts from the replace value and adds the child total;
                // otherwise the child total is the factor.
                case HlTotalType.直接计算:
                    if (ruleItem.SfqcljsValue)
                    {
                        info.CalcByHlCalcRuleItem(ruleItem, aXs, this);
                        break;
                    }
                    if (hlItem.IsYFHl)
                    {
                        info.GetItemGcld(ruleItem).Hj += hlItem.RealHlHtje;
                        break;
                    }
                    if (ruleItem.KeepOldValue != 0)
                    {
                        InfoItem itemGcld = info.GetItemGcld(ruleItem);
                        itemGcld.InitializeFromReplaceValue(ruleItem);
                        itemGcld.Hj += num;
                        break;
                    }
                    info.CalcByHlCalcRuleItem(ruleItem, num, this);
                    break;
                // For example, a child total of 300 with XsValue 1.5 gives 450.
                case HlTotalType.乘以系数后计算:
                    info.CalcByHlCalcRuleItem(ruleItem, num * ruleItem.XsValue, this);
                    break;
                // For example, 300 divided by 1.5 gives 200; XsValue 0 leaves the info unchanged.
                case HlTotalType.除以系数:
                    if (ruleItem.XsValue != 0.0)
                    {
                        info.CalcByHlCalcRuleItem(ruleItem, num / ruleItem.XsValue, this);
                    }
                    break;
            }
            // The ration's labour and material totals are added after the switch, for every total
            // type.
            TaxLibNormalHelper.TotalBhDalrenorRgClxx(info, hlItem.GetXmItem(), this);
            if (hlItem.IsFbHl || hlItem.Flag_Lx12_3 == "1" || hlItem.Flag_Lx34 == "1")
            {
                TaxLibNormalHelper.TatalDalrenorCl(info, hlItem.GetXmItem());
            }
            if (hlItem.IsSyHl)
            {
                hlItem.SetHtje_By_Price_Le_45();
            }
        }
        /// <summary>
        /// Works out a combined unit price table on a clone of the stack and returns its total
        /// rounded to two places.
        /// </summary>
        private double DoCalcZhdjCxHj(FyTable aZhDjCx, CalcInfoStack aCalcInfoStack, bool isFillBl = true)
        {
            // The clone keeps the caller's stack unchanged while the rows are evaluated.
            CalcInfoStack calcInfoStack = aCalcInfoStack.Clone();
            aZhDjCx.SetInfoTag(InfoItemCxType.总价措施);
            this.FillZhdjFyTable(aZhDjCx, true, InfoItemOriginType.无);
            aZhDjCx.ZhDjCxCalcedHj = 0.0;
            aZhDjCx.FyItems.ToList<FyItem>().ForEach(delegate (FyItem f)
            {
                double num = 0.0;
                // Rows with FValue "1" or no references take their filtered
                // Flag_DwsyValueExpression as a number, or 0 when it does not parse; the others
                // evaluate FValue.
                if (f.FValue == "1" || f.ReferenceObjs.Length == 0)
                {
                    num = double.TryParse(MoneyFilterHelper.Filter(f.Flag_DwsyValueExpression, false), NumberStyles.Float, NumberFormatInfo.CurrentInfo, out Num.ZeroDou) ? Num.ZeroDou : 0.0;
                }
                else
                {
                    num = this.CalcExp(f.FValue, f, calcInfoStack);
                }
                f.HjValue = num;
            });
            if (isFillBl)
            {
                aZhDjCx.CellValueChange(false, true, true);
            }
            // The total is formatted with "#.##" and parsed back, so 12.3456 becomes 12.35; a zero
            // total formats as empty text and yields 0.
            return double.TryParse(aZhDjCx.ZhDjCxCalcedHj.ToString("#.##"), NumberStyles.Float, NumberFormatInfo.CurrentInfo, out Num.ZeroDou) ? Num.ZeroDou : 0.0;
        }
        /// <summary>
        /// Resets the table's fee flags and rates, then works out its total: FyCs tables through
        /// DoCalcFyBlBz, all others through DoCalcCommonFyBlBz with the given origin.
        /// </summary>
        private double DoCalcFyCxHj(FyTable aFyCx, CalcInfoStack aCalcInfoStack, bool isFillBl = true, InfoItemOriginType origin = InfoItemOriginType.无)
        {
            double result = 0.0;
            aFyCx.SfZhfBz = false;
            aFyCx.SetIsFyfBz(false);
            aFyCx.ClearFlJl();
            aFyCx.ClearBlValueAndFbcsType();
            if (aFyCx.InfoTag == FyTableType.FyCs || aFyCx.InfoTag == FyTableType.FyCs)
            {
                result = this.DoCalcFyBlBz(aFyCx, aCalcInfoStack, isFillBl);
            }
            else if (aFyCx.InfoTag == FyTableType.FyCs)
            {
                result = this.DoCalcDzjsCclAqwmsgfFyCxHj(aFyCx, aCalcInfoStack, isFillBl);
            }
            else
            {
                result = this.DoCalcCommonFyBlBz(aFyCx, aCalcInfoStack, isFillBl, origin);
            }
            return result;
        }
        /// <summary>
        /// A negative place count returns the value unchanged; otherwise midpoints round away from
        /// zero, so 2.5 becomes 3 and -2.5 becomes -3 at 0 places.
        /// </summary>
        private double FormatValue(double value, int xsws)
        {
            if (xsws < 0)
            {
                return value;
            }
            return Math.Round(value, xsws, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// The item must sit in an XmList of a live catalog. Deleted items are skipped after
        /// IsForceSource is reset.
        /// </summary>
        private void DoCalcQdXm(XmItem xmItem, CalcInfoStack aCalcInfoStack)
        {
            if (xmItem.Parent == null)
            {
                return;
            }
            XmList xmList = xmItem.Owner as XmList;
            if (xmList == null)
            {
                return;
            }
            GcCatalog document = xmList.Parent as GcCatalog;
            if (document == null || document.Deleted)
            {
                return;
            }
            xmItem.IsForceSource = false;
            if (!xmItem.Deleted)
            {
                this.ThrowIfCancellationRequested();
                GcCatalog gcCatalog = xmItem.ReversalParent<GcCatalog>(false);
                // The quantity used to scale the unit price table comes from Utils before any
                // branch runs.
                double sl = Utils.CheckNotIsCalcDiseaseAndGetSl(xmItem);
                // Child rations are totalled into the item first, so the tag and info checks below
                // see their results.
                if (xmItem.ChildDes.Count > 0)
                {
                    this.DoTotalChildCatalogQdXm(xmItem, gcCatalog);
                }
                if (xmItem.IsXmTag)
                {
                    xmItem.FillClfpbXmListValues(true);
                    xmItem.FillFxgcPriceChildsXmListValues();
                    if (xmItem.DeCalcInfo != null)
                    {
                        aCalcInfoStack.Push(xmItem);
                        CalcedInfo deCalcInfo = xmItem.DeCalcInfo;
                        double fy01 = deCalcInfo.FY01;
                        double fy02 = deCalcInfo.FY02;
                        double fy03 = deCalcInfo.FY03;
                        double fy04 = deCalcInfo.FY04;
                        // The FY01 to FY04 values overwrite the Zzcs and Aqwmsgf fields only when
                        // Flag_Dalrenor_Mode is "0" and dynamic mapping is off.
                        if (xmItem.Flag_Dalrenor_Mode == "0" && !xmItem.Flag_UseGgMapdyZzcsandDynamicCalcule)
                        {
                            xmItem.Zzcs_Zhdj = fy01;
                            xmItem.Zzcs_Sec = fy02;
                            xmItem.Aqwmsgf_Zhdj = fy03;
                            xmItem.Aqwmsgf_Sec = fy04;
                        }
                        // CsfHj is set from the ration info here and is set again from the unit
                        // price table inside DoCalcQdFyTable.
                        xmItem.CsfHj = deCalcInfo.Hj;
                        if (xmItem.NeedCalcRgCxInfo)
                        {
                            DeUnit deUnit = DeUnit.NewDe(xmItem);
                            deUnit.UpdateCxInfo(deCalcInfo);
                        }
                        if (gcCatalog.IsJxzxCatalog())
                        {
                            xmItem.ClearsRgJxTzhClZjfs();
                        }
                        TaxLibNormalHelper.TotalBhDalrenorRgClxx(deCalcInfo, xmItem, this);
                        TaxLibNormalHelper.TatalDalrenorCl(deCalcInfo, xmItem);
                        // UnAccurateCalcXs is on only while the unit price table is calculated.
                        aCalcInfoStack.UnAccurateCalcXs = true;
                        this.DoCalcQdFyTable(xmItem, aCalcInfoStack, sl);
                        aCalcInfoStack.UnAccurateCalcXs = false;
                    }
                    else
                    {
                        // A tagged item without ration info gets a zeroed info and a zero CsfHj,
                        // and its unit price table is not calculated.
                        CalcedInfo deCalcInfo = new CalcedInfo();
                        deCalcInfo.ClearZerosInItem();
                        xmItem.DeCalcInfo = deCalcInfo;
                        xmItem.CsfHj = deCalcInfo.Hj;
                        xmItem.ClearCalcInfoAfterCalc();
                    }
                }
                else if (xmItem.ChildDes.Count == 0)
                {
                    // An untagged item without rations gets zeroed ration info before its table is
                    // calculated.
                    CalcedInfo deCalcInfo = new CalcedInfo();
                    deCalcInfo.ClearZerosInItem();
                    xmItem.DeCalcInfo = deCalcInfo;
                    xmItem.CsfHj = 0.0;
                    // An item without a ration takes the unit price and amount its unit-price table gives over these
                    // zero values, as an item whose rations are all deleted does.
                    this.DoCalcQdFyTable(xmItem, aCalcInfoStack, sl);
                }
                (from x in xmItem.XmListList
                 where x.Type == XmListType.None
                 select x).ToList<XmList>().ForEach(delegate (XmList childList)
                 {
                     childList.Type = XmListType.None;
                 });
            }
        }
        /// <summary>
        /// Calculates an item's unit price table, sets its two flags, applies the unit and
        /// quantity, and stores the total in CsfHj.
        /// </summary>
        private void DoCalcQdFyTable(XmItem xmItem, CalcInfoStack aCalcInfoStack, double sl)
        {
            FyTable zhDjCxTable = xmItem.ZhdjFy;
            // A table in mode "2" without a reference gets one to FyZhdj and the Guid parsed from
            // Flag_Bzxz.
            if (xmItem.Flag_FylxIndex == "2" && (xmItem.ZhdjFy.RefMapValue == null || xmItem.ZhdjFy.RefMapValue.Equals(default(KeyValuePair<FyTableType, Guid>))))
            {
                xmItem.ZhdjFy.RefMapValue = new KeyValuePair<FyTableType, Guid>(FyTableType.FyZhdj, xmItem.Flag_Bzxz.ToGuid());
            }
            // This query runs again each time it is enumerated, so later checks see the rows as
            // DoCalcZhdjCxHj left them.
            IEnumerable<FyItem> fyItems = zhDjCxTable.FyItems.Where((FyItem i) => !i.Flag_NotAssignValue);
            List<FyItem> list = new List<FyItem>();
            // In this case the rows are the ones the TaxLibNormalHelper sums add to the new list;
            // fCount is taken while the list is still empty, so it is 0.
            if (xmItem.Flag_Sfzed != null && aCalcInfoStack.HasDeSqZed)
            {
                double fCount = (double)list.Count;
                TaxLibNormalHelper.SumFyZjFromFy(zhDjCxTable, xmItem, list);
                TaxLibNormalHelper.SumFyZjFromFyForZjje(zhDjCxTable, xmItem, list, fCount);
                TaxLibNormalHelper.SumFyGsFromFy(zhDjCxTable, xmItem);
                fyItems = list;
            }
            string sfEqGcl = "0";
            string isEqVarSecAdded = "0";
            // Flag_sfEqGcl is "1" only when some mode-2 row has SfEqGcl "1"; an AnyAsNull result
            // of null counts as "0".
            bool? hasFlag = (from item in fyItems
                             where item.FyMode == 2 && item.SfEqGcl == "1"
                             select item).ToList<FyItem>().AnyAsNull();
            if (hasFlag != null && (bool)hasFlag)
            {
                sfEqGcl = "1";
            }
            // Flag_isEqVarSecAdded is "1" only when some row's Flag_Sfzed is "1".
            hasFlag = fyItems.ToList<FyItem>().AnyAsNull(delegate (FyItem i)
            {
                string flag_Sfzed = i.Flag_Sfzed;
                return flag_Sfzed != null && flag_Sfzed == "1";
            });
            if (hasFlag != null && (bool)hasFlag)
            {
                isEqVarSecAdded = "1";
            }
            zhDjCxTable.Flag_sfEqGcl = sfEqGcl;
            zhDjCxTable.Flag_isEqVarSecAdded = isEqVarSecAdded;
            // Rule Htje_ZJE0002 decides whether the unit price adds the Jgj part, with "0" when
            // the project lacks it.
            string zhFyCalcRuleByScodeDefaultValue = this.GetZhFyCalcRuleByScodeDefaultValue("Htje_ZJE0002", "0");
            zhDjCxTable.ZhDjCxCalcedHj = this.DoCalcZhdjCxHj(zhDjCxTable, aCalcInfoStack, false);
            DeUnit deUnit = default(DeUnit);
            deUnit.InitializeWith(zhDjCxTable);
            deUnit.SetDwdjSfAddJgj(zhFyCalcRuleByScodeDefaultValue);
            // The quantity comes from CalcHljslGsMode2ByFy only when a mode-2 row has first
            // reference "13", Flag_SlFormula "1", FValue "1" and a FLValue that parses as a
            // decimal; otherwise the item's quantity is used.
            if (fyItems.Any((FyItem i) => i.FyMode == 2 && !i.ReferenceObjs.IsNullOrEmpty<string>() && i.ReferenceObjs[0] == "13" && i.Flag_SlFormula == "1" && i.FValue == "1" && decimal.TryParse(i.FLValue, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat, out Num.ZeroDec)))
            {
                // The table is evaluated again with IsDoChangeDwsZgjsrgfFlag set, and that flag is
                // turned off right after.
                double jssl = this.CalcHljslGsMode2ByFy(zhDjCxTable, aCalcInfoStack);
                deUnit.ChangeDwsZgjsrgf(aCalcInfoStack, jssl, null, -1.0);
                aCalcInfoStack.IsDoChangeDwsZgjsrgfFlag = true;
                this.DoCalcZhdjCxHj(zhDjCxTable, aCalcInfoStack, false);
                aCalcInfoStack.IsDoChangeDwsZgjsrgfFlag = false;
            }
            else
            {
                deUnit.ChangeDwsZgjsrgf(aCalcInfoStack, sl, null, -1.0);
            }
            xmItem.CsfHj = zhDjCxTable.ZhDjCxCalcedHj;
            // Any row whose Flag_CustomFYType reads as 40 clears the item's ZhdjXmValues after the
            // total is stored.
            if (fyItems.Any((FyItem i) => 40 == (i.Flag_CustomFYType ?? "").ToInt32OrDefault(-1, true)))
            {
                xmItem.ZhdjXmValues.Clear();
            }
        }
        /// <summary>
        /// Calculates items with Sfzedpx "1" in order and skips the rest once breakDoCalc is set.
        /// The returned result stays 0; the work is done on the items and the stack.
        /// </summary>
        private double DoCalcXmList(IEnumerable<XmItem> xmList, CalcInfoStack aCalcInfoStack, double sl = 1.0)
        {
            double result = 0.0;
            xmList.ToList<XmItem>().ForEach(delegate (XmItem xmItem)
            {
                if (xmItem.Sfzedpx == "1")
                {
                    if (this.breakDoCalc)
                    {
                        return;
                    }
                    this.DoCalcQdXm(xmItem, aCalcInfoStack);
                }
            });
            return result;
        }
        /// <summary>
        /// Project_type is "12" when Flag_Dalrenor_Mode is 3 and "03" otherwise. int.Parse throws
        /// FormatException on non-numeric text. The item's grandparent must be a Document.
        /// </summary>
        private FyTable FillQdFyTable(XmItem xmItem)
        {
            // The item's grandparent must be a Document; its Xs and the parent document are passed
            // to the expression.
            Document document = xmItem.Parent.Parent as Document;
            ExpressionEntity expressionEntity = new ExpressionEntity();
            // The entity gets a new list that holds the table's row objects themselves.
            expressionEntity.FyItems = xmItem.ZhdjFy.FyItems.ToList<FyItem>();
            expressionEntity.DEID = xmItem.ID;
            expressionEntity.DataMap = xmItem.Flag_Ratio;
            expressionEntity.Project_type = ((int.Parse(xmItem.Flag_Dalrenor_Mode) == 3) ? "12" : "03");
            // CalcMode is 1 for Flag_FylxIndex "2" and 0 otherwise.
            expressionEntity.CalcMode = ((xmItem.Flag_FylxIndex == "2") ? 1 : 0);
            expressionEntity.Xs = document.Xs;
            expressionEntity.Project = document.Parent.ThroughAsDocument();
            expressionEntity.DoCalc();
            expressionEntity.CutOddDivideSectionFyItemsData();
            // CsfHj takes the entity's total after odd sections are cut; the method returns the
            // item's own table.
            xmItem.CsfHj = expressionEntity.FeeTotal.Hj;
            return xmItem.ZhdjFy;
        }
        /// <summary>
        /// Calculates fee, combined unit price and bill fee tables; any other table is returned as
        /// it was.
        /// </summary>
        private FyTable CalcFyTable(FyTable aFyCx, CalcInfoStack aCalcInfoStack, bool isFillBl = true, InfoItemOriginType origin = InfoItemOriginType.无)
        {
            try
            {
                if (aFyCx.IsFyTable() || aFyCx.IsZhdjTable() || aFyCx.IsQdFyTable())
                {
                    // The section check is made on the shared stack while the flag is set on the
                    // given stack; it is cleared after the total is stored.
                    if (this._calcInfoStack.IsSecPrj())
                    {
                        aCalcInfoStack.Info.Is4SecCalc = true;
                    }
                    aFyCx.ZhDjCxCalcedHj = this.DoCalcFyCxHj(aFyCx, aCalcInfoStack, isFillBl, origin);
                    aCalcInfoStack.Info.Is4SecCalc = false;
                }
            }
            catch (Exception ex)
            {
                // The flag is cleared before the exception goes on, so the stack does not keep
                // section mode after a failure.
                aCalcInfoStack.Info.Is4SecCalc = false;
                throw ex;
            }
            return aFyCx;
        }
        /// <summary>
        /// Name lookup order: the Dalrenor tag parsed from Tag, the fixed tag-type codes, special
        /// values, the info field by name, then by type. A name found nowhere gives 0.
        /// </summary>
        private static double GetElementPropValue(Element obj, CalcInfoStack calcInfoStack, string name)
        {
            // Special names are recognised by comparing name with the enum member's hash code
            // written as a decimal string.
            double result = 0.0;
            if (RaldaZa.QD2013.Model.FyItemKinds.XmDalrenorClTotalCalcedTag.GetHashCode().ToString().Equals(name))
            {
                if (obj.Tag != null && DataParser.CanPrase2Double(obj.Tag, out result))
                {
                    return result;
                }
                return result;
            }
            else
            {
                if (RaldaZa.QD2013.Model.FyItemKinds.XmDalrenorClTotalCalcedFlag_TagTye.GetHashCode().ToString().Equals(name))
                {
                    // A string Tag gives the hash code of "clhj"; any other Tag gives 2016.
                    if (obj.Tag is string)
                    {
                        return (double)"clhj".GetHashCode();
                    }
                    return 2016.0;
                }
                else
                {
                    int num;
                    Document document;
                    if (CalcInfoStack.IsSpecialValueObj(obj, calcInfoStack, name, out num, out document) && Singleton<SpecialValues>.Instance.GetDoubleValueByHashCode(document, num, out result))
                    {
                        return result;
                    }
                    if (calcInfoStack.Info.GetDoubleValueByHashName(obj, name, out result))
                    {
                        return result;
                    }
                    if (calcInfoStack.Info.GetDoubleValueByHash(obj.GetType(), name, out result))
                    {
                        return result;
                    }
                    return result;
                }
            }
        }
        /// <summary>
        /// Returns whether the name was found. Unlike the other overload, a special-value object is
        /// decided by the special lookup alone, with no fallback to the info lookups.
        /// </summary>
        private static bool GetElementPropValue(Element obj, CalcInfoStack calcInfoStack, string name, ref double value)
        {
            value = 0.0;
            if (RaldaZa.QD2013.Model.FyItemKinds.XmDalrenorClTotalCalcedTag.GetHashCode().ToString().Equals(name))
            {
                if (obj.Tag != null && DataParser.CanPrase2Double(obj.Tag, out value))
                {
                    return true;
                }
                return false;
            }
            else
            {
                if (RaldaZa.QD2013.Model.FyItemKinds.XmDalrenorClTotalCalcedFlag_TagTye.GetHashCode().ToString().Equals(name))
                {
                    if (obj.Tag is string)
                    {
                        value = (double)"clhj".GetHashCode();
                        return true;
                    }
                    value = 2016.0;
                    return true;
                }
                else
                {
                    int num;
                    Document document;
                    if (CalcInfoStack.IsSpecialValueObj(obj, calcInfoStack, name, out num, out document))
                    {
                        return Singleton<SpecialValues>.Instance.GetDoubleValueByHashCode(document, num, out value);
                    }
                    if (calcInfoStack.Info.GetDoubleValueByHashName(obj, name, out value))
                    {
                        return true;
                    }
                    if (calcInfoStack.Info.GetDoubleValueByHash(obj.GetType(), name, out value))
                    {
                        return true;
                    }
                    return false;
                }
            }
        }
        private double CalcExp(string exp, Element aIntf, CalcInfoStack aCalcInfoStack)
        {
            // Null or empty expressions give 0 without touching the parser.
            if (string.IsNullOrEmpty(exp))
            {
                return 0.0;
            }
            // The channel is reinitialised so nothing from the previous parse carries over.
            this._parser.Channel.ReInitialize();
            // Each name in the expression is resolved against the element and the stack; text that
            // is not a number gives 0.
            return DataParser.GetDoubleFromText(this._parser.Parse(exp, (string name) => ProjectCalctor.GetElementPropValue(aIntf, aCalcInfoStack, name)), 0.0);
        }
        /// <summary>
        /// Evaluates the expression against the stack's Info; null or empty text gives 0.
        /// </summary>
        private double GetValueInPushHljslb2(string exp, bool aNeedCalc, CalcInfoStack aCalcInfoStack)
        {
            if (!string.IsNullOrEmpty(exp))
            {
                return this.CalcExp(exp, aCalcInfoStack.Info, aCalcInfoStack);
            }
            return 0.0;
        }
        /// <summary>
        /// Refreshes the catalog values of the row's item, totals the row on a clone of the shared
        /// stack, then calculates it on the shared stack.
        /// </summary>
        public void DoCalcHLxOfBcphj(HLItem hlItem)
        {
            CalcInfoStack calcInfoStack = this._calcInfoStack;
            this.SetSHJGCLHJ(hlItem.GetXmItem().ReversalParent<GcCatalog>(false), (CalcedInfo)(hlItem.GetXmItem().ReversalParent<GcCatalog>(false)).CalcedInfo);
            this.DoTotalChildHlList(new HLItem[]
            {
                hlItem
            }, calcInfoStack.Clone(), true);
            this.DoCalcHLx(hlItem, calcInfoStack, true);
        }
        /// <summary>
        /// Returns the item's stored table without calculating it.
        /// </summary>
        public FyTable CaclZhdjFyTable(XmItem xmItem)
        {
            return xmItem.ZhdjFy;
        }
        /// <summary>
        /// With a rule, prices are set only while PriceInfactType is "0". Without one, the price is
        /// the children's summed prices plus the Zgj price, and PriceInfactType becomes "1".
        /// </summary>
        private void DoCalcJxzx(HLItem hlItem, JxzxCalcRuleItem ruleItem)
        {
            if (ruleItem != null)
            {
                if (!(hlItem.PriceInfactType != "0"))
                {
                    // For example, a provided price of 100 plus a Zgj price of 15 gives 115 when
                    // the Zgj flag is yes.
                    hlItem.HlPrice = DataParser.Keep2Double(ruleItem.JZProvidePrice + (hlItem.Flag_ZgjFlag.IsYesStr() ? hlItem.Flag_ZgjProvidePrice : 0.0));
                    // The Zgj total is the Zgj price times Flag_Kgsl, for example 15 times 4 gives
                    // 60, set only for a positive Zgj price.
                    if (hlItem.Flag_ZgjFlag.IsYesStr() && hlItem.Flag_ZgjProvidePrice > 0.0)
                    {
                        hlItem.Flag_ZgjHtje = DataParser.Keep2Double(hlItem.Flag_ZgjProvidePrice * hlItem.Flag_Kgsl);
                        hlItem.ClJxzxHtje = hlItem.RealHlHtje;
                    }
                }
            }
            else
            {
                this.DoCalcHlList(hlItem.Children, this._calcInfoStack);
                // An empty child list sums to 0, so the price is then the Zgj price alone.
                double num = (from p in hlItem.Children
                              select p.HlPrice).DefaultIfEmpty(0.0).Sum() + (hlItem.Flag_ZgjFlag.IsYesStr() ? hlItem.Flag_ZgjProvidePrice : 0.0);
                hlItem.HlPrice = DataParser.Keep2Double(num);
                if (hlItem.Flag_ZgjFlag.IsYesStr() && hlItem.Flag_ZgjProvidePrice > 0.0)
                {
                    hlItem.Flag_ZgjHtje = DataParser.Keep2Double(hlItem.Flag_ZgjProvidePrice * hlItem.Flag_Kgsl);
                    hlItem.ClJxzxHtje = hlItem.RealHlHtje;
                }
                hlItem.PriceInfactType = "1";
            }
        }
        /// <summary>
        /// Picks the calculating document from the target, resets the shared stack for it, prepares
        /// the catalogs and then dispatches by the target's type.
        /// </summary>
        private void DoCalc(object obj, CalcParams calcParams, bool reLoadRules)
        {
            this._calcParams = calcParams;
            try
            {
                this.ThrowIfCancellationRequested();
                // Any GcCatalog but the project (itself the top catalog here) is swapped for its
                // parent before dispatch.
                if (obj is GcCatalog && !(obj is Document))
                {
                    obj = (obj as GcCatalog).Parent;
                }
                // Each branch below gets the document from the target and sets the target kind; a
                // deleted or missing document ends the call.
                Document document = obj as Document;
                DocumentCalcTarget calcTarget;
                if (document != null)
                {
                    // A different, unset or forced document is adopted: the old one's calced event
                    // is unregistered and the new one's registered.
                    if (this._forceCalc || this._calcingProject == null || document.Ident != this._calcingProject.Ident)
                    {
                        if (this._calcingProject != null)
                        {
                            this._calcingProject.UnRegisterCalcedEvent();
                        }
                        this._calcingProject = document;
                        this._calcingProject.RegisterCalcedEvent();
                    }
                    // A whole-document run always resets the stack, whatever KeepInfo says.
                    this._calcInfoStack.ClearAndSetObj(this._calcingProject);
                    this._isPartialCalc = false;
                    calcTarget = DocumentCalcTarget.Xx;
                }
                else
                {
                    XmItem xmItem = obj as XmItem;
                    if (xmItem != null)
                    {
                        document = xmItem.GetDocument();
                        if (document == null)
                        {
                            return;
                        }
                        if (document.Deleted)
                        {
                            return;
                        }
                        // In the item, catalog and list branches a new document is adopted without
                        // touching any calced-event registration.
                        if (this._calcingProject == null || this._calcingProject.Ident != document.Ident)
                        {
                            this._calcingProject = document;
                        }
                        // Items with ParentBh "0" are calculated through their parent; other items
                        // through their grandparent, with the item pushed above that ration on the
                        // stack.
                        if (xmItem.ParentBh == "0")
                        {
                            calcTarget = DocumentCalcTarget.Xm;
                            // In every partial branch the comparison with Xx is true, so
                            // _isPartialCalc becomes true.
                            this._isPartialCalc = calcTarget != DocumentCalcTarget.Xx;
                            obj = xmItem.Parent;
                            if (!this.KeepInfo)
                            {
                                this._calcInfoStack.Clear();
                                this._calcInfoStack.ClearAndSetObj(xmItem).ClearAllAsNull();
                            }
                        }
                        else
                        {
                            calcTarget = DocumentCalcTarget.Fx;
                            this._isPartialCalc = calcTarget != DocumentCalcTarget.Xx;
                            obj = xmItem.Parent.Parent;
                            if (!this.KeepInfo)
                            {
                                this._calcInfoStack.Clear();
                                XmItem parentXmItem = xmItem.Parent.Parent as XmItem;
                                if (parentXmItem != null)
                                {
                                    this._calcInfoStack.ClearAndSetObj(parentXmItem).ClearAllAsNull().Push<Element>(xmItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        GcCatalog gcCatalog = obj as GcCatalog;
                        if (gcCatalog != null)
                        {
                            document = gcCatalog.GetDocument();
                            if (document == null)
                            {
                                return;
                            }
                            if (document.Deleted)
                            {
                                return;
                            }
                            if (this._calcingProject == null || this._calcingProject.Ident != document.Ident)
                            {
                                this._calcingProject = document;
                            }
                            calcTarget = DocumentCalcTarget.Gc;
                            this._isPartialCalc = calcTarget != DocumentCalcTarget.Xx;
                            if (!this.KeepInfo)
                            {
                                this._calcInfoStack.Clear();
                                this._calcInfoStack.ClearAndSetObj(gcCatalog);
                            }
                        }
                        else
                        {
                            XmList xmList = obj as XmList;
                            if (xmList != null)
                            {
                                document = xmList.GetDocument();
                                if (document == null)
                                {
                                    return;
                                }
                                if (document.Deleted)
                                {
                                    return;
                                }
                                if (this._calcingProject == null || this._calcingProject.Ident != document.Ident)
                                {
                                    this._calcingProject = document;
                                }
                                calcTarget = DocumentCalcTarget.List;
                                this._isPartialCalc = calcTarget != DocumentCalcTarget.Xx;
                                obj = xmList;
                                if (!this.KeepInfo)
                                {
                                    this._calcInfoStack.Clear();
                                    this._calcInfoStack.ClearAndSetObj(xmList);
                                }
                            }
                            else
                            {
                                // An unsupported target stops item walks and drops the calculating
                                // document, so the null check below ends the call.
                                calcTarget = DocumentCalcTarget.None;
                                this.breakDoCalc = true;
                                if (this._calcingProject != null)
                                {
                                    this._calcingProject.UnRegisterCalcedEvent();
                                    this._calcingProject = null;
                                }
                            }
                        }
                    }
                }
                if (document != null && document.Deleted)
                {
                    return;
                }
                if (this._calcingProject == null)
                {
                    return;
                }
                this._calcingProject.SetFmtSubmittedForCalc();
                // The project and its catalogs get their calculation values before any is walked.
                this.PrepareCatalogCalc(this._calcingProject);
                // Any supported target clears the stop flag set by an earlier unsupported call.
                this.breakDoCalc = (calcTarget == DocumentCalcTarget.None);
                ICalcedInformation prjInfo = this._calcingProject.PrjInfo;
                if (prjInfo != null)
                {
                    // Project info values are loaded as calculation variables before any catalog
                    // is walked.
                    this._calcingProject.UpdateCalcVarValues<ProjectInfo>(prjInfo.CalcedInfo, EOpType.Load);
                }
                if (obj is Document)
                {
                    // A document already marked Calced clears _needFullCalc before its full run.
                    if (this._calcingProject.Calced)
                    {
                        this._needFullCalc = false;
                    }
                    this.CalcCatalog(this._calcingProject, false);
                    // The safety-fee rates are adjusted unless the run asks otherwise (CalcProjectWithoutAqwm).
                    if (this._adjustHelper != null && (calcParams == null || calcParams.是否自动调整安全文明施工费费率))
                    {
                        this._adjustHelper.对比方案明细(this._calcingProject);
                    }
                    // The measure fees of the project's civil works are adjusted by the rules file (CsXmWjtzXmCfg.xml).
                    this._zjcsAdjustHelper.Execute(this._calcingProject, "土建");
                }
                else if (obj is GcCatalog)
                {
                    this.CalcCatalog(obj as GcCatalog, false);
                }
                else if (obj is XmList)
                {
                    this.CalcXmList(obj as XmList);
                }
                else if (obj is XmItem)
                {
                    this.CalcXm(obj as XmItem, false);
                }
                // Calc passes false, so rules are prepared and saved here only for callers that
                // ask for it.
                if (reLoadRules)
                {
                    GcRuleList rules = CalcRuleHelper.PrepareCalcRulesWithoutFrom(this._calcingProject);
                    this.SaveRules(rules);
                }
            }
            finally
            {
                // Reset even when cancellation throws, so later calls outside a run see no
                // CalcParams.
                this._calcParams = null;
            }
        }
        /// <summary>
        /// Runs DoCalc without preparing and saving rules afterwards.
        /// </summary>
        public void Calc(object obj, CalcParams calcParams)
        {
            this.DoCalc(obj, calcParams, false);
        }
        /// <summary>
        /// Calculates a batch of elements against the current document, switching documents when an
        /// element belongs to another one.
        /// </summary>
        public void CalcElements(IList list, CalcParams calcParams)
        {
            bool flag = false;
            // _calcingProject is used before any check, so a document must already be set by an
            // earlier call.
            this._calcInfoStack.ClearAndSetObj(this._calcingProject);
            this.PrepareCatalogCalc(this._calcingProject);
            foreach (object obj in list)
            {
                Element element = obj as Element;
                if (element != null)
                {
                    Document document = element.GetDocument();
                    if (document != null && this._calcingProject.Ident != document.Ident)
                    {
                        if (this._calcingProject != null)
                        {
                            this._calcingProject.UnRegisterCalcedEvent();
                        }
                        this._calcingProject = document;
                        this._calcingProject.RegisterCalcedEvent();
                        this._isPartialCalc = true;
                        this._calcInfoStack.ClearAndSetObj(this._calcingProject);
                        // When the previous element's rule change may have altered expressions,
                        // the loop stops right after switching, so the new document's elements are
                        // not calculated.
                        if (flag)
                        {
                            break;
                        }
                        if (document.Calced)
                        {
                            this._needFullCalc = false;
                        }
                    }
                }
                XmItem xmItem = element as XmItem;
                GcCatalog gcCatalog = element as GcCatalog;
                if (xmItem != null)
                {
                    // An item whose parent is not an XmItem is calculated directly unless it is
                    // deleted.
                    XmItem curXmItem = xmItem.Parent as XmItem;
                    if (curXmItem == null && !xmItem.Deleted)
                    {
                        this.CalcXm(xmItem, false);
                    }
                    else
                    {
                        // Deleted parents are skipped upward while their own parent is an XmItem,
                        // so the nearest live ancestor is calculated.
                        while (curXmItem != null && curXmItem.Deleted && curXmItem.Parent is XmItem)
                        {
                            curXmItem = curXmItem.Parent as XmItem;
                        }
                        if (curXmItem != null && !curXmItem.Deleted)
                        {
                            // A live top-level ancestor recalculates its whole catalog; a deeper
                            // one is calculated alone; both reset the stack to the project
                            // afterwards.
                            if (curXmItem.ParentBh == "0")
                            {
                                this.CalcCatalog(curXmItem.ReversalParent<GcCatalog>(false), false);
                                this._calcInfoStack.ClearAndSetObj(this._calcingProject);
                            }
                            else
                            {
                                this._calcInfoStack.ClearAndSetObj(curXmItem);
                                this.CalcXm(curXmItem, false);
                                this._calcInfoStack.ClearAndSetObj(this._calcingProject);
                            }
                        }
                        else
                        {
                            // When no live ancestor is found, the last ancestor reached, or the
                            // item itself, is calculated.
                            this.CalcXm(curXmItem ?? xmItem, false);
                        }
                    }
                }
                else if (gcCatalog != null)
                {
                    this.CalcCatalog(gcCatalog, false);
                }
                else if (element is XmList)
                {
                    // A list recalculates the catalog two levels above it.
                    this.CalcCatalog(element.Parent.Parent as GcCatalog, false);
                }
                // After each element a rule change saves the rules, and the flag records whether
                // expressions may have changed.
                if (CalcRuleHelper.IsCalcRuleChanged(this._calcingProject.Settings.Rules))
                {
                    GcRuleList gcRuleList = CalcRuleHelper.PrepareCalcRulesWithoutFrom(this._calcingProject);
                    this.SaveRules(gcRuleList);
                    flag = CalcRuleHelper.IsMaybeExpressionChanged(this._calcingProject, gcRuleList);
                }
            }
        }
        /// <summary>
        /// Works out the document's summary fee rows, then evaluates the rule formulas written in
        /// its rule display cell.
        /// </summary>
        public void DoCalcGsFyCx(Document doc, bool isQtf, bool isFillBl = true)
        {
            // With isQtf the fee items of the document's Fyjs are calculated first.
            if (isQtf)
            {
                this.CalcGsFyItem(doc.GetFyjs());
            }
            // The self-calculating rows of the project's estimate summary (概算汇总), where it has one.
            if (doc.DalrenorGsHzInfo != null)
            {
                // One variable resolver reads the shared stack and the other has no stack.
                this._gsFyCxCalctor.CalcFyCx(doc.DalrenorGsHzInfo, this.NewVariableProc(this._calcInfoStack), this.NewVariableProc(null), isQtf);
            }
            DocumentArea sunSettedPosCellInfo = doc.GetSunSettedPosCellInfo(CellMapType.规则显示);
            if (sunSettedPosCellInfo == null)
            {
                return;
            }
            Func<string> func = delegate ()
            {
                string result;
                if (sunSettedPosCellInfo.Data == null)
                {
                    result = null;
                }
                else
                {
                    result = sunSettedPosCellInfo.Data.ToString();
                }
                return result;
            };
            // A cell with no data or empty text ends the method.
            string text = func();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            text = text.Replace("\n", "").Replace("\r", "");
            // Each entry has the form [name:formula:condition]. For example, "[A:A*2:A>1]" gives
            // formula "*2" and condition "[]>1", since the name is removed from the formula and
            // replaced by "[]" in the condition.
            Regex expression = new Regex("\\[(.+?):(.+?):(.+?)\\]");
            MatchCollection matchCollection = expression.Matches(text);
            int num = matchCollection.Count;
            if (num == 0)
            {
                return;
            }
            int i = 0;
            // The parser's SwitchType is set to its default for the loop and restored afterwards.
            SwitchType switchType = Settings.Instance.ParserSettings.SwitchType;
            Settings.Instance.ParserSettings.SwitchType = default(SwitchType);
            while (i < num)
            {
                Match match = matchCollection[i];
                if (match.Success)
                {
                    string varName = match.Groups[1].Value;
                    string formulaText = match.Groups[2].Value;
                    string opText = match.Groups[3].Value;
                    string replaceText = string.Empty;
                    string formula = string.Empty;
                    string opExp = opText.Replace(varName, "[" + replaceText + "]");
                    string dxval = string.Empty;
                    formula = formulaText.Replace(varName, replaceText);
                    HLMode hlMode = HLMode.计算式;
                    // The marker "#百分比#" switches the row to percent mode and is removed from the
                    // formula.
                    if (formula.Contains("#百分比#"))
                    {
                        hlMode = HLMode.百分比;
                        formula = formula.Replace("#百分比#", "");
                    }
                    string clcode;
                    // Both formula and condition are converted with the document's Xs before use.
                    string exp = TaxLibUtils.Js_21_12_9_Formula(formula, out clcode, this._calcingProject.Xs);
                    opExp = TaxLibUtils.Js_21_12_9_Formula(opExp, out clcode, this._calcingProject.Xs);
                    // With isFillBl the value 0.0 is passed; otherwise a nullable 0.0 is, which
                    // selects the other overload.
                    if (isFillBl)
                    {
                        this.CalcCsHlValueByIndexAndFillToCatalog(doc.Bh, dxval, exp, hlMode, opExp, 0.0);
                    }
                    else
                    {
                        this.CalcCsHlValueByIndexAndFillToCatalog(doc.Bh, dxval, exp, hlMode, opExp, new double?(0.0));
                    }
                }
                i++;
            }
            Settings.Instance.ParserSettings.SwitchType = switchType;
        }
        /// <summary>
        /// A Document is used as its own catalog and an XmItem uses the catalog two levels above
        /// it; any other object, or a missing catalog, does nothing.
        /// </summary>
        public void DoCalcFySQ(object obj)
        {
            GcCatalog gcCatalog;
            if (!(obj is Document))
            {
                XmItem xmItem = obj as XmItem;
                if (xmItem == null)
                {
                    return;
                }
                gcCatalog = (xmItem.Parent.Parent as GcCatalog);
            }
            else
            {
                gcCatalog = obj as Document;
            }
            double num;
            // The combined table is calculated first, then every fee table, then the summary
            // values are refreshed, all on the shared stack.
            if (gcCatalog != null)
            {
                this.DoCalcFySQ(gcCatalog.CalcedInfo.ZhFyCalcedTable, this._calcInfoStack, gcCatalog, out num);
                gcCatalog.CalcedInfo.Fys.ForEach(delegate (FyTable x)
                {
                    this.DoCalcFySQ(x, this._calcInfoStack, gcCatalog, out num);
                });
                gcCatalog.CalcedInfo.UpdateFromFyTables();
            }
        }
        /// <summary>
        /// Calculates a table by its rule mode; mode text that is empty or "0" leaves it alone with
        /// sqfHj 0.
        /// </summary>
        private void DoCalcFySQ(FyTable fyTable, CalcInfoStack calcInfoStack, GcCatalog gcCatalog, out double sqfHj)
        {
            string text = fyTable.Flag_calcFymod;
            // Tables of InfoType "06" without a mode of their own take the catalog's mode from
            // QdUtils.
            if (string.IsNullOrEmpty(text) && fyTable.InfoType == "06")
            {
                text = QdUtils.GetQdFyCalcModFlag(gcCatalog, this._calcingProject);
            }
            bool flag = !string.IsNullOrEmpty(text) && "0" != text;
            sqfHj = 0.0;
            if (flag)
            {
                fyTable.SfZhfBz = false;
                fyTable.SetIsFyfBz(false);
                fyTable.ClearFlJl();
                fyTable.ClearBlValueAndFbcsType();
                fyTable.FillSqCx(calcInfoStack, text);
                // In mode "1" every Bl row starts at -1 before the table is calculated.
                if (text == "1")
                {
                    foreach (string tag in FyCxSFParserHelper.BlItemTags)
                    {
                        fyTable.GetItem(tag).HjValue = -1.0;
                    }
                }
                if (fyTable.FyType == FyTableType.FyCs || fyTable.FyType == FyTableType.FyCs)
                {
                    this.SetSqblItemToZhdjInfo(fyTable, calcInfoStack);
                    fyTable.FillBlValueWhenSpecial();
                    fyTable.CompareHjSetCalcFs(false, false);
                    // The DoCalcFyBlBz total is replaced below by the stack info's FY01 once the
                    // special marks are cleared.
                    fyTable.ZhDjCxCalcedHj = this.DoCalcFyBlBz(fyTable, calcInfoStack, false);
                    foreach (string tag in FyCxSFParserHelper.BlItemTags)
                    {
                        fyTable.GetItem(tag).IsSpecialValue = false;
                    }
                    fyTable.ZhDjCxCalcedHj = calcInfoStack.Info.FY01;
                    int fyblType = TaxLibNormalHelper.FindFyblhqkTypeFlag(this.CalcingProject);
                    // The source check needs the catalog's special source to end with
                    // ";anquanwenmingshigongfei".
                    bool isAqwmSource = (gcCatalog.GetDeSpecialSource(Gc.Sl, null) ?? "").EndsWith(";" + "anquanwenmingshigongfei");
                    // Sq rates are refilled only for jy tax mode, a Sc2016 template project, the
                    // SLBXHL rate type, that conversion type and that source, all together.
                    if (this._calcingProject.PayTaxMode == GcPayTaxMode.jy && calcInfoStack.IsSc2016TemplToBxhlProject && fyblType == FyBlHqType.SLBXHL.GetHashCode() && this.CalcingProject.ConvertType == ProjectConvertType.四川省转土建旧转新 && isAqwmSource)
                    {
                        TaxLibNormalHelper.FillSqblItemBySc2016_4xQd(this._calcingProject, calcInfoStack, calcInfoStack.Info, gcCatalog);
                    }
                }
                FyTable fyCalcedTable = fyTable as FyTable;
                if (fyCalcedTable != null)
                {
                    fyCalcedTable.CalcFixedApprovalFxg();
                }
                gcCatalog.CalcedFlag.FySfbzCalced = false;
                // The Cjsf row is zeroed and fixed to FValue "1" before the totals are summed.
                FyItem cjsfItem = fyTable.GetCjsfItem();
                if (cjsfItem != null)
                {
                    cjsfItem.HjValue = 0.0;
                    cjsfItem.FValue = "1";
                }
                TaxLibNormalHelper.SumFyZjFromFy(fyTable, gcCatalog, null);
                TaxLibNormalHelper.SumFyGsFromFy(fyTable, gcCatalog);
                // In yb tax mode the table is recalculated and summed a second time, after the
                // flag is cleared again.
                if (this._calcingProject.PayTaxMode == GcPayTaxMode.yb)
                {
                    gcCatalog.CalcedFlag.FySfbzCalced = false;
                    this.DoCalcFyCxHj(fyTable, calcInfoStack, false, InfoItemOriginType.无);
                    TaxLibNormalHelper.SumFyZjFromFy(fyTable, gcCatalog, null);
                    TaxLibNormalHelper.SumFyGsFromFy(fyTable, gcCatalog);
                }
                // The returned total is the value of the Zhje row as it stands after all sums.
                sqfHj = fyTable.GetItem(FyCxSFParserHelper.BlItemTag_Zhje).GetValueWhenSpecial();
                XmFySource fySp = DeSpecGcDictify.GetOrCreateBlBzFySource(gcCatalog, calcInfoStack);
                fyTable.UpdateFySpSqbl(fySp);
            }
        }
    }
}
