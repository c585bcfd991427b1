using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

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
					this._pendingCalcs.Add(() => this.DoCalcFySQ(obj));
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
			this._pendingCalcs.Add(() => loop(this.DoCalcHLxOfBcphj, false, false));
		}

		/// <summary>
		/// Sets up for BeginCalc the item's unit-price fee table, whose rows are then copied into fyTable.
		/// </summary>
		public void CalcZhdjByXmItemToFySectionTable(XmItem xmItem, FyTable fyTable)
		{
			this._pendingCalcs.Add(delegate
			{
				FyTable calced = this.CaclZhdjFyTable(xmItem);
				if (calced != null && fyTable != null)
				{
					fyTable.FyItems.Clear();
					foreach (FyItem fyItem in calced.FyItems)
					{
						fyTable.FyItems.Add(fyItem);
					}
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
		/// The unit-price fee table (综合单价费用) the ration's unit price is worked out with: its own, made empty
		/// the first time.
		/// </summary>
		private FyTable CalcZhdjFyTable(XmItem deItem)
		{
			if (deItem.ZhdjFy == null)
			{
				FyTable fyTable = new FyTable();
				fyTable.FyItems = new FyList(fyTable);
				deItem.ZhdjFy = fyTable;
			}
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
		/// Gives the project and each of its catalogs calculation values (their fee infos and tables) where they have none.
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
			doc.ForEachCatalogs<GcCatalog>(delegate (GcCatalog gcCatalog)
			{
				if (!(gcCatalog.CalcedInfo is CalcedInfo))
				{
					gcCatalog.CalcedInfo = new CalcedInfo();
				}
			}, true, false);
		}

		/// <summary>
		/// Calculates the bill item's child items (its rations) on a stack of their own and keeps the values their
		/// rules gathered as the item's DeCalcInfo; the item is marked (IsXmTag) as one whose children were totalled.
		/// </summary>
		private void DoTotalChildCatalogQdXm(XmItem xmItem, GcCatalog gcCatalog)
		{
			CalcInfoStack calcInfoStack = this.NewCalcInfoStack();
			calcInfoStack.ClearAndSetObj(gcCatalog).Push<XmItem>(xmItem);
			this.DoCalcChildDe(xmItem, calcInfoStack);
			xmItem.DeCalcInfo = calcInfoStack.CloneInfo(false) as CalcedInfo;
			xmItem.IsXmTag = true;
		}

		/// <summary>
		/// The rule's formula (RuleValue) worked out on the object being calculated (the top of the calculation's stack).
		/// </summary>
		internal double CalcRuleValue(HlCalcRuleItem ruleItem)
		{
			return this.CalcExp(ruleItem.RuleValue, this._calcInfoStack.CalcedObj as Element, this._calcInfoStack);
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
