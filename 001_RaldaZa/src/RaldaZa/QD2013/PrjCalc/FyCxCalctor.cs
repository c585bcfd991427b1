/*
 * Computes the fee lines of one FyTable in list order. For each item flagged automatic (SelfFlag
 * 6), it derives a base (Jsjs) from table variables or other items, chooses a rate (Fx) and lets
 * FyItem.SetValue compute the value with the project rule. CalcFyCx and DoCalcSQFyCx first store
 * the table, its item list and the variable processor in fields, and the item methods and variable
 * lookups read those fields, so an instance works on one table at a time. A variable name is
 * resolved against the table's own items first (FindInFyLists) and otherwise by FyHlParser.Eval on
 * the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    public class FyCxCalctor : IFyCxCalctor
    {
        private FyTable CurFyTable { get; set; }
        private FyTableType CurFyTableType { get; set; }

        /// <summary>
        /// Supplies FbfxGcZjItems, whose values FindInFyLists sums when the name is FBFXGCZJ or
        /// JSZ.
        /// </summary>
        private VariableProc _varProc;
        private FyList _fyList;
        private FyItem _curFy;
        private readonly	Stack<FyItem> _calcingItems;
        private readonly PrjectRule _prjectRule;
        /// <summary>
        /// When this is 1, the two item methods take the value from the untaxed total before
        /// SetValue runs; the constructor sets it to 0.
        /// </summary>
        private int _fWsHj;
        /// <summary>
        /// Only DoCalcFyCx copies this from the table's AllowDown. DoCalcSQFyCx leaves it as the
        /// last DoCalcFyCx set it, which is false on a new instance.
        /// </summary>
        private bool _isAllowDownToAdjust;
        private double _xfl;
        private bool _IsAdjustByKzjFl;


        public FyCxCalctor(PrjectRule ARule)
        {
            _prjectRule = ARule;
            _calcingItems = new Stack<FyItem>();
            this._fWsHj = 0;
        }
    
        public void CalcFyCx(FyTable fyTable,VariableProc aVarProc)
        {
           
            // A null table is ignored, and the fields keep the table and list from the previous
            // call.
            if (fyTable != null) DoCalcFyCx(fyTable, aVarProc);
        }

        protected void DoCalcFyCx(FyTable fyTable, VariableProc aVarProc)
        {
                      
            // These fields must be set before DoCalcFyList runs, because the item methods and
            // lookups read them instead of taking parameters.
            _varProc = aVarProc;
            _fyList = fyTable.FyItems;
            CurFyTable = fyTable;
            CurFyTableType = fyTable.FyListType;
            _isAllowDownToAdjust = fyTable.AllowDown;
            _xfl = fyTable.XFL;
            _IsAdjustByKzjFl = fyTable.CykzjFLJustByFBF;
            DoCalcFyList(_fyList);
        }

        /// <summary>
        /// Sets only the table, list and type. The SQ pass therefore reuses AllowDown, XFL and the
        /// FBF flag from the last DoCalcFyCx.
        /// </summary>
        public void DoCalcSQFyCx(FyTable fyTable, VariableProc aVarProc)
        {
            _varProc = aVarProc;
            _fyList = fyTable.FyItems;
            CurFyTable = fyTable;
            CurFyTableType = fyTable.FyListType;
            DoCalcSQFyList(_fyList);
        }

        private void DoCalcFyList(IEnumerable<FyItem> fyList)
        {            
            try
            {
                foreach (var item in fyList)
                {
                    // Every item, automatic or not, gets its YS flag from whether the table is a
                    // YsFy table.
                    _fyList.Find(item.Name).YS = CurFyTable.FyListType == FyTableType.YsFy;
                    // Items are recomputed in list order. An item that reads another one therefore
                    // sees this pass's value if that item comes earlier, and its old value if it
                    // comes later.
                    if (item.SelfFlag == 6)//自动计算
                        DoCalcFyItem(item);
                }
            }
            finally
            {
                // Cleared in finally, so CurrItem does not keep pointing at an item after the
                // pass, even when a calculation throws.
                _fyList.CurrItem = null;
            }
        }

        private void DoCalcSQFyList(IEnumerable<FyItem> fyList)
        {
            try
            {
                foreach (var item in fyList)
                {
                    if (item.SelfFlag == 6)//自动计算
                        DoCalcSQFyItem(item);
                }
            }
            finally
            {
                _fyList.CurrItem = null;
            }
        }

        //解决增加小型土石方工程后费率处理问题，如sl85
        private bool IsZjhz()
        {
            // True only for a GC project table with IsZJHZ set; this turns on the DJCLF, QY1 and
            // untaxed-value adjustments.
            return CurFyTable.HlProjectType == RaldaZa.QD2013.Model.HlProjectType.GC
            && CurFyTable.IsZJHZ;
        }

        /// <summary>
        /// Stores the base in fyItem.Jsjs by Gslx. Gssz serves as an expression, a sort index, an
        /// item name, a sub-code or a literal number. A Gslx that is not listed, such as 6, leaves
        /// Jsjs unchanged.
        /// </summary>
        public double DoCalcJsJs(FyItem fyItem,double shjgclhj)
        {
            _curFy = fyItem;
            switch (fyItem.Gslx)
            {
                case 0: //表达式
                    {
                        var exp = fyItem.Gssz;

                        // Example: DJCLF evaluates to 1000, XJSTFJCZHJ to 200 and shjgclhj is 300,
                        // which gives 1000 + 200 - 300 = 900. The match on DJCLF ignores case
                        // through ToUpper.
                        if (IsZjhz() && exp.ToUpper() == "DJCLF")//解决增加小型土石方工程后费率处理问题，如sl85
                        {
                            var xjstfjczhj = Convert.ToDouble(FyHlParser.Eval(CurFyTable, "XJSTFJCZHJ").Value);
                            fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, exp).Value) + xjstfjczhj - shjgclhj;
                        }
                        else
                        {
                            fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, exp).Value);
                        }
                    } break;
                case 1: //次序前费用总和(不含附加税).
                    {
                        // Convert.ToInt32 throws FormatException when Gssz does not hold an
                        // integer.
                        var sortindex = Convert.ToInt32(fyItem.Gssz);
                        var infos = new List<FyItem>();
                        for (var i = 0; i < _fyList.Count; i++)
                        {
                            var _item = _fyList[i] as FyItem;
                            // The test is <=, so items at the limit are summed too. Example: Gssz
                            // "3" collects the items with SortIndex 1, 2 and 3, including this
                            // item if its index is among them.
                            if (_item.SortIndex <= sortindex)
                            {
                                infos.Add(_fyList[i] as FyItem);
                            }
                        }

                        fyItem.Jsjs = _fyList.Calc(infos);
                    } break;
                case 2: //费用项
                    {
                        var curItem = _fyList.Find(fyItem.Gssz);
                        // A name that is not in the list gives 0. Otherwise the base is the Calc
                        // of the found item's children, with the call told whether the table is a
                        // BkFy table.
                        fyItem.Jsjs = curItem == null ? 0 : _fyList.Calc(curItem.GetChildItems(CurFyTable.FyListType == FyTableType.BkFy).ToList());
                    } break;
                case 3: //措施费项
                    {
                        switch (fyItem.Gssz)
                        {
                            case "1": //措施费总价
                                double jssz = 0;
                                if (_isAllowDownToAdjust)
                                {
                                    jssz = (double)FyHlParser.Eval(CurFyTable, "ZJS_SAVETO").Value;
                                }
                                else
                                {
                                    jssz = (double)FyHlParser.Eval(CurFyTable, "ZJS").Value;
                                }
                                fyItem.Jsjs = jssz;
                                break;
                            case "2": //分部分项计费基数(人工费+材料费+机械费)
                                fyItem.Jsjs = (double)FyHlParser.Eval(CurFyTable, "FBFXJFJS").Value;
                                break;
                            case "3": //表格类型为分部分项
                                if (IsZjhz() && fyItem.Name == "QY1")//解决增加小型土石方工程后费率处理问题，如sl85
                                {
                                    var xjstfjczhj = Convert.ToDouble(FyHlParser.Eval(CurFyTable, "XJSTFJCZHJ").Value);
                                    // Example: FBFXGCZJ 5000, XJSTFJCZHJ 200 and shjgclhj 300 give
                                    // 4500. Here both amounts are subtracted, whereas the DJCLF
                                    // case adds XJSTFJCZHJ.
                                    fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, "FBFXGCZJ").Value) - xjstfjczhj - shjgclhj;
                                }
                                else
                                    fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, "FBFXGCZJ").Value);
                                break;
                            case "4": //措施项人工费多种
                                // Inside case 3, Gslx is always 3, so the variable evaluated is
                                // always orgcsxrgf.
                                fyItem.Jsjs = (double)FyHlParser.Eval(CurFyTable, fyItem.Gslx == 3 ? "orgcsxrgf" : "").Value;
                                break;
                            // Any other Gssz leaves Jsjs unchanged.
                            default:
                                break;
                        }
                        
                    } break;
                case 4: //文件
                    {
                        fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, fyItem.Gssz).Value);
                    } break;
                case 5: //常规措施费
                    
                    // Takes the table's CykzjMonetary directly; no expression is evaluated.
                    fyItem.Jsjs = CurFyTable.CykzjMonetary;
                    break;
                case 7: //企业管理费和利润(GLF+LR)
                    fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, "QYGLFLR").Value);
                    break;
                case 8: //附加缺陷费
                    // Gssz holds a literal number in this case.
                    fyItem.Jsjs = Convert.ToDouble(fyItem.Gssz);
                    break;
                case 9: //计算表所有费用
                    fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, "CREATFY").Value);
                    break;
                case 10: //材料预算价格
                    fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, "cljsjg").Value);
                    break;
                case 11: //人材机单价
                    fyItem.Jsjs = Convert.ToDouble(FyHlParser.Eval(CurFyTable, "rcjldj").Value);
                    break;
            }
            // Returns the item's current Value (0 when null), not the base just stored;
            // DoCalcFyItem ignores the return value.
            return fyItem.Value ?? 0;
        }

        private void DoCalcFyItem(FyItem fyItem)
        {
            _curFy = fyItem;
            _fyList.CurrItem = fyItem;

            // DJCLF's value is read before anything is recomputed. When DJCLF itself is the item
            // being calculated, it therefore receives its own previous value.
            var djclfItem = _fyList.Find("DJCLF");
            DoCalcJsJs(fyItem, djclfItem == null ? 0 : djclfItem.Value ?? 0);
            
            var flRet = 0.0;
            switch (fyItem.Flsz)
            {         
                case 0: //费率为固定值
                    {
                        // An FLBDS rate expression takes precedence. Next comes the scheme rate
                        // looked up by XFL and item code. FlszValue is parsed, rounded to FLXS
                        // places, only when that lookup fails.
                        if (!string.IsNullOrEmpty(fyItem.FLBDS))
                            fyItem.Fx = Convert.ToDouble(FyHlParser.Eval(CurFyTable, fyItem.FLBDS).Value);
                        else
                        {
                            object flv;
                            if (FyProvider.GetFyFlByLb(CurFyTable.XFL, fyItem.Code, out flv))//获取方案费率
                            {
                                fyItem.Fx = Convert.ToDouble(flv);
                            }
                            else
                            {
                                fyItem.Fx = FyHlParser.Parse(fyItem.FlszValue, RoundData.FLXS);
                            }
                        }
                    } break;
                case 1: //按指定类型匹配费率
                    {
                        // With downward adjustment allowed, the base becomes the children's total
                        // and the method returns here. Neither the rate steps nor SetValue run for
                        // this item in that case.
                        if (_isAllowDownToAdjust)
                        {
                            double vals = 0;
                            foreach (var item in fyItem.GetChildItems(CurFyTableType == FyTableType.BkFy))
                            {
                                vals += item.TotalValue;
                            }

                            fyItem.Jsjs = vals;
                            return;
                        }
                        DoCalcAutoFl(fyItem);
                    } break;
                case 2: //取费用文件相应项的费率
                    {
                        // A parsed rate of 0 or less keeps the previous Fx.
                        flRet = FyHlParser.Parse(fyItem.FlszValue, RoundData.FLXS);
                        if (flRet > 0) fyItem.Fx = flRet;
                    } break;
                case 3: //人工费等于：人工费*费率
                    {
                        fyItem.Fx = CurFyTable.RgFl;
                    } break;
            }
            if (_fWsHj == 1)//按无税价格乘费率，只计税前价格部分
            {
                
                // Example: WSHJ 113, VATFL 0.13 and Fx 10 give 113 / 1.13 * 10 / 100 = 10.
                fyItem.Value = CurFyTable.WSHJ / (1 + CurFyTable.VATFL) * fyItem.Fx / 100; //无税价格乘以费率

                if (IsZjhz())
                {
                    // In IsZjhz tables the tax share of the base is added; for example, Jsjs 1000
                    // with VATFL 0.13 adds 130.
                    fyItem.Value = fyItem.Value + fyItem.Jsjs * CurFyTable.VATFL;//解决增加小型土石方工程后费率处理问题，如sl85
                }
            }

            // Reached on every path except the early return above. How Jsjs, Fx and Value are
            // combined is decided by FyItem.SetValue.
            fyItem.SetValue(_prjectRule);
        }

        private void DoCalcSQFyItem(FyItem fyItem)
        {
            // When XS is null the base is used unscaled.
            var sqXs = CurFyTable.XS;
            _curFy = fyItem;
            _fyList.CurrItem = fyItem;
            var jssz = 0.0;

            // Gslx 11 sums SQRGFCS, 12 sums SQJXSYFCS, 0 leaves the base at 0, and any other value
            // sums SQFYCS. Each entry's Expression is parsed with GetVarValue resolving its
            // variables.
            switch (fyItem.Gslx)
            {
                case 0: //表达式
                    break;
                case 11:
                    var sqrccs = CurFyTable.SQRGFCS;
                    jssz = sqrccs.Sum(t => Convert.ToDouble(FyHlParser.Parse(t.Expression, GetVarValue)));
                    break;
                case 12:
                    var sqjxcs = CurFyTable.SQJXSYFCS;
                    jssz = sqjxcs.Sum(t => Convert.ToDouble(FyHlParser.Parse(t.Expression, GetVarValue)));
                    break;
                default:
                    var sqfycs = CurFyTable.SQFYCS;
                    jssz = sqfycs.Sum(t => Convert.ToDouble(FyHlParser.Parse(t.Expression, GetVarValue)));
                    break;   
            }

            if (sqXs != null)
            {
                // Example: entries evaluating to 100 and 50 with Xs 1.2 give a base of 180.
                jssz = jssz * sqXs.Xs;
            }

            fyItem.Jsjs = jssz;

            // Only Flsz 1 and 3 change the rate here; every other setting keeps the item's
            // existing Fx.
            switch (fyItem.Flsz)
            {
                case 1: //按指定类型匹配费率
                    {
                        if (_isAllowDownToAdjust)
                        {
                            double vals = 0;
                            foreach (var item in fyItem.GetChildItems(CurFyTableType == FyTableType.BkFy))
                            {
                                vals += item.TotalValue;
                            }

                            fyItem.Jsjs = vals;
                            return;
                        }
                        DoCalcAutoFl(fyItem);
                    } break;
                case 3: //人工费等于：人工费*费率
                    {
                        fyItem.Fx = CurFyTable.RgFl;
                    } break;
            }

            if (_fWsHj == 1)//按无税价格乘费率，只计税前价格部分
            {
                
                fyItem.Value = CurFyTable.WSHJ / (1 + CurFyTable.VATFL) * fyItem.Fx / 100; //无税价格乘以费率

                if (IsZjhz())
                {
                    fyItem.Value = fyItem.Value + fyItem.Jsjs * CurFyTable.VATFL;//解决增加小型土石方工程后费率处理问题，如sl85
                }
            }

            fyItem.SetValue(_prjectRule);
        }

        private double DoCalcFySqItems(string exp)
        {
            return Convert.ToDouble(FyHlParser.Parse(exp, GetVarValue));
        }

        /// <summary>
        /// Sets Jsjs to the sum of the children's TotalValue. Fx becomes the percentage of that sum
        /// left after the last automatic child, rounded to FLXS places and never below 0.
        /// </summary>
        private void DoCalcAutoFl(FyItem fyItem)
        { 
            double vals = 0;
            foreach (var item in fyItem.GetChildItems(CurFyTableType==FyTableType.BkFy))
            {
                vals += item.TotalValue;
            }
            
            fyItem.Jsjs = vals;

            // A zero total sets Fx to 0 and stops here, before the division by vals.
            if (vals == 0)
            {
                fyItem.Fx = 0;
                return;
            }
            // Picks the automatic child (SelfFlag 6) with the highest SortIndex.
            FyItem item01 = fyItem.GetChildItems(CurFyTableType == FyTableType.BkFy).Where(t => t.SelfFlag == 6).OrderByDescending(t=>t.SortIndex).FirstOrDefault();

            double val = 0;
            if (item01 == null)
            {
                 // Without such a child, val / vals * 100 equals the current Fx, so the rate is
                 // only clamped at 0 and rounded.
                 val = vals * fyItem.Fx / 100.0;
            }
            else
            {
                // Example: the children total 200 and Calc of that child gives 150, so val is 50
                // and Fx becomes 50 / 200 * 100 = 25.
                val = vals - _fyList.Calc(item01);
            }
             fyItem.Fx = Math.Round(Math.Max(0, val / vals * 100), RoundData.FLXS);
        }

        private void DoCalcRgJc(FyItem fyItem)
        {
            var fbfxgcrgf = fyItem.ParentAsFyItem().GetFirstChildItem("RGF").TotalValue;
            var fbzcs = FyHlParser.Eval(CurFyTable, "UNIT00").Value.ToString();
            var gzjjc = FyHlParser.Eval(CurFyTable, "MONEY00").Value.ToString();

            // A UNIT00 of "0" is treated as 1 so that the division below does not divide by zero.
            if (fbzcs == "0") fbzcs = "1";

            // Example: RGF 5000, UNIT00 "0" read as 1, MONEY00 1000 and GCGS 2 give (5000 / 1 -
            // 1000) * 2 = 8000.
            fyItem.Value = (Convert.ToDouble(fbfxgcrgf) / Convert.ToDouble(fbzcs) - Convert.ToDouble(gzjjc)) * CurFyTable.GCGS;
        
        }


        #region var/sq func
        private object EvaluateHandler(string name)
        {
            double retd;
            switch (name)
            {                
                case "KGHJ"://全局规费合计
                    // KGHJ is the sum of five fee variables, each resolved through GetVarValue.
                    retd = GetVarValue("DED_AQWM_HJ") + GetVarValue("DED_QTSHF_HJ") + GetVarValue("DED_GYBD_HJ")
                            + GetVarValue("DED_ZLBD_HJ") + GetVarValue("ORG_GFF");
                    break;
                case "ZJHJ":
                    retd = _fyList.Calc();
                    break;
                default:
                    retd = GetVarValue(name);
                    break;
            }
            return retd;
        }


        private object EvaluateHandlerForFBQ(string name)
        {
            double retd;
            switch (name)
            {
         
                default:
                    retd = GetVarValue(name);
                    break;
            }
            return retd;
        }

        private double GetVarValue(string varname)
        {
            double retd;
            // A matching item in the table's own list wins. Only then is the name evaluated on the
            // table, with GetSQValue passed as a predicate that is true for names starting with
            // SQ.
            if (FindInFyLists(CurFyTable.FyItems, varname, out retd)) return retd;
            return Convert.ToDouble(FyHlParser.Eval(CurFyTable, varname, GetSQValue).Value);
        }

        private bool GetSQValue(string name)
        {
            return name.StartsWith("SQ");
        }


        private bool FindInFyLists(IEnumerable<FyItem> aItems, string name, out double value,bool isFbq=false)
        {
            var firstItem = aItems.FirstOrDefault();
            // With FyGSType 1, GCGS resolves to the rounded RawValue of the first item, walking
            // from the first list item, that the rule treats as QyGf. If there is none, the normal
            // search below runs.
            if (name == "GCGS" && firstItem != null && CurFyTable.FyGSType == 1)
            {
                var items = firstItem.GetChildItemsFromThis();
                foreach (FyItem item in items)
                {
                    if (_prjectRule.IsQyGf(item))
                    {
                        value = FyItem.RoundValue(item.RawValue, _prjectRule);
                        return true;
                    }
                 }
             }

            // The first item whose Name matches decides the result; later items with the same name
            // are not read.
            foreach (var item in aItems)
            {
                if (item.Name == name)
                {
                    // FBFXGCZJ and JSZ ignore the item's own value and return the rounded sum of
                    // _varProc.FbfxGcZjItems.
                    if (name == "FBFXGCZJ"|| name == "JSZ")
                    {
                        var vals = 0.0;
                        _varProc.FbfxGcZjItems.ForEach(t =>
                        {
                            vals += t.Value;
                        });
                        value = FyItem.RoundValue(vals);
                        return true;
                    }
                    if (name == "CSXMZJ" || name == "QTXMZJ" || name == "SB")
                    {
                        // Only automatic entries (Origin 1) are recalculated: CSXMZJ and QTXMZJ
                        // through the project rule, and SB by parsing the item's Description.
                        // Origin 2 gives 0 when isFbq is set, and every other case falls through
                        // to the stored value.
                        if (item.Origin == 1)//自动计算
                        {
                            var result = name == "CSXMZJ"
                                ? _prjectRule.CalcCSXMFYXJHJ()
                                : (name == "QTXMZJ"
                                    ? _prjectRule.CalcQTXMFYXJHJ()
                                    : FyHlParser.Parse(item.Description, GetVarValue));
                            value = result;
                            return true;
                        }
                        else if(item.Origin == 2 && isFbq)
                        {
                            value = 0;
                            return true;
                        }
                    }
                    // A GCGS name that gets here takes the FBFXGCZJ total through a second lookup,
                    // and the recursion ends because FBFXGCZJ is handled above. Without an
                    // FBFXGCZJ item, the stored GCGS value is used.
                    if (name == "GCGS")
                    {
                        double gczj;
                        if (FindInFyLists(aItems, "FBFXGCZJ", out gczj))
                        {
                            value = FyItem.RoundValue(gczj);
                            return true;                               
                        }
                    }
                    value = item.Value ?? 0;
                    return true;
                }
            }

            // A name not in the list yields 0 and false, so GetVarValue falls back to Eval.
            value = 0;
            return false;
        }
        #endregion

    }
}
