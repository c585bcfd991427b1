/*
 * Runs a document's fee and indicator rules catalog by catalog through a VariableProc evaluator.
 * Calc puts the 其他项 catalog first and the 分部分项 catalog second. It then runs each catalog's active
 * rules one at a time: every rule gets a fresh ZbCalcInfoStack and goes through AsynCalc, and Calc
 * waits on the shared QdCalcHelper._pauseEvent before starting the next. AsynCalc resets that
 * event, loads the catalog's fee rows and hands off to DoCalcInfoJzmj, which updates rule status
 * and GlobOptions._dicZt, scales the cached OnValue, recalculates the document and messages the
 * main form. The evaluate handlers resolve a variable name from GcFyDic first and from fee lists
 * second.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDBusiness;
using GcZjZbApp.计算.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

namespace GcZjZbApp.计算
{
    public class Calctor
    {
        /// <summary>
        /// Expression processor whose EvaluateFun is bound to EvaluateHandler in the constructor;
        /// AsynCalc swaps in any non-null processor it is given.
        /// </summary>
        private VariableProc _varProc;
        private GcKeyValueList<GcEnvItem> _envItemList;
        private List<EnvItemList> _catItemList;
        private GcEnvItem _curGkInfo;
        private 计算.CalctorGcgkInfo _calcInfo;
        private IEnumerable<CalctorGcgkInfo> _calcInfoList;
        private readonly Stack<GcEnvItem> _calcingItems = new Stack<GcEnvItem>();
        private Document _doc;
        /// <summary>
        /// Source of catalogs, rules, GcFyDic and EnvItemLists; the constructor sets it, and each
        /// Calc call replaces it together with _doc.
        /// </summary>
        private ZbHlTotalRuleTable _hlTotalRuleTable;
        /// <summary>
        /// Per-rule accumulator shared by AsynCalc and DoCalcInfoJzmj; Calc assigns one before each
        /// rule, and DoCalcInfoJzmj gives it an empty CalcedInfo at the start of every rule.
        /// </summary>
        private ZbCalcInfoStack _calcInfoStack;
       
        /// <summary>
        /// 初始化设置
        /// </summary>
        /// <param name="document"></param>
        /// <param name="hlTotalRule"></param>
        public Calctor(Document document, ZbHlTotalRuleTable hlTotalRule)
        {
            _doc = document;
            _hlTotalRuleTable = hlTotalRule;
            (_doc.QdXm as GcBill).IsCalBeforeGetModel = true;
            _varProc = new VariableProc();
            // The processor's name lookups go through EvaluateHandler, which reads whatever
            // _hlTotalRuleTable and _envItemList hold at evaluation time, so a later Calc call
            // changes what it resolves.
            _varProc.EvaluateFun += new EvaluateEventHandler(this.EvaluateHandler);
        }

        /// <summary>
        /// Each stack is tied to the current rule table; with a null table the stack gets neither
        /// an inner stack nor a cache.
        /// </summary>
        public ZbCalcInfoStack NewCalcInfoStack()
        {
            return new ZbCalcInfoStack(_hlTotalRuleTable);
        }

        /// <summary>
        /// 计算/重用构造函数 同步计算
        /// </summary>
        /// <param name="document"></param>
        /// <param name="hlTotalRule"></param>
        public void Calc(Document document, ZbHlTotalRuleTable hlTotalRule)
        {
            // Document and table are rebound on every call so one Calctor can be reused. An
            // EvalError escaping the loop is logged and shown to the user with its expression; any
            // other exception is only logged, and the remaining catalogs are then not calculated.
            try
            {
                _doc = document;
                this._hlTotalRuleTable = hlTotalRule;
                (this._doc.QdXm as GcBill).IsCalBeforeGetModel = true;
                var catalogs = hlTotalRule.Catalogs.ToList();
                // With one catalog or none, the method returns before any rule runs.
                if (catalogs.Count <= 1) return;
                //优先计算分部分项
                var fbfxZbHlCalcRule = (from c in catalogs where c.BillType == BillTypeEnum.分部分项 select c).FirstOrDefault();
                if (fbfxZbHlCalcRule != null)
                {
                    catalogs.Remove(fbfxZbHlCalcRule);
                    var list = new List<GcCatalog>();
                    list.Add(fbfxZbHlCalcRule);
                    list.AddRange(catalogs);
                    catalogs = list;
                }
                //优先计算其他项
                var qtxmCatalogRule = (from c in catalogs where c.BillType == BillTypeEnum.其他项 select c).FirstOrDefault();
                // Both moves put their catalog at the front, so the later one wins: [措施项, 分部分项,
                // 其他项] becomes [其他项, 分部分项, 措施项], and the rest keep their order.
                if (qtxmCatalogRule != null)
                {
                    catalogs.Remove(qtxmCatalogRule);
                    var list = new List<GcCatalog>();
                    list.Add(qtxmCatalogRule);
                    list.AddRange(catalogs);
                    catalogs = list;
                }
                foreach (var catalog in catalogs)
                {
                    // 处理当前目录相关的计算逻辑
                    var calRules = (from r in hlTotalRule.ZbHlCalcRuleItems
                                    where (r.Gcgk_Guid == catalog.Guid
                                    && r.Cxzt == true
                                    )
                                    select r);
                    // Rules of this catalog need Cxzt and either Zt or Cx. They are gathered by
                    // BillType 0, then 分部分项, 措施项 and 其他项, so within a catalog those bill types run
                    // in that order. Union drops repeated entries, and a rule of any other
                    // BillType does not run.
                    var calcRules1 = calRules.Where(x => x.Zt == true || x.Cx == true).ToList().Where(n => n.BillType == 0);
                    var calcRules2 = calRules.Where(x => x.Zt == true || x.Cx == true).ToList().Where(n => n.BillType == BillTypeEnum.分部分项);
                    var calcRules3 = calRules.Where(x => x.Zt == true || x.Cx == true).ToList().Where(n => n.BillType == BillTypeEnum.措施项);
                    var calcRules4 = calRules.Where(x => x.Zt == true || x.Cx == true).ToList().Where(n => n.BillType == BillTypeEnum.其他项);
                    var ruleslist = calcRules1.Union(calcRules2).Union(calcRules3).Union(calcRules4);
                    foreach (var rule in ruleslist)
                    {
                        // 检查计算条件
                        if (!rule.AllowCalc || rule.XmRuleItem == null)
                            continue;
                        // A fresh stack per rule; it is disposed after the rule whether or not the
                        // rule had an expression.
                        var calcInfoStack = NewCalcInfoStack();
                        // 检查计算项是否存在并执行计算
                        if (rule.ZbExpress != null)
                        {
                            try
                            {
                                // Removes every 单价 from the rule's own ExpressStr, so the change
                                // stays on the rule object after this run.
                                if (rule.IsGenZjCsToolStripMenuItem == 1)
                                {
                                    rule.ExpressStr = rule.ExpressStr.Replace("单价", "");
                                }
                                // AsynCalc keeps a stack only when its Rules is set; this new
                                // stack has no Rules, so AsynCalc replaces it with another new
                                // one.
                                _calcInfoStack = calcInfoStack;
                                this.AsynCalc(_varProc, catalog, rule);
                            }
                            catch (EvalError ex)
                            {
                                // 将错误信息写入日志文件，供工程师检查
                                NlogHelper.Error(rule.ExpressStr, ex as Exception);
                            }
                            // Blocks until the pause event is resumed; AsynCalc resets it at entry
                            // and resumes it on each return path, so the next rule waits for this
                            // one. An EvalError from the rule is logged against its expression
                            // text and the loop carries on.
                            QdCalcHelper._pauseEvent.WaitOne();
                        }
                        calcInfoStack.Dispose();
                        calcInfoStack = null;
                    }
                }
            }
            catch (EvalError evalError)
            {
                NlogHelper.Error("计算错误", evalError as Exception);
                CtMessageBox.Show("计算出错,请联系技术客服,详细信息请参考DEBUG下的日志!", "计算名称:" + evalError.Expression.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                NlogHelper.Error("计算错误", ex as Exception);
            }
        }

        /// <summary>
        /// Runs one rule for one catalog. It first resets the shared pause event and waits on its
        /// PauseEvent, then picks a processor and stack, loads the catalog's fee rows and calls
        /// DoCalcInfoJzmj, resuming the event before each return. A null aVarProc keeps the current
        /// _varProc, which is how the queued tasks call it.
        /// </summary>
        public void AsynCalc(VariableProc aVarProc, GcCatalog catalog, ZbHlCalcRuleItem ruleItem)
        {
            QdCalcHelper._pauseEvent.Reset();
            QdCalcHelper._pauseEvent.PauseEvent.WaitOne();
            if (aVarProc != null) _varProc = aVarProc;
            _calcInfoStack = (_calcInfoStack != null && _calcInfoStack.Rules != null) ? _calcInfoStack : NewCalcInfoStack();
            {
                // An empty row list ends the rule without calculating; a null list, which comes
                // from a null catalog, does not stop it.
                _catItemList = GetEnvItemListSafe(catalog);
                if ((_catItemList != null) && (_catItemList.Count <= 0))
                {
                    QdCalcHelper._pauseEvent.Resume();
                    return;
                }
                // Rules whose whatToCalc equals GlobOptions._calMemory are skipped here.
                if (ruleItem.whatToCalc == GlobOptions._calMemory)
                {
                    QdCalcHelper._pauseEvent.Resume();
                    return;
                }
                DoCalcInfoJzmj(catalog, ruleItem);
            }
            QdCalcHelper._pauseEvent.Resume();
        }

        /// <summary>
        /// Returns the rule table's EnvItemLists whose TagGuid matches the catalog, or null for a
        /// null catalog. A row is kept when IsJg is 0 or TotalValue is non-zero; a zero-valued row
        /// with IsJg not 0 survives only under the name incomeTax. E.g. a row with IsJg 1,
        /// TotalValue 0 and Name "x" is dropped, but the same row named incomeTax is kept.
        /// </summary>
        private List<EnvItemList> GetEnvItemListSafe(GcCatalog catalog)
        {
            if (catalog == null) return null;

            var fyitems = _hlTotalRuleTable.EnvItemLists
                .Where(item => item.TagGuid == catalog.TagGuid)
                .ToList();

            // 费用过滤:incomeTax费用行强制计算
            fyitems = fyitems.Where(item =>
                (item.IsJg == 0 || item.TotalValue != 0) ||
                (item.TotalValue == 0 && item.Name == "incomeTax")
            ).ToList();

            // For the vw_ProjectInfo view, rows without codes are kept.
            if (_hlTotalRuleTable.RequestViewName == "vw_ProjectInfo") return fyitems;

            // Walking backwards lets RemoveAt drop rows without shifting the ones still to visit;
            // a row with neither Code nor TotalCode could not be matched by FindItem.
            for (int i = fyitems.Count - 1; i >= 0; i--)
            {
                var item = fyitems[i];
                // 检查Code和TotalCode是否都为空
                if (string.IsNullOrEmpty(item.Code) && string.IsNullOrEmpty(item.TotalCode))
                {
                    // Code相关属性为空时,删除该项
                    fyitems.RemoveAt(i);
                }
            }
            return fyitems;
        }

        /// <summary>
        /// Carries one rule from 计算 to 完成. The rule id is first registered as unfinished in
        /// GlobOptions._dicZt. The cached OnValue is then scaled according to the rule flags and
        /// the view, status and flag are set to done, the document is recalculated and the form is
        /// messaged.
        /// </summary>
        private void DoCalcInfoJzmj(GcCatalog catalog, ZbHlCalcRuleItem rule)
        {
            // TryAdd leaves an existing entry as it is, and TryUpdate only turns false into true,
            // so a rule already marked finished stays true.
            GlobOptions._dicZt.TryAdd(rule.ZbId, false);
            rule.DjCalcStatu.SetValue = RuleStatu.计算;
            _calcInfoStack.CacheInfos = new CalcedInfo();
            //计算前预先把所有变量,数值等计算后返回
            //如果该规则是汇总值,也就是要汇总的,则不会走普通计算流程
            if (((rule.HzType == 0) || (rule.Cid == "分部分项"))
                  && (catalog.IsDecompositionItems == false
                     || (catalog.ToPartItemMode.Value == false && catalog.ParentID.Value != 0)))
            {
                // Runs only for non-summary rules (HzType 0) or 分部分项 rules. The catalog must also
                // be either not decomposed, or a child (ParentID not 0) with ToPartItemMode false.
                BeforeCalc(_envItemList);
            }
            // calType is _calAll when whatToCalc equals it, otherwise _calSelected. With both
            // MrFeeRate and IsGenZjCsToolStripMenuItem at 1, the switch picks by number: 1 runs
            // CalcAllCsLogFee, 2 runs CalcChecktedCsLogFee, and any other value runs neither.
            if (rule.MrFeeRate == 1 && rule.IsGenZjCsToolStripMenuItem == 1)
            {
                // E.g. an OnValue of 100 with Dj1 1.2 becomes 120.
                _calcInfoStack.CacheInfos.OnValue *= (_doc.QdXm as GcBill).Dj1;
                rule.DjCalcStatu.SetValue = RuleStatu.完成;
                GlobOptions._dicZt.TryUpdate(rule.ZbId, true, false);
                var calType = rule.whatToCalc == GlobOptions._calAll ? GlobOptions._calAll : GlobOptions._calSelected;
                switch (calType)
                {
                    case 1: QdCalcHelper.CalcAllCsLogFee(_doc, rule); break;
                    case 2: QdCalcHelper.CalcChecktedCsLogFee(_doc, rule); break;
                }
            }
            else
            {
                if (QdCalcHelper.RequestViewName == "vw_Rcj")
                {
                    // For vw_Rcj, OnValue is rescaled by Dj1 / Dj4_Gfjs: 100 × 1.1 / 2 = 55. A
                    // Dj4_Gfjs of 0 gives infinity or NaN under double division.
                    _calcInfoStack.CacheInfos.OnValue = _calcInfoStack.CacheInfos.OnValue * ((_doc.QdXm as GcBill).Dj1) / ((_doc.QdXm as GcBill).Dj4_Gfjs);
                }
                rule.DjCalcStatu.SetValue = RuleStatu.完成;
                GlobOptions._dicZt.TryUpdate(rule.ZbId, true, false);
            }
            // The recalculation happens before the messages, so the form refreshes against updated
            // values.
            _doc.Recalc(StepProcEnum.LogicalCalc);
            
            // Two messages go to the stored form handle in this order, WMel_FormFresh then
            // WM_QdCalc, both with zero parameters.
            QdCalcHelper.SendMessage(QdCalcHelper._formHandle, QdCalcHelper.WMel_FormFresh, 0, 0);
            QdCalcHelper.SendMessage(QdCalcHelper._formHandle, QdCalcHelper.WM_QdCalc, 0, 0);
        }

        /// <summary>
        /// 获取参与计算的不重复目录
        /// </summary>
        /// <returns></returns>
        private List<GcCatalog> GetUniqueCatalogsForCalculation()
        {
            // 1. 获取当前工程下所有的ZbHL计算规则项
            var calcRules = (from r in _hlTotalRuleTable.ZbHlCalcRuleItems
                             where (
                             r.Cxzt == true
                             )
                             select r).ToList();

            // 2. 创建一个HashSet来存储已添加的项目的Guid，实现O(1)复杂度的快速查找
            var addedCatalogGuids = new HashSet<string>();
            // Catalogs come out in the order of the first Cxzt rule naming each Gcgk_Guid. A guid
            // is recorded even when no catalog matches it, so it is looked up only once and adds
            // nothing.
            var resultCatalogs = new List<GcCatalog>();

            // 3. 遍历所有规则，按顺序添加到结果列表中
            foreach (var rule in calcRules)
            {
                // 尝试将项目Guid添加到集合中
                // 如果返回true，说明是第一次遇到这个Guid，需要将其整个项目添加到结果中
                if (addedCatalogGuids.Add(rule.Gcgk_Guid))
                {
                    var project = _hlTotalRuleTable.Catalogs.Find(f => f.Guid == rule.Gcgk_Guid);
                    if (project != null)
                    {
                        resultCatalogs.Add(project);
                    }
                }
            }
            return resultCatalogs;
        }

        private object CatEvaluateHandler(string name)
        {
            object result;
            // Lookup order is the GcFyDic value, then the TotalValue of a row in _doc.FyItemList,
            // then one in _doc.FbFyItemList; the result is null when no source yields a value.
            var flag = !_hlTotalRuleTable.GcFyDic.TryGetValue(name, out var value);
            if (flag)
            {
                flag = !FindInFyListsByEnvlist(_doc.FyItemList, name, out var d);
                if (flag)
                {
                    flag = !FindInFyListsByEnvlist(_doc.FbFyItemList, name, out var d2, false);
                    if (flag)
                    {
                        result = null;
                    }
                    else
                    {
                        result = d2;
                    }
                }
                else
                {
                    result = d; //费用项.
                }
            }
            else
            {
                //工程量清单
                result = value.Value;
            }
            return result;
        }

        /// <summary>
        /// A row counts as missing when it is not found, or when IsJg is 0 and TotalValue is 0;
        /// value then stays 0. With isFbq the value is FbvalueDJ and success needs FbIsJg 1;
        /// otherwise TotalValue is returned.
        /// </summary>
        private bool FindInFyListsByEnvlist(List<EnvItemList> lists, string name, out double value, bool isFbq = false)
        {

            value = 0;
            var eiList = FindItem(lists, name);
            bool notFounded = eiList == null || (eiList.IsJg == 0 && eiList.TotalValue == 0);

            if (notFounded) return false;

            if (isFbq == true)
            {
                value = eiList.FbvalueDJ;
                return eiList.FbIsJg == 1;
            }
            else
            {
                return (value = eiList.TotalValue) == eiList.TotalValue;
            }
        }

        /// <summary>
        /// Code matches take precedence over TotalCode matches. For rows B (TotalCode "x") followed
        /// by A (Code "x"), "x" returns A although B comes first. A null list makes FirstOrDefault
        /// throw ArgumentNullException.
        /// </summary>
        private static EnvItemList FindItem(List<EnvItemList> fyItems, string code)
        {
            var item = fyItems.FirstOrDefault(new Func<EnvItemList, bool>(delegate (EnvItemList items)
            {
                var flag = items.Code == code;
                return flag;
            }));
            if (item == null)
            {
                item = (from items in fyItems
                        where items.TotalCode == code
                        select items).FirstOrDefault();
            }
            return item;
        }

        private void BeforeCalcJzmj()
        {
        }
        /// <summary>
        /// 计算前做的处理,把所有的电子表格变更关联数据模型
        /// </summary>
        /// <param name="items"></param>
        private void BeforeCalc(GcKeyValueList<GcEnvItem> items)
        {
        }

        private void AfterCalc()
        {
        }

        //条件语句 true false
        private object EvaluateHandler(string name)
        {
            // Callback for the processor: GcFyDic first, then _envItemList through FindInFyLists.
            // When _envItemList is null the lookup goes straight to null, meaning the name is
            // unknown.
            double num;
            object result;
            var flag = !this._hlTotalRuleTable.GcFyDic.TryGetValue(name, out var value);
            if (flag)
            {
                var d = 0.0;
                flag = this._envItemList == null || !FindInFyLists(this._envItemList, name, out d);
                if (flag)
                {
                    var d2 = 0.0;
                    flag = this._envItemList == null || !FindInFyLists(this._envItemList, name, out d2, false);
                    if (flag)
                    {
                        result = null;
                    }
                    else
                    {
                        result = d2;
                    }
                }
                else
                {
                    result = d; //是费用项
                }
            }
            else
            {
                num = value.Value;
                result = num;
            }
            return result;
        }


        /// <summary>
        /// A found item with TotalValue 0 still counts as missing. With isFbq the item's Value is
        /// returned and success needs IsJg 1; otherwise TotalValue is returned with success.
        /// </summary>
        private bool FindInFyLists(GcKeyValueList<GcEnvItem> aItems, string name, out double value, bool isFbq = false)
        {
            value = 0;
            var item = FindItem(aItems, name);
            var flag = (item == null) || (item.TotalValue == 0);//费用项
            bool result;
            if (flag)
            {
                result = false;
            }
            else
            {
                var flag2 = isFbq;
                if (flag2)
                {
                    value = item.Value;
                    result = item.IsJg == 1;
                }
                else
                {
                    var totalValue = item.TotalValue;
                    value = totalValue;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Same precedence as the EnvItemList overload: a Code match first, then the first
        /// TotalCode match.
        /// </summary>
        private static GcEnvItem FindItem(GcKeyValueList<GcEnvItem> fyItems, string code)
        {
            var item = fyItems.FirstOrDefault((GcEnvItem items) => items.Code == code);
            if (item == null)
            {
                item = (from items in fyItems
                        where items.TotalCode == code
                        select items).FirstOrDefault<GcEnvItem>();
            }
            return item;
        }

        private void ReplaceCurGkItems(GcKeyValueList<GcEnvItem> p)
        {
            var envItem = this._curGkInfo;
            var flag = envItem == null;
            if (!flag)
            {
                // Replaces rather than appends; nothing happens while _curGkInfo is null.
                envItem.Items.Clear();
                envItem.Items.AddRange(p);
            }
        }
        // 预编译规则类（使用ZbHlCalcRuleItem.ZbExpress）
        private class CompiledRule
        {
            public ZbHlCalcRuleItem OriginalRule { get; set; }
            public object CompiledExpression { get; set; }
            public System.Reflection.PropertyInfo PropertyInfo { get; set; }
        }
    }



    /// <summary>
    /// 计价计算中的ZB.  GCGK和DZBZ的结合对象,主要是用途分类存放.
    /// </summary>
    [Serializable]
    public class CalctorGcgkInfo
    {
        /// <summary>
        /// XML serialization writes BH, MC, BL and JSS as attributes named ID, Caption, Key and
        /// Calculate, and Name under its own name. HJ, which has no attribute mark, is written as a
        /// child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("ID")]
        public string BH { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Caption")]
        public string MC { get; set; }

        #region 用于保存汇总的项目
        [System.Xml.Serialization.XmlAttribute("Key")]
        public string BL { get; set; }

        [System.Xml.Serialization.XmlAttribute("Calculate")]
        public string JSS { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// 合计
        /// </summary>
        public double HJ { get; set; }
        #endregion
    }
}
