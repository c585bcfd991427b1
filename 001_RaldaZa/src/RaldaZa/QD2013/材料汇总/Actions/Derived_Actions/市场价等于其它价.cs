/*
 * Abstract base for actions that overwrite the market price (Sj_Hsj) of common materials with a
 * price computed by GetNewJjValue. Subclasses supply the operation name, the message text and
 * whether prices are then recalculated by VAT rate. The update delegate rewrites each
 * non-market-price row and zeroes market-price rows. It then either recalculates by rate or
 * recomputes base prices for manually sourced rows, and may clear float coefficients. The memento
 * callback repeats this with a narrower row condition.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    public abstract class 市场价等于其它价 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var hzs = ParamsTls.Get<ClHzItems>(workspace);
            var clItems = hzs.GetClItems().FindAll(p => p.Lx == (int)ClLxEnum.普通材料);

            Action mt =
                delegate
                    {
                        foreach (var var in clItems)
                        {
                            if (var.Sourcetype != (int)ClSourceTypeEnum.普通材料市场价)
                            {
                                // Rows whose source is not the market price get the computed value
                                // and are marked Manual.
                                var.Sj_Hsj = GetNewJjValue(var);
                                var.Sign = BsSign.Manual.ToDesText();
                            }
                            else
                            {
                                // Market-price rows are reset to 0 in this pass, and their sign is
                                // left as it was.
                                var.Sj_Hsj = 0;
                            }
                        }

                        if (IsReCalcShDjByZZSL)
                            ComTools.RecalcShDjByXTMessage("重新计算材料市价", hzs, ws);

                        if (IsClear)
                            hzs.GetClItems().Where(IsClPredicate).ToList().ForEach(_ => _.Fxxs = 0);

                        // Exactly one of the VAT-rate recalculation and the manual-source
                        // base-price recalculation runs, chosen by the same flag.
                        if (!IsReCalcShDjByZZSL)
                            ComTools.ReCalJjWithoutTaxAndLossForManualSource(hzs, false);
                    };

            return EventCenter.SwitchAndGetMomentor(workspace, GetExeName(), mt, () => EventCenter.
                OnHzModifyUseCaseChanged(hzs, GetExeName()),
                () =>
                {
                    foreach (var var in clItems)
                    {
                        // Here information-price rows whose market price is already 0 are left
                        // alone, and market-price rows are not zeroed.
                        if (var.Sourcetype != (int)ClSourceTypeEnum.普通材料市场价 && !(var.Sourcetype == (int)ClSourceTypeEnum.普通材料信息价 && var.Sj_Hsj == 0))
                        {
                            var.Sj_Hsj = GetNewJjValue(var);
                            var.Sign = BsSign.Manual.ToDesText();
                        }
                    }

                    if (IsReCalcShDjByZZSL)
                        ComTools.RecalcShDjByXTMessage("重新计算材料市价", hzs, ws);

                    if (IsClear)
                        hzs.GetClItems().Where(IsClPredicate).ToList().ForEach(_ => _.Fxxs = 0);

                    if (!IsReCalcShDjByZZSL)
                        ComTools.ReCalJjWithoutTaxAndLossForManualSource(hzs, false);
                    
                    return new WorkspaceMemento<ClHzItems>(hzs, ParamsTls.ClHzItemName, "材料汇总", GetMsg() + DateTime.Now.ToString(Global.DateFormat) + ")");
                }, GetMsg() + (hzs.GetHlItems() == null ? 0 : hzs.GetHlItems().Count) + "条汇总时同名称规格也要替换");

        }

        private bool IsClear
        {
            get { return ws.GetParam<IModelParam>(ParamsTls.ModelParam).材料市场价等于其它价时使用费率计算方式 == (int)材料市场价等于其它价时使用费率计算方式选项.清除费率; }
        }

        private static bool IsClPredicate(ClItem clItem)
        {
            return clItem.Lx == (int)ClLxEnum.普通材料 && clItem.Sourcetype == (int)ClSourceTypeEnum.普通材料市场价;
        }

        protected virtual double GetNewJjValue(ClHzItem clHzItem)
        {
            // The default value comes from ComTools using the workspace model parameters;
            // subclasses may return something else.
            return ComTools.Cl_BuSsTax_With_Loss_By_XtModelParam(clHzItem, ws);
        }

        private bool IsReCalcShDjByZZSL
        {
            get
            {
                return
                    GetIsReCalcShDjByZZSL();
            }
        }

        /// <summary>
        /// Decides which of the two recalculation paths PerformAction takes.
        /// </summary>
        protected abstract bool GetIsReCalcShDjByZZSL();
        protected abstract string GetExeName();
        protected abstract string GetMsg();
    }
}
