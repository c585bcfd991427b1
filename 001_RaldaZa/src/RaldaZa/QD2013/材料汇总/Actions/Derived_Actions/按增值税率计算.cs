/*
 * Recalculates the prices of all summary materials and SjItems by their VAT rates, then
 * recalculates the base price of each summary-quantity row. Market-price rows have their base
 * price derived from market price and tax rate, while every other row gets a new market price from
 * ComTools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.按增值税率计算")]
    public class 按增值税率计算 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var hzs = ParamsTls.Get<ClHzItems>(workspace);
            var clItems = hzs.GetClItems();
            //所有工程材料
            var all = new List<ClHzItem>(clItems.Count + hzs.SjItems.Count);
            all.AddRange(clItems);
            all.AddRange(hzs.SjItems);

            int counter = 0;
            Action mts = delegate
            {
                foreach (var var in all)
                {
                    if (var.Sourcetype == (int)ClSourceTypeEnum.普通材料市场价)
                    {
                        var.JJ = Global.TaoGetHsjJ(var.Sj_Hsj, var.Shuil);
                        // counter grows by one for every item whichever branch it takes, so it
                        // equals the combined count once the delegate has run.
                        counter++;
                    }
                    else
                    {
                        var.Sj_Hsj = ComTools.NewSjHsJValueByZzsl(var);
                        counter++;
                    }
                }
                // Summary-quantity rows are handled only when that list exists, and every row in
                // it is recalculated regardless of source type.
                if (hzs.GetHlItems() != null)
                    hzs.GetHlItems().ForEach(delegate(HLRec p)
                    {
                        p.Jj = ComTools.NewJjValueByZzsl(p);
                    });

            };
            var gmt = EventCenter.SwitchAndGetMomentor(workspace, "按增值税率计算", mts, () => EventCenter.OnHzModifyUseCaseChanged(hzs, "重新计算基价"));

            return gmt.GetSimpleCompositeMemento(hzs, ParamsTls.ClHzItemName, "按增值税率计算", "按增值税率计算(" + counter + "条)");
        }
    }
}
