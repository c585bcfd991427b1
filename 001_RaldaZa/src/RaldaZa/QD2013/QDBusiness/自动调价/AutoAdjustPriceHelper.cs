/*
 * Adjusts a cost-estimate project's items toward a target total and saves the results. The
 * constructor resets the shared static rates. TargetValueInit records the current total and picks
 * the lower bound of the random factor. InitByRules turns each VMAdjustObject into a
 * TargetValueAdjustItem and fills _countedTotal, so it must run before the GetPredictValue
 * overloads; those overloads price each item, clamp it to the project's control range and keep a
 * running adjusted amount. CheckAdjustLimit and GetCurPrice total the predictions, and
 * AdjustResultSave spreads the final target over child-equipment and detail items through the
 * target object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.自动调价;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 自动调价流程：1.0 初始化_设置调价规则  2.0排序_准备读取造价变量列表 3.0 确定预测值   4.0 检查限制调价权重  5.0 调价  6.0 (第三次)应用阶段
    /// </summary>
    public partial class AutoAdjustPriceHelper
    {
        #region family members

        #region properties

        /// <summary>
        /// Project total read from the target by TargetValueInit before any adjustment;
        /// OriDiffValue is the target minus this amount.
        /// </summary>
        public double OriTotalZJ { get; private set; }
        /// <summary>
        /// Set from the mode argument of the list InitByRules and reused by the single-item
        /// overload.
        /// </summary>
        private OrderMode _orderMode;
        public double OriDiffValue { get; private set; }
        public double TargetValue { get { return _targetValue.TargetValue; } }
        private readonly ITargetValue _targetValue;
        /// <summary>
        /// Together with _countedTotal, gives the scaling rate (counted + extra) / counted used for
        /// fixed-price items; a rate of 1 is used whenever either total is zero.
        /// </summary>
        private double _extraTotal;
        /// <summary>
        /// Running sum of CountedShare for the items InitByRules counts; reset at the start of
        /// every InitByRules call.
        /// </summary>
        private double _countedTotal;
        /// <summary>
        /// Static, so one value is shared by every helper instance; it is the base of the random
        /// factor para (this value plus 0 to 0.079) in both GetPredictValue overloads, and outside
        /// the class it can be written but not read.
        /// </summary>
        public static double curClMinRate { private get; set; }


        /// <summary>
        /// 清单数量
        /// </summary>
        public int CountOfCl { get; private set; }

        /// <summary>
        /// 定额数量
        /// </summary>
        public int CountOfDE { get; private set; }

        /// <summary>
        /// 费用数量
        /// </summary>
        public int CountOfFx { get; private set; }

        /// <summary>
        /// 是否存在设备配套费
        /// </summary>
        public bool HasKzj { private get; set; }

        #endregion properties


        #endregion family members

        #region constructor

        /// <summary>
        /// The target supplies the current total, the control range and the save calls; the rule
        /// settings come from the current AdjustRuleConfigHelper configuration at construction
        /// time.
        /// </summary>
        public AutoAdjustPriceHelper(ITargetValue targetValue)
        {
            _targetValue = targetValue;
            _config = AdjustRuleConfigHelper.Current;
            adjuster = new Adjuster(targetValue);
            // Resets the static rates, so creating any new helper also changes curClMinRate for
            // helpers that already exist.
            AdjustParasInit();
        }

        #endregion constructor



        #region Methods

        /// <summary>
        /// 重新设置清单单价调价系数
        /// </summary>
        /// <param name="value"></param>
        public static void InitClMinRate(double value)
        {
            // Sets the shared factor base and the stored default lower bound to the same value.
            curClMinRate = value;
            _clMinRate = value;
        }


        private static void AdjustParasInit()
        {
            // Default base for the random factor: with GetRandomNum(80) added, para falls between
            // 0.600 and 0.679.
            curClMinRate = 0.6;
            _baseRate = 0.0;
        }
        #endregion

        #region  Get\Filter Methods
        /// <summary>
        /// Sets the factor base for the coming predictions from how far the target is from the
        /// current total.
        /// </summary>
        public void TargetValueInit(double targetValue)
        {
            this.OriTotalZJ = GetCurValue();
            // For example, a current total of 1000 and a target of 1200 give a difference of 200,
            // so the configured ClMinRate is used; only an exact match selects 0.1.
            this.OriDiffValue = targetValue - OriTotalZJ;
            if (this.OriDiffValue == 0)
            {
                curClMinRate = 0.1;
            }
            else
                curClMinRate = _config.ClMinRate;
        }
        /// <summary>
        /// Builds one adjust item per source object, in input order, with a status, a counted share
        /// and a cost/fee mark; the counted totals it leaves behind feed the prediction step.
        /// </summary>
        public List<TargetValueAdjustItem> InitByRules(IEnumerable<VMAdjustObject> items,
                                                       IEnumerable<AdjustRuleGroup> groups, int mode = 0)
        {
            // The int is cast straight to OrderMode, so the caller must pass a value the enum
            // defines.
            this._orderMode = (OrderMode)mode;
            // Both totals restart at zero, so each call recomputes the counted total from the
            // objects passed in.
            this._extraTotal = 0;
            this._countedTotal = 0;
            var Result = new List<TargetValueAdjustItem>();

            foreach (var u in items)
            {
                var ed = AdjustStatus.None;
                var item = new TargetValueAdjustItem();
                if (!CheckAqwmsgfFl())
                {
                    if (u.ElementType == ElementMatchType.QT
                        || u.ElementType == ElementMatchType.QD)
                    {
                        ed = AdjustStatus.DisMatch;
                    }
                    if (u.ElementType == ElementMatchType.SG
                        || u.ElementType == ElementMatchType.JGCS
                            || u.ElementType == ElementMatchType.CLFHJ
                                || u.ElementType == ElementMatchType.RGF
                                || u.ElementType == ElementMatchType.RGF2)
                        ed = AdjustStatus.NotCounted;
                }
                // Equipment (SB) objects never take a rule and are not counted.
                if (u.ElementType == ElementMatchType.SB)
                    ed = AdjustStatus.NotCounted;
                double total = u.Total, sourceValue = u.SourceValue;
                if (ed == AdjustStatus.None)
                {
                    // Every selected group calls MatchRules on the same item, so when several
                    // groups are selected the last one's kind is what the item keeps.
                    foreach (var rule in groups)
                        if (rule.IsSelected)
                            this.MatchRules(item, rule.AdjustItem);
                }
                else
                {
                    // Skipped objects keep their status and source value but take no rule.
                    item.AdjustStatus = ed;
                    item.SourceValue = sourceValue;
                }
                if (item.AdjustStatus == AdjustStatus.Applied)
                {
                    // For an applied SB item without a fixed "++" or "--" direction, the value
                    // becomes a fee percentage. For example, source 100, target 500, total 200 and
                    // object source 100 give 1 + 100 / (500 - 200) = 1.333.
                    if ((ElementMatchType.SB == item.ElementType) && (u.AdjustDirection != "++") &&
                        (u.AdjustDirection != "--") && (item.SourceValue != 0.0))
                    {
                        item.ValueType = AdjustValueType.PercentFx;
                        item.AdjustValue =
                            Math.Round(
                                1 + item.SourceValue / (item.TargetValue - (item.SourceValue * total) / sourceValue), 3,
                                MidpointRounding.AwayFromZero);
                    }
                    // With extra totals, CountedTotal takes the counted total rounded to 0 places for
                    // BHSRGBFX, 4 for CJCS and 2 otherwise.
                    if (this._extraTotal != 0.0)
                    {
                        item.CountedTotal = Math.Round(_countedTotal,
                                              item.ElementType == ElementMatchType.BHSRGBFX ? 0 :
                                              item.ElementType == ElementMatchType.CJCS ? 4 : 2,
                                              MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // BHSRGBFX, CJCS and SXGF items contribute a zero share; every other kind
                        // takes the object's CountedShare.
                        item.CountedShare = (item.ElementType == ElementMatchType.BHSRGBFX ||
                                    item.ElementType == ElementMatchType.CJCS || (
                                                                                           ElementMatchType
                                                                                               .SXGF) ==
                                    item.ElementType) ? 0 : u.CountedShare;
                        _countedTotal += item.CountedShare;
                    }
                }
                else
                {
                    // Same share rule as the applied branch.
                    item.CountedShare = (item.ElementType == ElementMatchType.BHSRGBFX ||
                                item.ElementType == ElementMatchType.CJCS || (
                                                                                       ElementMatchType.SXGF) ==
                                item.ElementType) ? 0 : u.CountedShare;
                    // Not-counted items carry CountedShare but stay out of the counted total.
                    if (item.AdjustStatus != AdjustStatus.NotCounted)
                        _countedTotal += item.CountedShare;
                }
                // ElementTypes is tested as a flag set, so "D" marks any object whose types
                // include ZJ.
                if ((ElementMatchType.ZJ & u.ElementTypes) == ElementMatchType.ZJ)
                {
                    item.CostFeeMark = "D";
                }
                // Checked after the ZJ test, so GF and ZJF objects end up marked "Z" even if they
                // also carry the ZJ flag.
                if (u.ElementType == ElementMatchType.GF || u.ElementType == ElementMatchType.ZJF)
                {
                    item.CostFeeMark = "Z";
                }
                // Keeps the source object so later steps can reach its type, name and data.
                item.DataObject = u;
                Result.Add(item);
            }
            return Result;
        }
        /// <summary>
        /// Wraps one object in a list and reuses the last order mode; because the list overload
        /// resets the counted totals, calling this leaves them holding only this object's share.
        /// </summary>
        public List<TargetValueAdjustItem> InitByRules(VMAdjustObject item, IEnumerable<AdjustRuleGroup> groups)
        {
            var result = InitByRules(new List<VMAdjustObject>() { item }, groups, (int)_orderMode);
            return result;
        }
        /// <summary>
        /// The Where queries below are deferred. Each pass re-reads FilteredForHZ and PredictedFlag, so flags
        /// set in earlier iterations change what later iterations see.
        /// </summary>
        public void GetPredictValue(IEnumerable<TargetValueAdjustItem> adjustClHzItems)
        {
            //清标价
            //要预测的清标
            var qbjItems = adjustClHzItems.Where
                (b => (b.AdjustStatus == AdjustStatus.Applied
                       && b.ElementType == ElementMatchType.QBJ));
            //汇率
            var table = adjustClHzItems.Where(b => b.AdjustStatus == AdjustStatus.NotCounted && b.PredictedFlag == 1);
            //报价构成工料机
            var bjgcItems = adjustClHzItems.Where
                (b => b.AdjustStatus == AdjustStatus.Applied
                      && b.ElementType == ElementMatchType.BJGC
                      && b.ValueType == AdjustValueType.PercentCost);
            // Bounds for the random factor of BJGC (quotation make-up) items.
            var min = _config.BJGCJZCL.Min;
            var max = _config.BJGCJZCL.Max;
            // Each not-counted item already predicted drives a group: unfiltered QBJ items, items
            // with the same QDBH and BJGC items with the same QDBH.
            foreach (var kv in table)
            {
                var relatedItems =
                    adjustClHzItems.Intersect(
                                              qbjItems.Where(b => !b.FilteredForHZ)).Union(
                                                                                           adjustClHzItems.Where(
                                                                                                                 b =>
                                                                                                                 b.QDBH ==
                                                                                                                 kv.QDBH)).
                        Union(bjgcItems.Where(b => b.QDBH == kv.QDBH)).Distinct();
                // Each related item is flagged as filtered and predicted, so later groups and the
                // BJGC pass below skip it.
                foreach (var u in relatedItems)
                {
                    u.FilteredForHZ = true;
                    u.PredictedFlag = 1;
                    u.ValueType = AdjustValueType.PercentCost;
                    // GetRandomNum(double) truncates its bound to an int: with min 0.9 and max 1.1
                    // the bound 0.2 becomes 0, the random part is 0, and the value is exactly
                    // kv.AdjustValue * 0.9.
                    u.AdjustValue = kv.AdjustValue * (min + GetRandomNum(max - min, _random) / 1000.0);
                    //将工料机的结果放入预测值中
                    GetPredictValue(u);
                }
            }

            foreach (var record in bjgcItems)
            {
                DebugHelper.Err("报价构成中工料机:" + record.QDBH + ":" + record.AdjustValue.ToString() + "," + record.PredictValue.ToString());
            }
            // Each unfiltered BJGC item claims every predicted, unfiltered item with a different
            // QDBH and gathers their total change.
            foreach (var kv in bjgcItems)
            {
                DebugHelper.Err("工料机比例调价:" + kv.QDBH + ":" + kv.AdjustValue.ToString() + ",预测值" + kv.PredictValue.ToString());

                if (kv.FilteredForHZ)
                    continue;
                // ToList fixes the set before the items are flagged, so flagging inside the loop
                // does not change this list.
                var rateItems =
                    adjustClHzItems.Where(b => b.PredictedFlag == 1 && b.QDBH != kv.QDBH && !b.FilteredForHZ).ToList();
                double cahze = 0;
                foreach (var u in rateItems)
                {
                    u.FilteredForHZ = true;
                    // A missing prediction counts as 0, giving -SourceValue for that item.
                    cahze += u.PredictValue.GetValueOrDefault() - u.SourceValue;
                    DebugHelper.Err("汇总汇率:" + u.QDBH + "," + u.PredictValue + "," + u.SourceValue + "," + (u.PredictValue - u.SourceValue).ToString());
                }

                //一般计价方式下，采用汇总汇率，特殊计价方式下（营改增预算/结算版、清标结算版、量价分离结算版等）,采用工料机的预测价格
                if (_targetValue.CalculationBasis == 0)
                {
                    // Only with calculation basis 0 are the claimed items re-priced from the BJGC
                    // prediction.
                    foreach (var u in rateItems)
                    {
                        u.FilteredForHZ = true;
                        //汇总汇率预测值
                        //报价构成要求：工料机的报价不受控制范围的限制。
                        u.AdjustValue = Math.Round(kv.PredictValue.GetValueOrDefault() * (1 + u.PredictedFlag) / (kv.PredictValue.GetValueOrDefault() + cahze), 3, MidpointRounding.AwayFromZero);
                        GetPredictValue(u);
                    }
                }
            }
        }

        /// <summary>
        /// Computes a first prediction for one item, finds the control range that applies and hands
        /// both to the full overload, which does the final pricing, clamping and bookkeeping.
        /// </summary>
        public void GetPredictValue(TargetValueAdjustItem adjustClHzItem)
        {
            // For example, a counted total 8000 and extra 2000 give a rate of 10000 / 8000 = 1.25.
            var rate = (_countedTotal == 0.0 || _extraTotal == 0.0) ? 1.0 : (_countedTotal + _extraTotal) / _countedTotal;
            var para1 = curClMinRate + GetRandomNum(80, _random) / 1000.0;
            double para = para1, num = adjustClHzItem.SourceValue;
            double d = adjustClHzItem.AdjustValue, num3 = 1.0;
            double dictValue;
            // A fixed price adds the adjust value to the source and scales by the rate, except for
            // QBJ and CLJ items; the ratio d is then set to 1.
            if (adjustClHzItem.ValueType == AdjustValueType.FixedPrice)
            {
                dictValue = num + d;
                if (!(adjustClHzItem.MatchType == ElementMatchType.QBJ
                    || adjustClHzItem.MatchType == ElementMatchType.CLJ))
                    dictValue *= rate;
                d = 1.0;
            }
            else
            {
                var u = adjustClHzItem.DataObject;
                // NBZJF objects are rejected with a message, and the method returns before
                // PredictValue is set, so sums fall back to the source value.
                if (u.ElementType != ElementMatchType.NBZJF)
                {
                    if (adjustClHzItem.ValueType != AdjustValueType.PercentCost)
                        dictValue = adjustClHzItem.TargetValue * d * para;
                    else
                    {
                        // Percent-of-cost: the source is scaled by para * (1 + d) and rounded to
                        // CLRounding.Decimai places. For example, para 0.6, d 0.05 and source 1000
                        // give 630, so d becomes -0.37.
                        dictValue = (Math.Round(para * (1.0 + d) * num, _config.CLRounding.Decimai,
                                                MidpointRounding.AwayFromZero));
                        d = (dictValue - num) / num;
                        dictValue += adjustClHzItem.TargetValue * (d + 1.0) * para;
                    }
                }
                else
                {
                    CxMessageBox.Show("不支持该项目【" + adjustClHzItem.ElementTypeName + "】的调整！", @"信息");
                    return;
                }
            }

            // Rounded to the item's own decimal places.
            dictValue = (Math.Round(dictValue, adjustClHzItem.Decimai, MidpointRounding.AwayFromZero));
            var val = double.IsNaN(d) ? "0.00%" : AdjustPriceHelper.PText(d, false);

            Dictionary<double, double> records = null;
            double? lower = null, upper = null;

            // The range comes from the target's control range rate times _baseRate and the total
            // adjustment; the target must be a ProjectTargetValue, since the cast result is used
            // directly.
            var range = this._targetValue.GetAdjustControlRange(_baseRate 
                * double.Parse((this._targetValue as ProjectTargetValue)
                .ControlRangeRate.ToString()), _targetValue.TotalAdjustZh, out records);

            // A returned pair gives the lower bound as Key and the upper bound as Value; with no
            // pair the prediction is unbounded.
            if (range != null)
            {
                lower = range.Key;
                upper = range.Value;
            }
            DebugHelper.Err("限制上限：" + upper.ToString() + ",下限：" + lower.ToString());
            // Items with a zero source value are never clamped, and any range records are cleared.
            if (adjustClHzItem.SourceValue == 0)
            {
                lower = null;
                upper = null;
                if (records != null)
                    records.Clear();
            }

            // BJGC items priced as a percentage of cost are also left unbounded.
            if (adjustClHzItem.ElementType == ElementMatchType.BJGC && adjustClHzItem.ValueType == AdjustValueType.PercentCost)
            {
                lower = null;
                upper = null;
                if (records != null)
                    records.Clear();
            }

            dictValue = (Math.Round(dictValue, adjustClHzItem.Decimai, MidpointRounding.AwayFromZero));
            adjustClHzItem.PredictValue = dictValue;
            // The full overload re-derives the value itself and applies the bounds worked out
            // here.
            this.GetPredictValue(adjustClHzItem, dictValue, lower, upper, records);
        }



        /// <summary>
        /// featurn:1001459-【工程计价】挂接价谈费用，调整范围百分比计算结果需保留2位
        /// featurn:知识点管理自动调价：预测值修改为实际调价的结果*修改后的比例，实际修改比例*（1+上浮系数）*原始合价，并保留两位小数
        /// </summary>
        /// <param name="adjustClHzItem"></param>
        /// <param name="dictValue"></param>
        /// <param name="lower"></param>
        /// <param name="upper"></param>
        /// <param name="records"></param>
        public void GetPredictValue(TargetValueAdjustItem adjustClHzItem, double dictValue, double? lower, double? upper, Dictionary<double, double> records)
        {
            // Same scaling rate and random factor as the single-item overload; each call draws a
            // new random value.
            var rate = (_countedTotal == 0.0 || _extraTotal == 0.0) ? 1.0 : (_countedTotal + _extraTotal) / _countedTotal;
            var para1 = curClMinRate + GetRandomNum(80, _random) / 1000.0;
            double para = para1, num = adjustClHzItem.SourceValue;
            double d = adjustClHzItem.AdjustValue, num3 = 1.0;
            if (adjustClHzItem.ValueType == AdjustValueType.FixedPrice)
            {
                // A fixed price adds the adjust value to the source and scales by the rate unless
                // the item matches QBJ or CLJ; d becomes 1.
                num3 = adjustClHzItem.TargetValue / (_countedTotal + _extraTotal);
                dictValue = num + d;
                if (!(adjustClHzItem.MatchType == ElementMatchType.QBJ
                    || adjustClHzItem.MatchType == ElementMatchType.CLJ))
                    dictValue *= rate;
                d = 1.0;
            }
            else
            {
                var u = adjustClHzItem.DataObject;
                // NBZJF items get only a message, and the method returns before PredictValue and
                // PredictedFlag are set.
                if (u.ElementType != ElementMatchType.NBZJF)
                {
                    //featurn:TFS_1010798 - 工程计价：挂接控制价后，预算版调价清单合价不对
                    double reranjia = 0;
                    // For percent-of-cost items the base starts at 0 and is set only when the
                    // target is nonzero.
                    if (adjustClHzItem.ValueType != AdjustValueType.PercentCost)
                        reranjia = adjustClHzItem.TargetValue;
                    if (adjustClHzItem.TargetValue != 0)
                    {
                        // Target and counted total are taken as integers in thousandths before
                        // dividing, then cut to 3 decimals and carried back to 3 decimals before t
                        // is formed.
                        if (_countedTotal >= adjustClHzItem.TargetValue)
                        {
                            // Target and counted total are compared in thousandths. For example,
                            // 900 against 1000 gives 0.9, t = 900, and para 0.62 gives 558. The
                            // casts use long, so large totals do not overflow.
                            relrate = (double)(((long)Math.Round(adjustClHzItem.TargetValue * 1000)) / (double)((long)Math.Round(_countedTotal * 1000)));
                            relrate = AdjustPriceHelper.RemoveDecimal(relrate, 3);
                            double t = _countedTotal * relrate;
                            relrate = AdjustPriceHelper.CarryDecimal(relrate, 3);
                            t = _countedTotal * relrate;
                            reranjia = Math.Round(AdjustPriceHelper.RemoveDecimal(t * para, 2), 2);
                        }
                        else
                        {
                            relrate = (((long)Math.Round(adjustClHzItem.TargetValue * 1000)) / ((double)((long)Math.Round(_countedTotal * 1000))));
                            relrate = AdjustPriceHelper.RemoveDecimal(relrate, 3);
                            double t = _countedTotal * relrate;
                            relrate = AdjustPriceHelper.CarryDecimal(relrate, 3);
                            t = _countedTotal * relrate;
                            reranjia = Math.Round(AdjustPriceHelper.RemoveDecimal(t * para, 2), 2);
                        }
                    }
                    // Non-percentage items predict base * d.
                    if (adjustClHzItem.ValueType != AdjustValueType.PercentCost)
                        dictValue = reranjia * d;
                    else
                    {
                        // The scaled source is cut to 2 decimals; its ratio to the source then
                        // scales the base. For example, para 0.62, d 0 and source 1000 give 620
                        // and a ratio of -0.38, so a base of 558 predicts 558 * 0.62 = 345.96.
                        var hejia = (Math.Round(para * (1.0 + d) * num, _config.CLRounding.Decimai, MidpointRounding.AwayFromZero));
                        hejia = Math.Round(AdjustPriceHelper.RemoveDecimal(hejia, 2), 2);  //实际调整后的值 1000 1.06*1000
                        dictValue = hejia;
                        d = (dictValue - num) / num;
                        DebugHelper.Err("计算得到的比例:" + d.ToString());
                        dictValue = reranjia * (d + 1.0);
                        DebugHelper.Err("报价构成的工料机预测值" + dictValue.ToString());
                    }
                }
                else
                {
                    CxMessageBox.Show("不支持该项目【" + adjustClHzItem.ElementTypeName + "】的调整！", @"信息");
                    return;
                }
            }

            dictValue = (Math.Round(dictValue, adjustClHzItem.Decimai, MidpointRounding.AwayFromZero));
            var val = double.IsNaN(d) ? "0.00%" : AdjustPriceHelper.PText(d, false);

            // Stored before clamping so the unclamped value stands when no bound is crossed.
            adjustClHzItem.PredictValue = dictValue;

            // A value at or past either bound is replaced by that bound; with a null upper bound
            // only the lower one can apply.
            if (upper != null && dictValue >= upper || lower != null && dictValue <= lower)
            {
                adjustClHzItem.PredictValue = (dictValue >= upper) ? upper : lower;
                // The running adjusted amount is updated only when adding this item's change would
                // make its magnitude larger.
                if (Math.Abs(this.adjusteralready) < Math.Abs(adjustClHzItem.PredictValue.Value - adjustClHzItem.SourceValue + this.adjusteralready))
                {
                    // A negative change is subtracted, so it adds its size. For example, 0
                    // adjusted so far and a change of -50 leave 50.
                    if (adjustClHzItem.PredictValue.Value - adjustClHzItem.SourceValue < 0)
                        this.adjusteralready -= Math.Round(adjustClHzItem.PredictValue.Value - adjustClHzItem.SourceValue, adjustClHzItem.AdjustDecimai, MidpointRounding.AwayFromZero);
                    else
                    {
                        // A positive change is added to the running amount and rounded to 8
                        // places: 50 adjusted so far and a change of 30 give 80.
                        this.adjusteralready = Math.Round(adjustClHzItem.PredictValue.Value - adjustClHzItem.SourceValue + this.adjusteralready, 8, MidpointRounding.AwayFromZero);
                        if (this.adjusteralready == -6)
                            this.adjusteralready = 0;
                    }
                    DebugHelper.Err((adjustClHzItem.DataObject as VMAdjustObject).QDMC + ",已调基数2:" + (adjustClHzItem.PredictValue.Value - adjustClHzItem.SourceValue).ToString() + ",已调：" + this.adjusteralready.ToString());
                }
            }
            else
            {
                // Same bookkeeping as the clamped branch, using the unclamped change.
                if (Math.Abs(this.adjusteralready) < Math.Abs(dictValue - adjustClHzItem.SourceValue + this.adjusteralready))
                {
                    if (dictValue - adjustClHzItem.SourceValue < 0)
                        this.adjusteralready -= Math.Round(dictValue - adjustClHzItem.SourceValue, adjustClHzItem.AdjustDecimai, MidpointRounding.AwayFromZero);
                    else
                    {
                        this.adjusteralready = Math.Round(dictValue - adjustClHzItem.SourceValue + this.adjusteralready, 8, MidpointRounding.AwayFromZero);
                        if (this.adjusteralready == -6)
                            this.adjusteralready = 0;
                    }
                    DebugHelper.Err((adjustClHzItem.DataObject as VMAdjustObject).QDMC + ",已调基数2:" + (dictValue - adjustClHzItem.SourceValue).ToString() + ",已调：" + this.adjusteralready.ToString());
                }
            }
            DebugHelper.Err("预测值：" + adjustClHzItem.PredictValue.Value.ToString());
            // PredictedFlag = 1 marks the item as predicted. The list overload picks up such items as rate
            // items by this flag.
            adjustClHzItem.PredictedFlag = 1;
        }


        /// <summary>
        /// Sums the predictions: percentage items add their change from the source, other items add
        /// their rounded predicted value. Items with no prediction are skipped.
        /// </summary>
        public double[] CheckAdjustLimit(IEnumerable<TargetValueAdjustItem> adjustClHzItems)
        {
            var arr = new double[] {-1, -1};
            double num = 0, v = 0, variable = 0;
            foreach (var item in adjustClHzItems)
            {
                var c = item.PredictValue;
                if (c != null)
                {
                    if (item.ValueType == AdjustValueType.PercentCost)
                    {
                        num += c.Value - item.SourceValue;
                    }
                    else
                    {
                        num += Math.Round(c.Value, item.Decimai, MidpointRounding.AwayFromZero);
                        v += item.SourceValue;
                    }
                }
            }
            // A zero sum shows a warning and returns the marker pair -1, -1.
            if (num == 0)
            {
                MessageBox.Show(@"调整结果不大于0，请检查配置项调整比例！", @"warn");
                return arr;
            }
            // The first slot takes the variable total, which starts at 0; the second holds the
            // summed result.
            arr[0] = variable;
            arr[1] = num;
            return arr;
        }

        #endregion

        #region Methods
        /// <summary>
        /// 保存一键调价结果
        /// </summary>
        public void AdjustResultSave(OneKeyResult result)
        {
            //计算基数
            TableCharCache cache = ((ProjectTargetValue)this._targetValue).TableCharCache;
            // Project data is read by key: DHZJJ must be stored as a boxed double and HJJH and
            // SJHJ as boxed ints, or the unboxing casts throw.
            SortedList<string, object> list = cache.IStateStore.XmxxData;
            int i = ((ProjectTargetValue)this._targetValue).XMID;
            double dhzjj = (double)list["DHZJJ"];
            // Without a zero check the rate would divide by zero; when DHZJJ is 0 the result's
            // BaseRate is left as it was.
            if (dhzjj != 0)//避免存在除0情况
            {
                result.BaseRate = this._targetValue.TotalAdjustZh / dhzjj;
            }
            //子设备前两个步骤：先分析确定子设备金额，再把金额写入子设备
            //已核减金额
            int hjjhjze = (int)list["HJJH"] + (int)list["SJHJ"];
            result.ChildEquipmentMoney = hjjhjze;//子设备控制价
            //更改头记录表
            double hjjhjzejj = hjjhjze * result.BaseRate;//子设备基数
            result.SubdeviceWriteDatabase_Control = hjjhjze;//子设备控制价
            result.SubdeviceWriteDatabase_Control_Jishu = hjjhjzejj;//子设备基数

            //写数据库
            if (result.CalculationBasis == 1)//清单含量控制价计算构成需要特殊处理
            {
                //1.调整结果为负：子设备和人材机修改到借贷范围内，计算过的项目就按原值不变
                if (result.SourceTotal == result.TargetTotal)
                {
                    // Equal source and target totals leave everything unchanged.
                    return;
                }
                else if (result.SourceTotal > result.TargetTotal)
                {
                    //先调整子设备合价
                    double ChildItemProject = result.ChilditemsListDetail.Sum(a => a.SourceValue);
                    // A reduction is taken from child equipment first. For example, child money
                    // 10000, source 100000 and target 95000 leave 5000 for the children.
                    double ChildItemPrice = result.ChildEquipmentMoney - (result.SourceTotal - result.TargetTotal);
                    foreach (var ccc in result.ChilditemsListDetail)
                    {
                        // Each child item gets the reduced child amount in proportion to its
                        // source value: with sources 6000 and 4000, the 5000 becomes 3000 and
                        // 2000.
                        this._targetValue.AdjustValueAndSave(ccc.DataObject, ChildItemPrice * ccc.SourceValue / ChildItemProject);
                    }
                    //调整工料机
                    double GCLJItemSum = result.GclInfomation.Sum(a => a.SourceValue);
                    foreach (var ccc in result.GclInfomation)
                    {
                        // The cost-material items share what is left of the target, 95000 - 5000 =
                        // 90000 in the example, by their source values.
                        this._targetValue.AdjustValueAndSave(ccc.DataObject, (result.TargetTotal - ChildItemPrice) * ccc.SourceValue / GCLJItemSum);
                    }
                }
                else
                {
                    // With no child equipment, each cost-material item is set to the target times
                    // its share of the source total.
                    if (result.ChildEquipmentMoney == 0)//不存在子设备
                    {
                        foreach (var ccc in result.GclInfomation)
                        {
                            this._targetValue.AdjustValueAndSave(ccc.DataObject, (result.TargetTotal) * ccc.SourceValue / result.SourceTotal);
                        }
                    }
                    else//存在子设备
                    {
                        // Both lists share the target in proportion to their combined sum.
                        double ChildItemSum = result.ChilditemsListDetail.Sum(a => a.SourceValue);
                        double GCLJItemSum = result.GclInfomation.Sum(a => a.SourceValue);
                        //子设备
                        foreach (var ccc in result.ChilditemsListDetail)
                        {
                            // Child and cost-material items are set to the target times their
                            // share of the two lists' combined source sum.
                            this._targetValue.AdjustValueAndSave(ccc.DataObject, (result.TargetTotal) * ccc.SourceValue / (ChildItemSum + GCLJItemSum));
                        }
                        //工料机
                        foreach (var ccc in result.GclInfomation)
                        {
                            this._targetValue.AdjustValueAndSave(ccc.DataObject, (result.TargetTotal) * ccc.SourceValue / (ChildItemSum + GCLJItemSum));
                        }
                    }
                }
                // Basis 1 ends here, so the branch below runs only for other bases.
                return;
            }
            else//非清单含量控制价计算构成
            {
                //1.调整结果为负：子设备和人材机修改到借贷范围内，计算过的项目就按原值不变
                if (result.SourceTotal == result.TargetTotal)
                {
                    return;
                }
                else if (result.SourceTotal > result.TargetTotal)
                {
                    // Same child-equipment reduction as basis 1.
                    double ChildItemProject = result.ChilditemsListDetail.Sum(a => a.SourceValue);
                    double ChildItemPrice = result.ChildEquipmentMoney - (result.SourceTotal - result.TargetTotal);

                    foreach (var ccc in result.ChilditemsListDetail)
                    {
                        this._targetValue.AdjustValueAndSave(ccc.DataObject, ChildItemPrice * ccc.SourceValue / ChildItemProject);
                    }
                    foreach (var ccc in result.DeltailList)//子目的变动参考于定额
                    {
                        // Detail items absorb what the child reduction leaves, weighted by
                        // DeltailProjectSum. For example, target 95000, child price 5000, child
                        // money 10000 and source 100000 spread 0.
                        this._targetValue.AdjustValueAndSave(ccc.DataObject, ccc.SourceValue + (result.TargetTotal - ChildItemPrice + result.ChildEquipmentMoney - result.SourceTotal) * (ccc.SourceValue) / (result.DeltailProjectSum));
                    }
                }
                else //增加后的值
                {
                    // An increase with no child equipment adds the whole change to the detail
                    // items by their share of DeltailProjectSum: a change of 5000 and a share of
                    // 0.2 add 1000.
                    if (result.ChildEquipmentMoney == 0)//不存在子设备
                    {
                        double deltailsum = 0;
                        foreach (var deltail in result.DeltailList)
                        {
                            deltailsum = deltailsum + deltail.SourceValue;
                            this._targetValue.AdjustValueAndSave(deltail.DataObject, deltail.SourceValue + (result.TargetTotal - result.SourceTotal) * (deltail.SourceValue) / (result.DeltailProjectSum));
                        }
                    }
                    else//存在子设备
                    {
                        // With child equipment, the increase is spread over children and detail
                        // items by their share of the combined sum.
                        double ChildItemSum = result.ChilditemsListDetail.Sum(a => a.SourceValue);
                        double deltailsum = 0;
                        //子设备
                        foreach (var ccc in result.ChilditemsListDetail)
                        {
                            this._targetValue.AdjustValueAndSave(ccc.DataObject, ccc.SourceValue + (result.TargetTotal - result.SourceTotal) * ccc.SourceValue / (ChildItemSum + result.DeltailProjectSum));
                        }
                        //工料机
                        foreach (var deltail in result.DeltailList)
                        {
                            deltailsum = deltailsum + deltail.SourceValue;
                            this._targetValue.AdjustValueAndSave(deltail.DataObject, deltail.SourceValue + (result.TargetTotal - result.SourceTotal) * (deltail.SourceValue) / (ChildItemSum + result.DeltailProjectSum));
                        }
                    }
                }
            }
            
        }
        #endregion

        #region Family Mebers - fields & properties

        /// <summary>
        /// Stored default for the lower bound of the factor, set together with curClMinRate by
        /// InitClMinRate.
        /// </summary>
        private static double _clMinRate;       //默认清单调价系数控制下限

        /// <summary>
        /// Rule settings taken at construction; rule groups, rounding and bounds are read from it.
        /// </summary>
        private readonly AdjustRuleConfig _config;
        public readonly Adjuster adjuster;
        public readonly List<int> PosOfQTCLF;
        /// <summary>
        /// Static multiplier of the control range rate; reset to 0 by the constructor.
        /// </summary>
        private static double _baseRate;
        private int _stateIndex;
        private int _stateCount;
        private int _stateDigits;
        private bool _stateFlag;
        #endregion
        #region other static helpder methods

        /// <summary>
        /// 扩展精度
        /// </summary>
        public static void ExtandZhdjPricision()
        {
        }
        #endregion
        #region other member helper methods - Recover...

        /// <summary>
        /// Returns, in descending order of source value, the items whose source-value hash is a key
        /// of the dictionary, after enabling randomness on every dictionary entry.
        /// </summary>
        public List<TargetValueAdjustItem> RecoverAdjustItems(IEnumerable<TargetValueAdjustItem> adjustItems, Dictionary<int, TargetValueAdjustItem> dic)
        {
            // Runs before the query, so every entry is enabled even if no item matches it.
            dic.Each(k => k.Value.EnableRandom = true);

            // The query is deferred: it is evaluated once for the returned list and again by the
            // Each call below.
            var ret = from a in adjustItems
                      where dic.Keys.Contains(a.SourceValue.GetHashCode())
                      orderby a.SourceValue
                      select a;
            // Reversing the ascending order gives the largest source value first.
            var list = ret.Reverse().ToList();
            ret.Each(kv =>
                 {
                     switch (kv.MatchType)
                     {
                         case ElementMatchType.JGCS:
                             break;
                         case ElementMatchType.QD:

                             break;
                         case ElementMatchType.QT:
                         case ElementMatchType.GF:
                         case ElementMatchType.ZJF:
                         case ElementMatchType.QBJ:
                         case ElementMatchType.CL:
                         case ElementMatchType.DE:
                         case ElementMatchType.XLHJ:
                         case ElementMatchType.SB:
                         case ElementMatchType.aqwmsgf:
                         case ElementMatchType.JY:
                         case ElementMatchType.RGF:

                             break;
                     }

                 });
            return list;
        }

        #endregion
        #region class members
        /// <summary>
        /// Orders by the compared source-value codes, but SB or GF matches and ZJF elements always
        /// sort after the other items, whatever their values.
        /// </summary>
        private class ComparerDesc : IComparer<TargetValueAdjustItem>
        {
            #region IComparer<TargetValueAdjustItem> Members

            public int Compare(TargetValueAdjustItem x, TargetValueAdjustItem y)
            {
                var ss = x.SourceValue.CompareHashCode().CompareTo(y.SourceValue.CompareHashCode());
                if ((x.MatchType == ElementMatchType.SB ||
                    x.MatchType == ElementMatchType.GF ||
                    x.ElementType == ElementMatchType.ZJF) != (y.MatchType == ElementMatchType.SB
                    || y.MatchType == ElementMatchType.GF ||
                    y.ElementType == ElementMatchType.ZJF))
                {
                    ss = (x.MatchType == ElementMatchType.SB ||
                     x.MatchType == ElementMatchType.GF || x.ElementType == ElementMatchType.ZJF) ? 1 : -1;
                }
                return ss;
            }

            #endregion
        }
        /// <summary>
        /// Parameters are named in reverse, so the value order is descending and SB, GF and ZJF
        /// items sort before the others.
        /// </summary>
        private class ComparerAsc : IComparer<TargetValueAdjustItem>
        {
            #region IComparer<TargetValueAdjustItem> Members

            public int Compare(TargetValueAdjustItem y, TargetValueAdjustItem x)
            {
                var ss = x.SourceValue.CompareHashCode().CompareTo(y.SourceValue.CompareHashCode());
                if ((x.MatchType == ElementMatchType.SB ||
                    x.MatchType == ElementMatchType.GF || x.ElementType == ElementMatchType.ZJF) != (y.MatchType == ElementMatchType.SB
                    || y.MatchType == ElementMatchType.GF || y.ElementType == ElementMatchType.ZJF))
                {
                    ss = (x.MatchType == ElementMatchType.SB ||
                     x.MatchType == ElementMatchType.GF || x.ElementType == ElementMatchType.ZJF) ? 1 : -1;
                }
                return ss;
            }

            #endregion
        }
        #endregion    

        #region 手动调价及取数
        /// <summary>
        /// Applies a manual factor to one item as a percentage of cost and returns the new project
        /// price.
        /// </summary>
        public double ManualAdjustPrice(List<TargetValueAdjustItem> adjustItems, int adjustIndex, double newValue)
        {
            // Factors outside 0 to 3 are rejected before any item changes.
            if (newValue < 0 || newValue > 3)
                throw new ArgumentException("系数值大于3/小于0，不符合要求", "newValue");
            TargetValueAdjustItem adjustObject;
            if (adjustIndex < 0 || adjustItems == null || adjustIndex >= adjustItems.Count)
                throw new ArgumentException("未选择要调整的项目或者项目未找到", "adjustIndex");

            adjustObject = adjustItems[adjustIndex];
            if (adjustObject.MatchType == ElementMatchType.JGCS)
            {
                // A JGCS item also selects its rule group, so later InitByRules calls apply that
                // rule; a group for JGCS must exist in the list.
                AdjustRuleGroups.Find(k => k.AdjustItem == adjustObject.MatchType).IsSelected = true;
            }
            adjustObject.ValueType = AdjustValueType.PercentCost;
            adjustObject.AdjustValue = newValue;
            adjustObject.AdjustStatus = AdjustStatus.Applied;
            // Marked applied so later steps treat it as a rule-based item.
            adjustItems[adjustIndex] = adjustObject;

            var num = GetCurPrice(adjustItems);
            DebugHelper.Err(num.ToString());
            return num;
        }

        public double GetCurPrice(List<TargetValueAdjustItem> adjustItems)
        {
            // Predicted items count at their prediction and the rest at their source. For example,
            // a prediction of 120 and an unpredicted source of 80 give 200.
            return adjustItems.Sum(a => a.PredictValue ?? a.SourceValue);
        }

        /// <summary>
        /// Loads the project's cost items whose element type is enabled in the map, largest HeJia
        /// first.
        /// </summary>
        public List<VMAdjustObject> GetAllTypeItem(Dictionary<ElementMatchType, bool> types)
        {
            try
            {
                // The enabled types are merged and turned into their integer values for the SQL
                // filter.
                var ts =
                types.Where(u => u.Value).Select(u => u.Key.AsQueryable()).Aggregate<IQueryable<ElementMatchType>, IQueryable<ElementMatchType>>(null, (current, q) => current == null ? q : current.Union(q)).AsEnumerable().Select
                (u => u.GetHashCode()).ToList();

                // With no enabled types the default item query is used; otherwise the types are
                // joined as "elementType=a or elementType=b". Filtered rows are dropped in memory.
                var vmObjects = from v in
                                   DbHelper.QueryExecute_GCLJ(ts.Count == 0
                                                           ? DbHelper.TableSql_LFItems
                                                           : "Select * from TZ_GCLJ WHERE controlpriceid=prjid and prjid=@PrjID and (elementType=" +
                                                             ts.Select(t => t.ToString()).Aggregate((c, d) => c + " or elementType=" + d)
                                                             + ") order by ID").Where(k => !k.isFilter).ToList()
                                orderby v.HeJia descending
                                select v;
                return vmObjects.ToList();
            }
            finally
            {
                // The finally block runs whether or not the query throws, so the page's state
                // store always receives the adjuster's project detail.
                _targetValue.PageServices.StateStore.DocumentProjectDetail = this.adjuster.ProjectDetail;
            }
        }

        /// <summary>
        /// Draws count distinct entries at random from SelectedIndexList and returns the objects at
        /// those positions in allItemList, each predicted at 80% to 97% of its source.
        /// </summary>
        public List<TargetValueAdjustItem> GetAllTypeItemByRandom(List<VMAdjustObject> allItemList, List<int> SelectedIndexList, int count)
        {
            List<TargetValueAdjustItem> returnList = new List<TargetValueAdjustItem>();
            if (SelectedIndexList == null || SelectedIndexList.Count == 0)
                return returnList;

            if (allItemList == null || allItemList.Count == 0)
                return returnList;
            //若清单加定额没有这么多，则按现有数
            if (count > SelectedIndexList.Count)
                count = SelectedIndexList.Count;

            List<int> list = new List<int>(); //创建一个list集合存放数。  
            List<int> index = new List<int>();
            // This loop body runs only once: the break at its end leaves it.
            for (var ij = new object(); !ij.Equals(null); ij = null)
            {
                int j;
                int i = 0;
                while (list.Count < count)
                {
                    // Random positions are drawn until count distinct list values are collected; a
                    // repeated value is ignored.
                    j = GetRandomNum(SelectedIndexList.Count, r);

                    if (!list.Contains(SelectedIndexList[j]))
                    {
                        list.Add(SelectedIndexList[j]);
                        index.Add(j);
                    }
                }
                foreach (var u in allItemList)
                {
                    // i counts positions in allItemList, so the chosen values are read as indexes
                    // into that list.
                    if (list.Contains(i))
                    {
                        VMAdjustObject obj = new VMAdjustObject();
                        obj = u as VMAdjustObject;

                        returnList.Add(new TargetValueAdjustItem(u)
                                           {
                                               PredictValue = u.SourceValue*(0.8 + GetRandomNum(18, r)/100.0)
                                               ,
                                               SourceValue = u.SourceValue
                                               ,
                                               AdjustStatus = AdjustStatus.Applied
                                               ,
                                               IsSelected = true
                                               ,
                                               ValueType = AdjustValueType.PercentCost
                                               ,
                                               AdjustValue = 1
                                               ,
                                               AdjustRange = new List<double> {0.8, 0.98}
                                               ,
                                               IsForbidden = false
                                           });
                    }
                    i++;
                }
                break;
            }
            return returnList;
        }
        /// <summary>
        /// 常用指标：返回值取得合价总和作为其初始调整值
        /// </summary>
        /// <param name="allItemList"></param>
        /// <returns></returns>
        public List<TargetValueAdjustItem> GetAllTypeItem(List<VMAdjustObject> allItemList)
        {
            List<TargetValueAdjustItem> returnList = new List<TargetValueAdjustItem>();
            if (allItemList == null || allItemList.Count == 0)
                return returnList;

            foreach (var u in allItemList)
            {
                returnList.Add(new TargetValueAdjustItem(u)
                {
                    PredictValue = u.HeJia
                    ,
                    SourceValue = u.HeJia
                    ,
                    AdjustStatus = AdjustStatus.Applied
                    ,
                    IsSelected = true
                    ,
                    ValueType = AdjustValueType.PercentCost
                    ,
                    AdjustValue = 1
                    ,
                    AdjustRange = new List<double> { 1.0, 0.98 }
                    ,
                    IsForbidden = false
                });
            }
            return returnList;
        }
        #endregion

        #region members the adjustment reads

        /// <summary>
        /// The amount adjusted so far, and the rate the last prediction took.
        /// </summary>
        private double adjusteralready;
        private double relrate;
        /// <summary>
        /// Used for the prediction factors; r below is used for the random item selection.
        /// </summary>
        private readonly Random _random = new Random();
        private readonly Random r = new Random();

        /// <summary>
        /// A random whole number from 0 up to (not including) max.
        /// </summary>
        private static int GetRandomNum(int max, Random random)
        {
            // Random.Next throws for a negative bound, so zero or negative bounds return 0;
            // GetRandomNum(80) gives 0 to 79.
            return max <= 0 ? 0 : random.Next(max);
        }

        private static int GetRandomNum(double max, Random random)
        {
            // The cast truncates toward zero, so any bound below 1 yields 0.
            return GetRandomNum((int)max, random);
        }

        /// <summary>
        /// The target's amount now.
        /// </summary>
        private double GetCurValue()
        {
            return _targetValue.GetValue();
        }

        /// <summary>
        /// Whether the project's safety and civilisation fee (安全文明施工费) is kept apart: the
        /// adjustment counts every kind.
        /// </summary>
        private bool CheckAqwmsgfFl()
        {
            return true;
        }

        /// <summary>
        /// The rule groups of the adjustment's settings.
        /// </summary>
        public List<AdjustRuleGroup> AdjustRuleGroups
        {
            // A missing list is created and stored in the config, so later calls and additions
            // share the same list.
            get { return _config.RuleGroups ?? (_config.RuleGroups = new List<AdjustRuleGroup>()); }
        }

        /// <summary>
        /// The item is adjusted by the rule group of its kind: its kind becomes the group's and its
        /// value a factor of its price.
        /// </summary>
        private void MatchRules(TargetValueAdjustItem item, ElementMatchType adjustItem)
        {
            // The group's kind replaces both the match kind and the element kind.
            item.MatchType = adjustItem;
            item.ElementType = adjustItem;
            item.ValueType = AdjustValueType.PercentCost;
            item.AdjustStatus = AdjustStatus.Applied;
        }

        #endregion
    }
}
