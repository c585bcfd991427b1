/*
 * Recomputes the tax-inclusive market price of summary-quantity rows from base price, tax rate and
 * float coefficient, leaving rows whose sign is Auto untouched. Missing or empty summary data
 * stops the action before any change.
 */
using System;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.更新含税价")]
    public class 更新含税价 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var hzs = ParamsTls.Get<ClHzItems>(workspace);
            var hlItems = hzs.GetHlItems();

            if (hlItems == null||hlItems.Count==0)
                return new IniMemento(hzs, "没有汇总工程量.操作停止.");

            Action mt =
                delegate
                {
                    hlItems.ForEach(hl =>
                        {
                            // Sign is stored as text and parsed to an int to compare against
                            // BsSign.Auto.
                            if (BsSign.Auto == (BsSign)StringParser.Parse<int>(hl.Sign)) return;

                            double newSj_HsJ = Global.GetHslJ(hl.Jj, hl.Shuil, hl.Fxxs);
                            hl.Sj_Hsj = newSj_HsJ;
                        });
                };
            return EventCenter.SwitchAndGetMomentor(workspace, "更新含税价", mt,
                                                    () => EventCenter.OnHzModifyUseCaseChanged(hzs, "更新含税价"));
        }
    }
}
