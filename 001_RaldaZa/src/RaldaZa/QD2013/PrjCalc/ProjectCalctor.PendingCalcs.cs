using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.PrjCalc
{
	public partial class ProjectCalctor : IDisposable
	{
		private bool firstFlag;

		private bool secondFlag;

		private bool thirdFlag;

		private PrjectRule projectRule;

		private ICalctor calctor;

		private Document document;

		private Document otherDocument;

		private AqwmsgfAdjustHelper adjustHelper;

		private CalcInfoStack calcInfoStack;

		private FyCxCalctor fyCxCalctor;

		private GsFyCxCalctor gsFyCxCalctor;

		private HlTotalRuleTable hlTotalRuleTable;

		private CalcParams calcParams;

		/// <summary>
		/// The work set up for BeginCalc (CalcSpecial, CalcSpecialElements, CalcHLxOfBcphj,
		/// CalcZhdjByXmItemToFySectionTable), run in the order set.
		/// </summary>
		private readonly List<Action> _pendingCalcs = new List<Action>();

		/// <summary>
		/// A calculator of no project rules yet whose rule table is set afterwards (ProjectCalcHelper).
		/// </summary>
		public ProjectCalctor() : this(new PrjectRule(), null)
		{
		}

		/// <summary>
		/// The rule table the calculation reads; the rule file is read into it the first time.
		/// </summary>
		public HlTotalRuleTable HlTotalRuleTable
		{
			get { return this._hlTotalRuleTable; }
			set
			{
				this._hlTotalRuleTable = value;
				if (value != null)
				{
					value.ReLoadDatasetValues(false);
				}
				this._calcInfoStack = new CalcInfoStack(value);
			}
		}

		/// <summary>
		/// The project being calculated.
		/// </summary>
		public Document CalcingProject
		{
			get { return this._calcingProject; }
		}

		/// <summary>
		/// Each formula worked out by the parser gives a cancelled calculation its stop.
		/// </summary>
		private void OnScriptFunctionCalced(object sender, EventArgs e)
		{
			this.ThrowIfCancellationRequested();
		}

		/// <summary>
		/// Sets up the work of a kind on obj for BeginCalc.
		/// </summary>
		public void CalcSpecial(object obj, CalcSpecialType type, CalcParams calcParams)
		{
			switch (type)
			{
				case CalcSpecialType.CalcSpecialTypeCalcFyBl_1:
					this._pendingCalcs.Add(() => this.DoCalcGsFyCx(obj as Document, false, true));
					break;
				case CalcSpecialType.CalcSpecialTypeCalcFyCx_1:
					this._pendingCalcs.Add(() => this.DoCalcGsFyCx(obj as Document, false, false));
					break;
				case CalcSpecialType.CalcHlOnlyRGCLF:
					this._pendingCalcs.Add(delegate
					{
						this.BindProject(obj as Element);
						this.DoCalcFySQ(obj);
					});
					break;
				default:
					this._pendingCalcs.Add(() => this.Calc(obj, calcParams));
					break;
			}
		}

		/// <summary>
		/// Sets up the calculation of the elements for BeginCalc.
		/// </summary>
		public void CalcSpecialElements(IList elements, CalcSpecialType type, CalcParams calcParams)
		{
			this._pendingCalcs.Add(() => this.CalcElements(elements, calcParams));
		}

		/// <summary>
		/// Sets up for BeginCalc the lines loop hands on, each calculated by DoCalcHLxOfBcphj.
		/// </summary>
		public void CalcHLxOfBcphj(Action<Action<HLItem>, bool, bool> loop)
		{
			this._pendingCalcs.Add(() => loop(delegate (HLItem hlItem)
			{
				this.BindProject(hlItem);
				this.DoCalcHLxOfBcphj(hlItem);
			}, false, false));
		}

		/// <summary>
		/// The element's project becomes the one calculated, its catalogs given their calculation values where they have
		/// none, as Calc binds the project it calculates (a calculator made for one job starts with none).
		/// </summary>
		private void BindProject(Element element)
		{
			Document document = element == null ? null : element.GetDocument();
			if (document == null)
			{
				return;
			}
			this._calcingProject = document;
			this.PrepareCatalogCalc(document);
		}

		/// <summary>
		/// Sets up for BeginCalc the item's unit-price fee table: the item is worked out (as Calc works an item out),
		/// then its table is copied into fyTable (the item keeps its own rows).
		/// </summary>
		public void CalcZhdjByXmItemToFySectionTable(XmItem xmItem, FyTable fyTable)
		{
			this._pendingCalcs.Add(delegate
			{
				this.Calc(xmItem, null);
				FyTable calced = this.CaclZhdjFyTable(xmItem);
				if (calced != null && fyTable != null)
				{
					fyTable.LoadFrom(calced);
				}
			});
		}

		/// <summary>
		/// Runs the work set up, in the order set.
		/// </summary>
		public void BeginCalc()
		{
			List<Action> calcs = this._pendingCalcs.ToList();
			this._pendingCalcs.Clear();
			foreach (Action calc in calcs)
			{
				calc();
			}
		}

		/// <summary>
		/// The unit-price fee table (综合单价费用) the ration's unit price is worked out with: its own, made the first time;
		/// a table without rows takes those of the unit-price table above it (FillZhdjFyTable).
		/// </summary>
		private FyTable CalcZhdjFyTable(XmItem deItem)
		{
			if (deItem.ZhdjFy == null)
			{
				FyTable fyTable = new FyTable();
				fyTable.FyItems = new FyList(fyTable);
				deItem.ZhdjFy = fyTable;
			}
			this.FillZhdjFyTable(deItem.ZhdjFy, false, InfoItemOriginType.无);
			return deItem.ZhdjFy;
		}

		/// <summary>
		/// Sums the amounts of the lines (not deleted); before the calculation (isCalced false) each line's amount is
		/// first its quantity times its price.
		/// </summary>
		private double TotalHlList(IEnumerable<HLItem> hlList, bool isCalced)
		{
			double total = 0.0;
			foreach (HLItem hlItem in hlList)
			{
				if (hlItem.Deleted)
				{
					continue;
				}
				if (!isCalced)
				{
					hlItem.HJ = hlItem.SL * hlItem.DJ;
				}
				total += hlItem.HJ;
			}
			return total;
		}

		/// <summary>
		/// The line rules in force that the line meets (by its category, code, name or unit equal to the rule's
		/// content Nr, or its amount or quantity unit through MachHlx), in the table's order; calcRuleItem is the first.
		/// False when it meets none.
		/// </summary>
		private bool IsMeetCalcRules(HLItem hlItem, out HlCalcRuleItem calcRuleItem, out HlCalcRuleGroup group)
		{
			calcRuleItem = null;
			group = new HlCalcRuleGroup();
			IEnumerable<HlCalcRuleItem> rules = this._calcInfoStack.Rules ?? Enumerable.Empty<HlCalcRuleItem>();
			foreach (HlCalcRuleItem rule in rules)
			{
				if (rule.Yxpd && this.IsMeetCalcRule(hlItem, rule))
				{
					group.RuleItems.Add(rule);
				}
			}
			calcRuleItem = group.RuleItems.FirstOrDefault();
			return calcRuleItem != null;
		}

		/// <summary>
		/// As the form above; rule is the machine rules of the project's tax mode when the line's code has one.
		/// </summary>
		private bool IsMeetCalcRules(HLItem hlItem, out HlCalcRuleItem calcRuleItem, out JxzxCalcRuleGroup rule)
		{
			HlCalcRuleGroup group;
			bool isMeet = this.IsMeetCalcRules(hlItem, out calcRuleItem, out group);
			rule = null;
			if (this._hlTotalRuleTable != null && this._calcingProject != null && this._calcInfoStack.GetJxzxRuleItemByCode(hlItem.BH) != null)
			{
				rule = this._hlTotalRuleTable.GetJxzxRules(false, this._calcingProject.PayTaxMode);
			}
			return isMeet;
		}

		private bool IsMeetCalcRule(HLItem hlItem, HlCalcRuleItem rule)
		{
			switch (rule.HMatch)
			{
				case HTotalMatch.类别:
					return hlItem.LB == rule.Nr;
				case HTotalMatch.编码:
					return hlItem.BH == rule.Nr;
				case HTotalMatch.名称:
					return hlItem.MC == rule.Nr;
				case HTotalMatch.单位:
					return hlItem.DW == rule.Nr;
				case HTotalMatch.合价:
				case HTotalMatch.工程量:
					return this.MachHlx(hlItem, rule.Nr, rule.HMatch);
				default:
					return false;
			}
		}

		/// <summary>
		/// Gives the project and each of its catalogs calculation values (their fee infos and tables) where they have none:
		/// their CalcedInfo with the table of their worked-out combined fees (ZhFyCalcedTable, the table an item list's
		/// calculation starts from).
		/// </summary>
		private void PrepareCatalogCalc(Document doc)
		{
			if (doc == null)
			{
				return;
			}
			if (!(doc.CalcedInfo is CalcedInfo))
			{
				doc.CalcedInfo = new CalcedInfo();
			}
			PrepareCalcedTable(doc.CalcedInfo);
			doc.ForEachCatalogs<GcCatalog>(delegate (GcCatalog gcCatalog)
			{
				if (!(gcCatalog.CalcedInfo is CalcedInfo))
				{
					gcCatalog.CalcedInfo = new CalcedInfo();
				}
				PrepareCalcedTable(gcCatalog.CalcedInfo);
			}, true, false);
		}

		private static void PrepareCalcedTable(ICalcedInfo info)
		{
			if (info.ZhFyCalcedTable == null)
			{
				FyTable table = new FyTable();
				table.FyItems = new FyList(table);
				info.ZhFyCalcedTable = table;
			}
		}

		/// <summary>
		/// Calculates each of the bill item's child items (its rations) on a stack of its own: its unit-price table and
		/// lines (InternalCalcDe), the ration rules over the lines' values (kept as the ration's DeCalcInfo) and its unit
		/// price from its table worked out with them. The item keeps the sum of its rations' values per its own unit as
		/// its DeCalcInfo and is marked (IsXmTag) as one whose children were totalled.
		/// </summary>
		private void DoTotalChildCatalogQdXm(XmItem xmItem, GcCatalog gcCatalog)
		{
			CalcedInfo total = new CalcedInfo();
			foreach (XmItem deItem in xmItem.ChildDes)
			{
				if (deItem.Deleted)
				{
					continue;
				}
				CalcInfoStack calcInfoStack = this.NewCalcInfoStack();
				calcInfoStack.ClearAndSetObj(gcCatalog).Push<XmItem>(xmItem);
				this.InternalCalcDe(deItem, calcInfoStack);
				// The ration rules (ZJF, HJ) over its lines' values; the ration keeps them, and its unit-price table,
				// worked out before its lines (InternalCalcDe), is worked out again with them for its unit price.
				this._calcingProject.Calc(calcInfoStack, calcInfoStack.Info);
				deItem.DeCalcInfo = calcInfoStack.CloneInfo(false) as CalcedInfo;
				if (!(deItem.ZhDj_Index == "1" || deItem.ZhdjFy.IsSelfCalced))
				{
					deItem.UpdateZhdjCalcedValue(this._calcingProject.Calc(calcInfoStack, deItem.ZhdjFy));
				}
				// Per unit of the item: the ration's values (per its own unit) times its quantity over the item's.
				double xs = xmItem.SL != 0.0 ? deItem.SL / xmItem.SL : deItem.SL;
				foreach (InfoItem item in deItem.DeCalcInfo.InfoItems.ToList())
				{
					total.AddValue(item.Name, total.FindCalcedValue(item.Name) + item.Value * xs);
				}
			}
			xmItem.DeCalcInfo = total;
			xmItem.IsXmTag = true;
		}

		/// <summary>
		/// The rule's formula (RuleValue) worked out on the line whose values are gathered, else on the object being
		/// calculated (the top of the calculation's stack).
		/// </summary>
		internal double CalcRuleValue(HlCalcRuleItem ruleItem)
		{
			return this.CalcExp(ruleItem.RuleValue, (Element)this._collectingHl ?? this._calcInfoStack.CalcedObj as Element, this._calcInfoStack);
		}

		/// <summary>
		/// The line whose values the rules gather now (DoCollectInfoToVarsForm); the rules' formulas read its values.
		/// </summary>
		private HLItem _collectingHl;

		/// <summary>
		/// The values worked out for the catalog (its CalcedInfo); null when it has none of the calculation's kind.
		/// </summary>
		public CalcedInfo GetGcCatalogCalcedInfos(GcCatalog catalog)
		{
			return catalog == null ? null : catalog.CalcedInfo as CalcedInfo;
		}

		/// <summary>
		/// The formula worked out over the values of info, else the values the stack gathered; an empty formula gives 0.
		/// </summary>
		private double CalcExp(string exp, CalcedInfo info, CalcInfoStack aCalcInfoStack)
		{
			if (string.IsNullOrEmpty(exp))
			{
				return 0.0;
			}
			this._parser.Channel.ReInitialize();
			return DataParser.GetDoubleFromText(this._parser.Parse(exp, delegate (string name)
			{
				double value = 0.0;
				if (info != null && info.ToFindCalcedValue(name, ref value))
				{
					return value;
				}
				return aCalcInfoStack.FindCalcedValue(name);
			}), 0.0);
		}

		/// <summary>
		/// Fills an item's unit-price fee table (综合单价) for the calculation. The table follows the unit-price table of the
		/// item above it (as an item newly put under a priced item takes it), else the unit-price table with rows of its
		/// catalog or the nearest catalog above, else of the project: when its rows are not that table's (their number,
		/// name, code, base and rate, in order) it takes that table's rows again, so a change of the unit's table (a rate,
		/// a base, a fee added, deleted or moved) reaches the items already priced. With isFill each
		/// row with a base (Jsjg) gets the formula it is worked out by (FValue: its base, in which each row named by its
		/// number "$n" or its code stands as that row's formula, a row below it so named being filled first
		/// (FyListExtension.InCalcOrder), times its rate % when it has one) and the names that
		/// formula reads (ReferenceObjs); a row without a base, or whose formula reads no name, keeps a value of its own
		/// (FValue "1", the value as its value text).
		/// </summary>
		private void FillZhdjFyTable(FyTable table, bool isFill, InfoItemOriginType origin)
		{
			if (table == null)
			{
				return;
			}
			if (table.FyItems == null)
			{
				table.FyItems = new FyList(table);
			}
			FyTable source = this.FindZhdjTemplate(table.Owner as XmItem);
			if (source != null && source != table && !SameZhdjRows(table.FyItems, source.FyItems))
			{
				table.FyItems.Clear();
				foreach (FyItem row in source.FyItems)
				{
					FyItem copy = table.FyItems.Insert();
					copy.DeepCopyFrom(row);
					// The number, name, code, base and rate the calculation reads, whatever the copy kept.
					copy.Xh = row.Xh;
					copy.MC = row.MC;
					copy.BL = row.BL;
					copy.Jsjg = row.Jsjg;
					copy.FLBL = row.FLBL;
				}
			}
			if (!isFill)
			{
				return;
			}
			Dictionary<string, string> formulas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Regex nameRegex = new Regex(FyListExtension.FormulaNamePattern);
			foreach (FyItem row in table.FyItems.InCalcOrder())
			{
				string formula = null;
				if (!string.IsNullOrWhiteSpace(row.Jsjg))
				{
					formula = nameRegex.Replace(row.Jsjg, delegate (Match m)
					{
						string known;
						return formulas.TryGetValue(m.Value, out known) ? "(" + known + ")" : m.Value;
					});
					if (row.FL != 0.0)
					{
						formula = "(" + formula + ")*" + row.FL.ToString(CultureInfo.InvariantCulture) + "/100";
					}
					string[] names = nameRegex.Matches(formula).Cast<Match>().Select(m => m.Value).Distinct().ToArray();
					if (names.Length > 0)
					{
						row.FValue = formula;
						row.ReferenceObjs = names;
					}
					else
					{
						row.FValue = "1";
						row.ReferenceObjs = new string[0];
						row.Flag_DwsyValueExpression = this.CalcExp(formula, (CalcedInfo)null, this._calcInfoStack).ToString(CultureInfo.InvariantCulture);
					}
				}
				else
				{
					row.FValue = "1";
					row.ReferenceObjs = new string[0];
					row.Flag_DwsyValueExpression = row.HJ.ToString(CultureInfo.InvariantCulture);
				}
				string rowFormula = row.FValue == "1" ? row.Flag_DwsyValueExpression : row.FValue;
				if (!string.IsNullOrEmpty(row.Xh))
				{
					formulas["$" + row.Xh] = rowFormula;
				}
				if (!string.IsNullOrEmpty(row.BL))
				{
					formulas[row.BL] = rowFormula;
				}
			}
		}

		/// <summary>
		/// Whether an item's rows are those of the table it follows: as many, each with the number, name, code, base and
		/// rate of the row in its place.
		/// </summary>
		private static bool SameZhdjRows(FyList rows, FyList source)
		{
			if (rows.Count != source.Count)
			{
				return false;
			}
			for (int i = 0; i < rows.Count; i++)
			{
				FyItem row = rows[i], from = source[i];
				if (row.Xh != from.Xh || row.MC != from.MC || row.BL != from.BL || row.Jsjg != from.Jsjg || row.FLBL != from.FLBL)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The unit-price table with rows an item's table follows: the parent item's (itself first brought in line with
		/// the table it follows), else the first of its catalog or the nearest catalog above; null when none has rows.
		/// </summary>
		private FyTable FindZhdjTemplate(XmItem xmItem)
		{
			if (xmItem == null)
			{
				return null;
			}
			XmItem parentXm = xmItem.Parent as XmItem;
			if (parentXm != null && parentXm.ZhdjFy != null)
			{
				this.FillZhdjFyTable(parentXm.ZhdjFy, false, InfoItemOriginType.无);
			}
			if (parentXm != null && parentXm.ZhdjFy != null && parentXm.ZhdjFy.FyItems != null && parentXm.ZhdjFy.FyItems.Count > 0)
			{
				return parentXm.ZhdjFy;
			}
			for (GcCatalog catalog = xmItem.ReversalParent<GcCatalog>(false); catalog != null; catalog = catalog.Parent as GcCatalog)
			{
				FyTable found = catalog.FyTables == null ? null : catalog.FyTables.FirstOrDefault(t => t.IsZhdjTable() && t.FyItems != null && t.FyItems.Count > 0);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The measures fee table by its rate standard (费率标准): worked out as any fee table (DoCalcCommonFyBlBz).
		/// </summary>
		private double DoCalcFyBlBz(FyTable aFyCx, CalcInfoStack aCalcInfoStack, bool isFillBl)
		{
			return this.DoCalcCommonFyBlBz(aFyCx, aCalcInfoStack, isFillBl, InfoItemOriginType.无);
		}

		/// <summary>
		/// The safety and civilised construction fee table (安全文明施工费): worked out as any fee table (DoCalcCommonFyBlBz).
		/// </summary>
		private double DoCalcDzjsCclAqwmsgfFyCxHj(FyTable aFyCx, CalcInfoStack aCalcInfoStack, bool isFillBl)
		{
			return this.DoCalcCommonFyBlBz(aFyCx, aCalcInfoStack, isFillBl, InfoItemOriginType.无);
		}

		/// <summary>
		/// A fee table worked out over the values the calculation gathered (Document.Calc: each row's base over the rows
		/// before it and the values, its amount the base times its rate); each row's amount with a code becomes a value
		/// of that code for what is worked out after it. With isFillBl the table is marked changed. Returns the amount of
		/// the table's last top row (0 for a table without rows).
		/// </summary>
		private double DoCalcCommonFyBlBz(FyTable aFyCx, CalcInfoStack aCalcInfoStack, bool isFillBl, InfoItemOriginType origin)
		{
			if (aFyCx == null || aFyCx.FyItems == null || aFyCx.FyItems.Count == 0)
			{
				return 0.0;
			}
			this._calcingProject.Calc(aCalcInfoStack, aFyCx);
			// The table's self-calculating rows (SelfFlag 6, 自动计算) by their kind of base and rate, over the rows
			// worked out above.
			this._fyCxCalctor.CalcFyCx(aFyCx, this.NewVariableProc(aCalcInfoStack));
			foreach (FyItem fyItem in aFyCx.FyItems)
			{
				if (!string.IsNullOrEmpty(fyItem.BL))
				{
					aCalcInfoStack.AddValue(fyItem.BL, fyItem.HJ);
				}
			}
			if (isFillBl)
			{
				aFyCx.CellValueChange(false, true, true);
			}
			return aFyCx.FyItems[aFyCx.FyItems.Count - 1].HJ;
		}

		/// <summary>
		/// The quantity an item's table works its amounts out with in the second mode (计算数量 by fee row): the rate value
		/// (FLValue) of the first row of mode 2 whose first reference is "13" (the quantity reference); 1 when it is no number.
		/// </summary>
		private double CalcHljslGsMode2ByFy(FyTable zhDjCxTable, CalcInfoStack aCalcInfoStack)
		{
			FyItem row = zhDjCxTable.FyItems.FirstOrDefault((FyItem i) => i.FyMode == 2 && i.ReferenceObjs != null && i.ReferenceObjs.Length > 0 && i.ReferenceObjs[0] == "13");
			double value;
			if (row != null && double.TryParse(row.FLValue, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat, out value))
			{
				return value;
			}
			return 1.0;
		}

		/// <summary>
		/// A rule shown on the project's sheet ("[name:formula:condition]"): when the condition (opExp, none counts as met)
		/// works out to a value other than 0, the formula (a percentage of the catalog's items' amounts in the percentage
		/// mode) plus the value given becomes the value dxval of the catalog of code bh (a name-less value is not kept).
		/// </summary>
		private void CalcCsHlValueByIndexAndFillToCatalog(string bh, string dxval, string exp, HLMode hlMode, string opExp, double value)
		{
			GcCatalog catalog = null;
			this._calcingProject.ForEachCatalogs<GcCatalog>(delegate (GcCatalog c)
			{
				if (catalog == null && c.Bh == bh)
				{
					catalog = c;
				}
			}, true, false);
			if (catalog == null || string.IsNullOrEmpty(dxval))
			{
				return;
			}
			if (!string.IsNullOrWhiteSpace(opExp) && this.CalcExp(opExp, catalog, this._calcInfoStack) == 0.0)
			{
				return;
			}
			double result = this.CalcExp(exp, catalog, this._calcInfoStack);
			if (hlMode == HLMode.百分比)
			{
				result = catalog.GetXmItems(false, true).Sum((XmItem x) => x.HJ) * result / 100.0;
			}
			CalcedInfo info = catalog.CalcedInfo as CalcedInfo;
			if (info != null)
			{
				info.AddValue(dxval, value + result);
			}
		}

		private void CalcCsHlValueByIndexAndFillToCatalog(string bh, string dxval, string exp, HLMode hlMode, string opExp, double? value)
		{
			this.CalcCsHlValueByIndexAndFillToCatalog(bh, dxval, exp, hlMode, opExp, value ?? 0.0);
		}

		/// <summary>
		/// The rows of a ratio fee table (送取比例) with a code become values of the calculation (the unit-price info reads them).
		/// </summary>
		private void SetSqblItemToZhdjInfo(FyTable fyTable, CalcInfoStack calcInfoStack)
		{
			foreach (FyItem fyItem in fyTable.FyItems)
			{
				if (!string.IsNullOrEmpty(fyItem.BL))
				{
					calcInfoStack.AddValue(fyItem.BL, fyItem.HJ);
				}
			}
		}

		/// <summary>
		/// The catalog's cost summary table (造价汇总, FyTables.ZjHz()) worked out as any fee table (DoCalcCommonFyBlBz)
		/// over the catalog's items' amounts, the value FBFXGCZJ (分部分项工程造价, GcCatalog.HJ), and its other fees, the
		/// value QTXMZJ (其他项目造价, DoCalcCatalogQtFy). A catalog whose table has no rows takes those of the project's
		/// (新建工程's template holds one); nothing without either.
		/// </summary>
		private void DoCalcCatalogZjHz(GcCatalog gcCatalog)
		{
			FyTable table = gcCatalog.FyTables == null ? null : gcCatalog.FyTables.ZjHz();
			if (table == null || table.FyItems == null || table.FyItems.Count == 0)
			{
				FyTable source = this._calcingProject.FyTables == null ? null : this._calcingProject.FyTables.ZjHz();
				if (source == null || source.FyItems == null || source.FyItems.Count == 0)
				{
					return;
				}
				if (gcCatalog.FyTables == null)
				{
					gcCatalog.FyTables = new FyTableList(gcCatalog);
				}
				table = gcCatalog.FyTables.FindOrCreateTable(FyTableType.FyZjhz);
				if (table.FyItems == null)
				{
					table.FyItems = new FyList(table);
				}
				foreach (FyItem row in source.FyItems)
				{
					FyItem copy = table.FyItems.Insert();
					copy.DeepCopyFrom(row);
					// The number, name, code and base the calculation reads, whatever the copy kept.
					copy.Xh = row.Xh;
					copy.MC = row.MC;
					copy.BL = row.BL;
					copy.Jsjg = row.Jsjg;
				}
			}
			CalcInfoStack calcInfoStack = this.NewCalcInfoStack();
			calcInfoStack.ClearAndSetObj(gcCatalog);
			calcInfoStack.AddValue("FBFXGCZJ", gcCatalog.HJ);
			calcInfoStack.AddValue("QTXMZJ", this.DoCalcCatalogQtFy(gcCatalog, calcInfoStack));
			this.DoCalcCommonFyBlBz(table, calcInfoStack, false, InfoItemOriginType.无);
		}

		/// <summary>
		/// The catalog's other fees (其他费用 page, its table of FyTableType.FyQt) worked out as any fee table over the
		/// values of the stack; the sum of the amounts of the fees (top rows) of its table and of the tables of the
		/// catalogs under it (worked out before it).
		/// </summary>
		private double DoCalcCatalogQtFy(GcCatalog gcCatalog, CalcInfoStack calcInfoStack)
		{
			this.DoCalcCommonFyBlBz(gcCatalog.FyTables == null ? null : gcCatalog.FyTables.FindTable(FyTableType.FyQt), calcInfoStack, false, InfoItemOriginType.无);
			double sum = 0.0;
			gcCatalog.ForEachCatalogs<GcCatalog>(delegate (GcCatalog c)
			{
				FyTable table = c.FyTables == null ? null : c.FyTables.FindTable(FyTableType.FyQt);
				sum += table == null || table.FyItems == null ? 0.0 : table.FyItems.Where(p => !p.NeedDelete).Sum(p => p.HJ);
			}, true, true);
			return sum;
		}

		/// <summary>
		/// The variables a fee-table calculator (FyCxCalctor, GsFyCxCalctor) reads beside its table's rows: the values
		/// the calculation gathered on the stack; the sub-part works' cost (FBFXGCZJ) among them is also the value the
		/// rows FBFXGCZJ and JSZ sum.
		/// </summary>
		private VariableProc NewVariableProc(CalcInfoStack calcInfoStack)
		{
			VariableProc varProc = new VariableProc();
			varProc.Handler = delegate (string varname, out double value, out bool founded)
			{
				value = 0.0;
				founded = calcInfoStack != null && calcInfoStack.ToFindCalcedValue(varname, ref value);
			};
			double fbfxgczj = 0.0;
			if (calcInfoStack != null && calcInfoStack.ToFindCalcedValue("FBFXGCZJ", ref fbfxgczj))
			{
				varProc.FbfxGcZjItems.Add(new InfoItem { Name = "FBFXGCZJ", Value = fbfxgczj });
			}
			return varProc;
		}

		/// <summary>
		/// The estimate fee rows (the project's fee bases) worked out over the values the calculation gathered.
		/// </summary>
		private void CalcGsFyItem(FyTable fyjs)
		{
			if (fyjs != null)
			{
				this._calcingProject.Calc(this._calcInfoStack, fyjs);
			}
		}
	}

	/// <summary>
	/// The rule step of the calculation on the values gathered.
	/// </summary>
	internal static class CalcedInfoRuleExtension
	{
		/// <summary>
		/// Adds to the value of the rule's code (Bl) xs times the rule's formula worked out by the calculator.
		/// </summary>
		public static void CalcByHlCalcRuleItem(this CalcedInfo info, HlCalcRuleItem ruleItem, double xs, ProjectCalctor calctor)
		{
			InfoItem item = info.GetItemGcld(ruleItem);
			if (item != null)
			{
				item.Value += xs * calctor.CalcRuleValue(ruleItem);
			}
		}
	}
}
