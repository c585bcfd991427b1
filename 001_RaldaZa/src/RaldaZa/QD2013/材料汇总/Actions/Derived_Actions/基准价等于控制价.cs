/*
 * Sets the base price of each common material to its control price (KzJg), marks the row as
 * automatically set and recomputes the float coefficient. The loop appears twice: once in the
 * update delegate, and once in the callback that returns a time-stamped memento. Both copies skip
 * rows without a control price.
 */
using System;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.基准价等于控制价")]
    public class 基准价等于控制价 : ClhzViewAction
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
                            // Materials without a control price (null or 0) are skipped, so the cast
                            // below never sees null and the division never sees 0.
                            if (var.KzJg == null || var.KzJg == 0)
                                continue;

                            var.Jj = (double)var.KzJg;
                            var.Sign = BsSign.Auto.ToDesText();
                            // Example: Jg 95 and a control price of 100 give Fxxs =
                            // round(95/100*100) = 95.
                            var.Fxxs = (int)Math.Round(var.Jg / var.Jj * 100);
                        }
                    };

            // Passes the operation name, the update delegate, a change notification and the
            // memento callback to EventCenter.
            return EventCenter.SwitchAndGetMomentor(workspace, "基准价等于控制价", mt,
                                                    () => EventCenter.OnHzModifyUseCaseChanged(hzs, "基准价等于控制价"),
                    () =>
                        {
                            foreach (var var in clItems)
                            {
                                if (var.KzJg == null || var.KzJg == 0)
                                    continue;

                                var.Jj = (double)var.KzJg;
                                var.Sign = BsSign.Auto.ToDesText();
                                var.Fxxs = (int)Math.Round(var.Jg / var.Jj * 100);
                            }

                            // The memento covers the whole summary collection registered under
                            // ParamsTls.ClHzItemName.
                            return new WorkspaceMemento<ClHzItems>(hzs, ParamsTls.ClHzItemName, "材料汇总",
                                                                   "基准价等于控制价("
                                                                   + DateTime.Now.ToString(Global.DateFormat) + ")");
                        }
                    );
        }
    }
}
