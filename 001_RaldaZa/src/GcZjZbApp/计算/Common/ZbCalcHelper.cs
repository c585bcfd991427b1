/*
 * Queues a catalog's fee rules for calculation and prepares formula rows in a document's
 * EnvItemLists. Calc selects the catalog's rules and queues each allowed rule that is in 等待 as a
 * PriorityTask on QdCalcHelper.CalcTaskQueue; each task builds a Calctor through
 * QdCalcHelper.NewCalctor and runs its AsynCalc. Rules in any other state are reset to wait
 * instead. DoCalcGsFyCx walks the document's rules: formulas written as name=expression replace
 * rows by name and add generated DSL rows, while the others add zl and sc rows keyed
 * TagGuid#FbCode. The static helpers split an expression into the operand keys it uses.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace GcZjZbApp.计算.Common
{
    /// <summary>
    /// 指标费用计算辅助类
    /// </summary>
    public class ZbCalcHelper : ICalctorHelper
    {
        /// <summary>
        /// Taken from the catalog's document and fixed for the helper's lifetime.
        /// </summary>
        public readonly ZbHlTotalRuleTable _hlTotalRuleTable;
        private Document _doc;

        /// <summary>
        /// catalog.Doc must be a Document; otherwise the as-cast yields null and reading
        /// HlTotalRule throws NullReferenceException.
        /// </summary>
        public ZbCalcHelper(GcCatalog catalog)
        {
            this._doc = (catalog.Doc as Document);
            this._hlTotalRuleTable = (catalog.Doc as Document).HlTotalRule;
        }
        public void Calc(GcCatalog catalog, bool isCalAll = false)
        {
            AsynCalc(catalog, isCalAll);
        }
        private void AsynCalc(GcCatalog catalog, bool isCalAll)
        {
            // With isCalAll every rule of the catalog is taken, otherwise only those with Zt. The
            // query is lazy and is stored as the stack's Rules, so each enumeration re-reads the
            // current rule states.
            var calcRules = _hlTotalRuleTable.ZbHlCalcRuleItems.Where(n => n.Gcgk_Guid == catalog.Guid && (isCalAll == true ? true : n.Zt == true));
            if (calcRules == null) return;
            var calcInfoStack = NewCalcInfoStack();
            calcInfoStack.Rules = calcRules;
            foreach (var rule in calcRules)
            {
                if (!rule.AllowCalc) continue;
                // For vw_ProjectBill, on 措施项 catalogs with Id above 4, QdIsDj rules have $[单价]
                // rewritten to $[工程量] in the rule itself, so later runs see the rewritten
                // expression.
                if (QdCalcHelper.RequestViewName == "vw_ProjectBill")
                {
                    if (catalog.Id.HasValue && catalog.Id.Value > 4 && catalog.BillType == BillTypeEnum.措施项 && rule.QdIsDj == true && rule.ExpressStr.Contains("$[单价]"))
                    {
                        rule.ExpressStr = rule.ExpressStr.Replace("$[单价]", "$[工程量]");
                    }
                }
                if (rule.DjCalcStatu.Status == RuleStatu.等待)
                {
                        // Rules of 其他项, 材料汇总 or 设备汇总, and 措施项 rules with QdCallBack whose Id is
                        // not 4, get priority 3; all others get 4.
                        var when = rule.BillType == BillTypeEnum.其他项 || rule.BillType == BillTypeEnum.材料汇总 || rule.BillType == BillTypeEnum.设备汇总 ||
                        (rule.BillType == BillTypeEnum.措施项 && rule.QdCallBack && rule.Id != 4);

                    // The task captures catalog and rule and passes a null processor, so AsynCalc
                    // keeps the new Calctor's current _varProc.
                    QdCalcHelper.CalcTaskQueue.Enqueue(new PriorityTask(priority: when == true ? 3 : 4, new Action(() =>
                    {
                        Debug.WriteLine($"ZbCalcHelper.cs priorityTask for {rule.CalcField} for {rule.View_Name} started at {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} priority 3");
                        QdCalcHelper.NewCalctor((d) => d.AsynCalc(null, catalog, rule), catalog);
                        Debug.WriteLine($"ZbCalcHelper.cs priorityTask for {rule.CalcField} for {rule.View_Name} completed at {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}");
                    })));
                }
                else
                {
                    // A rule not in 等待 is not queued in this pass; ToWait only puts it back so
                    // that a later pass can queue it.
                    rule.DjCalcStatu.ToWait();
                }
            }
            Trace.WriteLine($"{QdCalcHelper._selectedRow.Project_Name} completed at {DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}");
            calcInfoStack.Dispose();
            calcInfoStack = null;
        }

        /// <summary>
        /// Runs the action against a fresh Calctor; an EvalError is dropped without logging, and
        /// any other exception reaches the caller.
        /// </summary>
        private void NewCalctor(Action<Calctor> action)
        {
            try
            {
                var c = new Calctor(_doc, _hlTotalRuleTable);
                action(c);
                action = delegate { };  // 为节省内存，只能通过这种方式释放Calctor实现的几个接口
                c = null;
            }
            catch (EvalError)
            {
            }
        }

        private Calctor NewCalctor()
        {
            var c = new Calctor(_doc, _hlTotalRuleTable);
            return c;
        }

        /// <summary>
        /// 计算前换算公式
        /// 如果有比值,那么按比值转换,如果没有比值,本身取公式本身.
        /// </summary>
        /// <param name="doc"></param>
        public void DoCalcGsFyCx(Document doc)
        {
            doc.ReadySchemaChange();

            // list tracks rules that already produced = formula rows, one per BillType. list2 and
            // list4 collect generated rows that join envItems only after the loop, so name lookups
            // inside the loop never see them.
            List<ZbHlCalcRuleItem> list = new List<ZbHlCalcRuleItem>();
            List<EnvItemList> list2 = new List<EnvItemList>();
            List<ZbHlCalcRuleItem> list3 = new List<ZbHlCalcRuleItem>();
            List<EnvItemList> list4 = new List<EnvItemList>();
            List<GsFyCx> list5 = new List<GsFyCx>();

            var envItems = doc.EnvItemLists;

            foreach (ZbHlCalcRuleItem zbHlCalcRuleItem in doc.HlTotalRule.ZbHlCalcRuleItems)
            {
                if (zbHlCalcRuleItem.Gcgk.IsVisibleForCalc)
                {
                    // This is a break: the first visible rule without DCXM ends the scan, and rows
                    // gathered until then are still appended below.
                    if (zbHlCalcRuleItem.DCXM == null)
                    {
                        break;
                    }
                    // Formulas with '=' are read as name=expression; array[1] holds only the text
                    // up to a second '=', if there is one.
                    if (zbHlCalcRuleItem.DCXM.ZbExpressStr.Contains('='))
                    {
                        string[] array = zbHlCalcRuleItem.DCXM.ZbExpressStr.Split('=');
                        var str = QdCalcHelper.GetExpressKey(array[0]);
                        // An existing row with the key's Name is removed first; only the first
                        // such row goes.
                        if (envItems.Exists(f => f.Name == str.Name))
                        {
                            envItems.Remove(envItems.FirstOrDefault(f => f.Name == str.Name));
                        }
                        // Only the first handled rule of a BillType adds rows; later rules of that
                        // BillType still remove their named row but add nothing. A rule that
                        // matches none of the three cases below is not recorded, so another rule
                        // of its BillType can still add rows.
                        if (list.All((ZbHlCalcRuleItem f) => f.BillType != zbHlCalcRuleItem.BillType))
                        {
                            // 企业管理费基础 gets one row named qyglf whose Code is the group's
                            // IdFullPath#key.
                            if (zbHlCalcRuleItem.DCXM.Name == "企业管理费基础")
                            {
                                list2.Add(new EnvItemList
                                {
                                    FbCode = str.Name,
                                    DataType = AnalysisType.DSL,
                                    HL = HLEnum.人材机企业管理费费用free,
                                    Caption = array[0],
                                    Expression = array[1],
                                    TagGuid = zbHlCalcRuleItem.Gcgk.TagGuid,
                                    Name = "qyglf",
                                    Code = zbHlCalcRuleItem.Gcgk.IdFullPath + "#" + str.Name,
                                });
                                list.Add(zbHlCalcRuleItem);
                                continue;
                            }
                            // lrSumX is tested before lrSum because any name containing lrSumX
                            // also contains lrSum. E.g. key "abc_lrSumX" adds a csxmflrx row and
                            // an fbfxflrx row, and records "abc_lrSum" with code
                            // IdFullPath#abc_lrSum in list5.
                            var flag = str.Name.Contains("lrSumX");//后面的大写x
                            if (flag)
                            {
                                list4.Add(new EnvItemList
                                {
                                    FbCode = str.Name,
                                    DataType = AnalysisType.DSL,
                                    HL = HLEnum.措施项目费lrxfree,
                                    Caption = "措施项目费(除去利润)",
                                    Expression = array[1],
                                    TagGuid = zbHlCalcRuleItem.Gcgk.TagGuid,
                                    Name = "csxmflrx",
                                    Code = zbHlCalcRuleItem.Gcgk.IdFullPath + "#" + str.Name
                                });
                                list3.Add(zbHlCalcRuleItem);
                                var name = zbHlCalcRuleItem.Gcgk.IdFullPath + "#" + str.Name;
                                var lrX = new GsFyCx()
                                {
                                    Expression = str.Name,
                                    ExpressionFbx = name
                                };
                                // This second row's Expression is the key itself, and it shares
                                // the Code of the row above.
                                list4.Add(new EnvItemList
                                {
                                    FbCode = str.Name,
                                    DataType = AnalysisType.DSL,
                                    HL = HLEnum.分部分项目费lrxfree,
                                    Caption = array[0],
                                    Expression = lrX.Expression,
                                    TagGuid = zbHlCalcRuleItem.Gcgk.TagGuid,
                                    Name = "fbfxflrx",
                                    Code = lrX.ExpressionFbx
                                });
                                var lr = str.Name.Replace("lrSumX", "lrSum");
                                var fbfxlrx = zbHlCalcRuleItem.Gcgk.IdFullPath + "#" + lr;
                                list5.Add(new GsFyCx
                                {
                                    Expression = lr,
                                    ExpressionFbx = fbfxlrx
                                });
                                list.Add(zbHlCalcRuleItem);
                                continue;
                            }
                            // Keys with lrSum but not lrSumX get a single fbfxflr row carrying the
                            // formula's right side.
                            var flag2 = str.Name.Contains("lrSum");//后面的小写x
                            if (flag2)
                            {
                                list5.Add(new GsFyCx
                                {
                                    Expression = str.Name,
                                    ExpressionFbx = zbHlCalcRuleItem.Gcgk.IdFullPath + "#" + str.Name
                                });
                                list2.Add(new EnvItemList
                                {
                                    FbCode = str.Name,
                                    DataType = AnalysisType.DSL,
                                    HL = HLEnum.分部分项目费lrfree,
                                    Caption = array[0],
                                    Expression = array[1],
                                    TagGuid = zbHlCalcRuleItem.Gcgk.TagGuid,
                                    Name = "fbfxflr",
                                    Code = zbHlCalcRuleItem.Gcgk.IdFullPath + "#" + str.Name
                                });
                                list.Add(zbHlCalcRuleItem);
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // cx and fycx come from the same query, so they start as the same row or
                        // are both null.
                        var cx = envItems.FirstOrDefault(f => f.Name == zbHlCalcRuleItem.DCXM.FbCode);
                        var fycx = envItems.FirstOrDefault(f => f.Name == zbHlCalcRuleItem.DCXM.FbCode);
                        var other = zbHlCalcRuleItem.Gcgk.GrpIndex == 3 ? true : false;
                        var gcgk = zbHlCalcRuleItem.Gcgk;
                        // Climbs while the parent's GrpIndex differs from the rule's own group.
                        // For a rule group in G2 whose parent P is in G1 and whose grandparent Q
                        // is in G2, it stops at P.
                        while (gcgk.Parent != null && zbHlCalcRuleItem.Gcgk.GrpIndex != gcgk.Parent.GrpIndex)
                        {
                            gcgk = gcgk.Parent;
                        }
                        // A zl row is added when no row carries that Name, or when the found row's
                        // ParentTagGuid differs from the ancestor's TagGuid; a mismatch therefore
                        // adds another row with the same Name.
                        if (fycx == null || fycx.ParentTagGuid != gcgk.TagGuid)
                        {
                            // GuidConvert of the ancestor's TagGuid is used only for FbCode "5x"
                            // outside GrpIndex 3 groups and not under khzby; in every other case
                            // ParentTagGuid is "0".
                            var guid = zbHlCalcRuleItem.DCXM.FbCode == "5x" && other == false ? QdCalcHelper.GuidConvert(gcgk.TagGuid) : "0";
                            if (gcgk.TagGuid == "khzby" && zbHlCalcRuleItem.DCXM.FbCode == "5x") guid = "0";
                            fycx = new EnvItemList
                            {
                                FbCode = zbHlCalcRuleItem.DCXM.FbCode,
                                Name = zbHlCalcRuleItem.DCXM.FbCode,
                                Code = gcgk.TagGuid + "#" + zbHlCalcRuleItem.DCXM.FbCode,
                                Caption = zbHlCalcRuleItem.DCXM.Name,
                                Expression = zbHlCalcRuleItem.DCXM.ExpressionStr,
                                
                                TagGuid = zbHlCalcRuleItem.DCXM.CstCalcGCGK.TagGuid,
                                ParentTagGuid = other == true ? "0" : guid,
                                PropClsify = "zl",
                                HL = HLEnum.None,
                            };
                            envItems.Add(fycx);
                            // GrpIndex 3 groups get a second zl row without a Name; since guid is
                            // "0" whenever other is true, both rows carry ParentTagGuid "0".
                            if (other == true)
                            {
                                fycx = new EnvItemList
                                {
                                    FbCode = zbHlCalcRuleItem.DCXM.FbCode,
                                    Code = gcgk.TagGuid + "#" + zbHlCalcRuleItem.DCXM.FbCode,
                                    Caption = zbHlCalcRuleItem.DCXM.Name,
                                    Expression = zbHlCalcRuleItem.DCXM.ExpressionStr,
                                    TagGuid = zbHlCalcRuleItem.DCXM.CstCalcGCGK.TagGuid,
                                    ParentTagGuid = guid,
                                    PropClsify = "zl",
                                    HL = HLEnum.None
                                };
                                envItems.Add(fycx);
                            }
                        }
                        // cx is still the lookup from before this rule's rows were added, so an sc
                        // row appears only when no row of that name existed beforehand.
                        if (cx == null)
                        {
                            cx = new EnvItemList
                            {
                                FbCode = zbHlCalcRuleItem.DCXM.FbCode,
                                Code = gcgk.TagGuid + "#" + zbHlCalcRuleItem.DCXM.FbCode,
                                Caption = zbHlCalcRuleItem.DCXM.Name,
                                Expression = zbHlCalcRuleItem.DCXM.ExpressionStr,
                                TagGuid = zbHlCalcRuleItem.DCXM.CstCalcGCGK.TagGuid,
                                ParentTagGuid = zbHlCalcRuleItem.DCXM.CstCalcGCGK.TagGuid,
                                PropClsify = "sc",
                                HL = HLEnum.None
                            };
                            envItems.Add(cx);
                        }
                    }
                }
            }

            // list2 rows go in before list4 rows, each group in the order its rows were generated.
            foreach (var item in list2) envItems.Add(item);
            foreach (var item in list4) envItems.Add(item);

            list = null;
            list2 = null;
            list3 = null;
            list4 = null;
            list5 = null;
        }

        public ZbCalcInfoStack NewCalcInfoStack()
        {
            return new ZbCalcInfoStack(_hlTotalRuleTable);
        }

        #region 私有方法


        /// <summary>
        /// 从表达式提取费用项编码
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static List<string> ExtractKeysFromExpression(string expression)
        {
            if (string.IsNullOrEmpty(expression)) return new List<string>();

            //先将字符串根据不同符号拆分
            string[] arrStr = Regex.Split(expression, "(\\+|\\-|\\*|\\/|\\(|\\)|,|>|<|=)", RegexOptions.IgnoreCase);

            // The split pattern has a capturing group, so delimiters stay in the array and are
            // skipped as operators; numbers are skipped too, and the HashSet drops repeats. E.g.
            // "a+b*2-a" gives a and b. Trimming happens after the tests, so a space-only piece, as
            // in "a+ (b)", is kept as an empty key.
            var resultSet = new HashSet<string>();

            foreach (var word in arrStr)
            {
                if (string.IsNullOrEmpty(word) || IsOperatorOrFunction(word) || IsNumeric(word))
                {
                    continue;
                }

                resultSet.Add(word.Trim());
            }
            return resultSet.ToList(); // 返回List保持接口兼容性
        }

        /// <summary>
        /// Only one-character words can match; "ab" and "" return false.
        /// </summary>
        public static bool IsOperatorOrFunction(string word)
        {
            if (string.IsNullOrEmpty(word) || word.Length != 1)
            {
                return false;
            }

            char c = word[0];
            // 合并运算符检查
            const string operators = "+-*/(),><=";
            return operators.Contains(c);
        }

        /// <summary>
        /// Parses with the current culture, so whether "2.5" counts as a number depends on that
        /// culture's decimal separator.
        /// </summary>
        public static bool IsNumeric(string word)
        {
            return double.TryParse(word.Trim(), out _);
        }
        #endregion

        /// <summary>
        /// 计算表格项
        /// </summary>
        /// <param name="catalog"></param>
        public void Calc(GcCatalog catalog)
        {
        }


    }
}
