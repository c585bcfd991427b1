/*
 * The helper lazily loads a project rule from the user's calculation-rule file, copies its
 * settings into calculation parameters, and runs ProjectCalctor instances that all share one
 * HlTotalRuleTable. Most entry points build a calctor through NewCalctor, register work on it,
 * then call BeginCalc and Dispose in that order. Calc, CalcElements and 数据准备 each create the rule
 * only while it is still null, so the file is read once per helper. GetClDjByZhDj and GetExpXk
 * work out prices and quantities directly from model items without a calctor.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// 工程结算计算助手
    /// </summary>
    public class ProjectCalcHelper : IProjectCalctorHelper
    {

        /// <summary>
        /// Created by the first Calc, CalcElements or 数据准备 call and kept afterwards, so later edits
        /// to the rule file are not seen by this helper.
        /// </summary>
        private PrjectRule _prjectRule;
        /// <summary>
        /// Every calctor from NewCalctor gets this same instance; ReLoadHltotalRuleFile reloads it
        /// in place, so calctors built later use the new values.
        /// </summary>
        private readonly HlTotalRuleTable _hlTotalRuleTable;

        public ProjectCalcHelper()
        {
            _hlTotalRuleTable = new HlTotalRuleTable();
        }

        public void ReLoadHltotalRuleFile()
        {
            this._hlTotalRuleTable.ReLoadDatasetValues(true);
        }

        private ProjectCalctor NewCalctor()
        {
            ProjectCalctor calc = new ProjectCalctor();
            calc.HlTotalRuleTable = _hlTotalRuleTable;

            return calc;
        }

        /// <summary>
        /// The action only registers work; the calculation runs in BeginCalc, and the calctor is
        /// disposed right after. A null action still runs BeginCalc and Dispose.
        /// </summary>
        private void NewCalctor(Action<ProjectCalctor> action)
        {
            ProjectCalctor c = NewCalctor();
            if (action != null)
            {
                
                action(c);
            }
            
            c.BeginCalc();
            c.Dispose();
        }

        public void Calc(object element, CalcParams calcParams)
        {
            if (this._prjectRule==null)
            {
                this._prjectRule = new PrjectRule();
                this._prjectRule.LoadSetFile(PathHelper.GetUserDataCalcRulePrjFile());

            }
            // Copies the rule's settings into calcParams before any calctor reads them.
            ProjectRuleCalcParamsHelper.FillCalcParams(this._prjectRule, calcParams);
            AsynCalc(element, calcParams);
        }

        public void CalcElements(IList elements, CalcParams calcParams)
        {
            if (this._prjectRule == null)
            {
                this._prjectRule = new PrjectRule();
                this._prjectRule.LoadSetFile(PathHelper.GetUserDataCalcRulePrjFile());

            }
            ProjectRuleCalcParamsHelper.FillCalcParams(this._prjectRule, calcParams);
            // Elements are calculated with the same special type that Calc uses for a single
            // object.
            NewCalctor(c => c.CalcSpecialElements(elements, CalcSpecialType.CalcHlOnlyXmRgf, calcParams));
        }

        public void CalcHLxOfBcphj(Action<Action<HLItem>, bool, bool> loop)
        {
            NewCalctor(c => c.CalcHLxOfBcphj(loop));
        }


        public FyTable CalcZhdjByXmItem(XmItem xmItem)
        {
            FyTable fyTable = new FyTable();
            
            ProjectCalctor c = NewCalctor();
            // Registers xmItem and fyTable on the calctor; BeginCalc below runs the calculation
            // before the table is returned.
            c.CalcZhdjByXmItemToFySectionTable(xmItem, fyTable);
            c.BeginCalc();
            c.Dispose();
            return fyTable;
        }

        private void AsynCalc(object obj, CalcParams calcParams)
        {
            // The delegate is invoked directly on the calling thread; any exception from the
            // calculation is traced and swallowed, so Calc does not pass it on.
            Action<object, CalcParams> dlg = DoAsynCalc;
            try
            {
                dlg(obj, calcParams );
            }
            catch(Exception ex)
            {
                Trace.TraceError("计算时出线错误!" + ex);
            }
        }

        private void DoAsynCalc(object obj, CalcParams calcParams)
        {

            NewCalctor(c => c.CalcSpecial(obj, CalcSpecialType.CalcHlOnlyXmRgf, calcParams));
        }

        public double GetClDjByZhDj(XmItem deItem, string cllb)
        {
            // Default result is the item's composite unit price, kept unless a changed price
            // record supplies a matching helper-material price.
            double d = deItem.ZHDJ;


            ChangedHLClPriceItem changedHLClPriceItem = HLClPriceChangedHelper.GetXmItemChangedHLClPriceItem(deItem);

            if (changedHLClPriceItem != null)
            {
                //判断是定额或是辅助的换算
                if (cllb == CConstant.DbConst.BaseDataItem_All_CLLB_DEFine || cllb == CConstant.DbConst.BaseDataItem_All_CLLB_COM
                    )
                {
                    //取辅助材料中的价格值
                    ClChangeHLFuZhuItem tmpItem = changedHLClPriceItem.ClChangeItem as ClChangeHLFuZhuItem;
                    // Zero when the change item is not a helper-material change, which skips the
                    // loop.
                    int tmpwz = tmpItem != null ? tmpItem.ExtendList.Count : 0;
                    if (tmpItem != null && tmpwz > 0)
                    {
                        for (int i = 0; i < tmpwz; i++)
                        {
                            ClPriceSqlItem tmpClPriceSqlItem = tmpItem.ExtendList[i];
                            // The first entry whose ID equals the item's HLCode wins; e.g. entries
                            // with IDs A and B and HLCode B return B's DJ.
                            if (tmpClPriceSqlItem.ID == deItem.HLCode)
                            {
                                d = tmpClPriceSqlItem.DJ;

                                break;
                            }
                        }
                    }

                }
            }

            return d;

        }

        public void DoCalcGsFyCx(Document doc, bool isFillBl=true)
        {
            NewCalctor(new Action<ProjectCalctor>(delegate(ProjectCalctor c)
            {
                // isFillBl chooses between the fee-rate filling type and the fee-program
                // calculation type; no parameters are passed.
                c.CalcSpecial(doc, isFillBl?
                    CalcSpecialType.CalcSpecialTypeCalcFyBl_1 
                        : CalcSpecialType.CalcSpecialTypeCalcFyCx_1 
                        , null);
            }));
        }
        public void DoCalcSQData(object element)
        {
            ProjectCalctor c = NewCalctor();
            // Runs with null parameters, so no rule settings are applied for this calculation.
            c.CalcSpecial(element, CalcSpecialType.CalcHlOnlyRGCLF, null);
            c.BeginCalc();
            c.Dispose();
        }


        public double GetHlItemDjByRule(ClItem cl)
        {

            ProjectCalctor calc = new ProjectCalctor();

            double zhdj = 0;

            return zhdj;
        }
        public object GetHlItemExtDjByRule(ClItem cl, string fieldName)
        {
            ProjectCalctor calc = new ProjectCalctor();
            object zhdj = 0;

            return zhdj;
        }

        /// <summary>
        /// 得到单位工程已经计算的数据
        /// </summary>
        /// <param name="catalog"></param>
        public CalcedInfo GetGcCatalogCalcedInfos(GcCatalog catalog)
        {
            ProjectCalctor calc = new ProjectCalctor();
            // Uses a new calctor without the shared HlTotalRuleTable assigned.
            return calc.GetGcCatalogCalcedInfos(catalog);
        }

        /// <summary>
        /// 消耗量在项目中的用量：消耗量的数量乘项目的工程量（没有项目时为消耗量的数量）
        /// </summary>
        public static double GetExpXk(RaldaZa.QD2013.Model.HLItem hl, RaldaZa.QD2013.Model.XmItem parent)
        {
            if (hl == null)
                return 0;
            // For example, SL 0.5 under a parent with SL 20 gives 10; without a parent it gives
            // 0.5.
            return parent == null ? hl.SL : hl.SL * parent.SL;
        }

        /// <summary>
        /// 数据准备: loads the project's calculation rules (as Calc does on its first run) before
        /// values are read off the calculated project.
        /// </summary>
        public void 数据准备()
        {
            // Same lazy load as Calc, so reading values first and calculating later loads the file
            // only once.
            if (this._prjectRule == null)
            {
                this._prjectRule = new PrjectRule();
                this._prjectRule.LoadSetFile(PathHelper.GetUserDataCalcRulePrjFile());
            }
        }
    }
    

}
