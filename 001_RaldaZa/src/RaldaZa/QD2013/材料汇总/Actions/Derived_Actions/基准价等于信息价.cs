/*
 * Sets the base price of each common material to its information price and derives the float
 * coefficient from it. PerformAction picks the common-material rows once. It then hands
 * EventCenter.SwitchAndGetMomentor three things: an update delegate, a change-notification
 * callback, and a second callback that repeats the update and returns a memento stamped with the
 * current time.
 */
using System;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.基准价等于信息价")]
    public class 基准价等于信息价 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var hzs = ParamsTls.Get<ClHzItems>(workspace);
            // Only rows whose Lx is the common-material type are touched, and this one list is
            // shared by both delegates.
            var clItems = hzs.GetClItems().FindAll(p => p.Lx == (int)ClLxEnum.普通材料);

            Action mts =
                delegate
                    {
                        foreach (var var in clItems)
                        {
                            var inxJg = GetInfoPirceByZp(var);
                            // A zero information price leaves the row unchanged, which also keeps
                            // the division below away from zero.
                            if (inxJg == 0)
                                continue;
                            var.Jj = inxJg;
                            var.Sign = BsSign.Auto.ToDesText();
                            // Fxxs is the market price as a percentage of the new base price, e.g.
                            // Jg 120 and Jj 100 give round(120/100*100) = 120.
                            var.Fxxs = (int)Math.Round(var.Jg / var.Jj * 100);
                        }
                    };

            return EventCenter.SwitchAndGetMomentor(workspace, "基准价等于信息价", mts,
                                                    () => EventCenter.OnHzModifyUseCaseChanged(hzs, "基准价等于信息价"),
                    () =>
                        {
                            foreach (var var in clItems)
                            {
                                var inxJg = GetInfoPirceByZp(var);
                                // This pass skips negative information prices as well as zero.
                                if (inxJg <= 0)
                                    continue;
                                var.Jj = inxJg;
                                var.Sign = BsSign.Auto.ToDesText();
                                var.Fxxs = (int)Math.Round(var.Jg / var.Jj * 100);
                            }

                            return new WorkspaceMemento<ClHzItems>(hzs, ParamsTls.ClHzItemName, "材料汇总",
                                                                   "基准价等于信息价("
                                                                   + DateTime.Now.ToString(Global.DateFormat) + ")");
                        }
                    );
        }
    }
}
