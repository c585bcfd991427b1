/*
 * Copies each common material's control price into its market price, then pushes those prices to
 * matching summary-quantity rows and recomputes their float coefficients. Materials are matched to
 * summary rows by a key of name, spec, unit and category joined with '|'. Summary rows with no
 * match are collected and shown in a log window. The update delegate and the memento callback both
 * run this sequence; they differ in which materials enter the lookup and in the log heading.
 */
using System;
using System.Linq;
using System.Text;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.市场价等于控制价")]
    public class 市场价等于控制价 : ClhzViewAction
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
                            // Materials without a control price keep their market price and sign.
                            if (var.KzJg == null)
                                continue;

                            // KzJg is nullable; the null check above guarantees the cast succeeds.
                            var.Sj_Hsj = (double)var.KzJg;
                            var.Sign = BsSign.Manual.ToDesText();
                        }

                        if (hzs.GetHlItems() != null)
                        {
                            // Only materials with a control price enter the lookup, so summary
                            // rows for other materials are reported as unmatched. ToDictionary
                            // throws if two such materials share the same key.
                            var clItemDictionary =
                                clItems.Where(p => p.KzJg != null).ToDictionary(clItem => clItem.MC + "|" + clItem.GG + "|" + clItem.DW+"|"+clItem.LB);
                            StringBuilder result = new StringBuilder();
                            foreach (var var in hzs.GetHlItems())
                            {
                                // Summary rows that are not common materials are neither updated
                                // nor reported.
                                if (var.Lx != (int) ClLxEnum.普通材料)
                                    continue;
                                ClHzItem targetCl;
                                // A null part contributes an empty string to the key, so a null
                                // field and an empty field match each other.
                                if (clItemDictionary.TryGetValue(var.CLMC+"|"+var.Gg + "|"+var.CLDW+"|"+var.Lb, out targetCl))
                                {
                                    var.Sj_Hsj = targetCl.Sj_Hsj;
                                    // Fxxs is recomputed from Global.TotalRate for the updated
                                    // row, scaled by 100 and rounded, e.g. a rate of 1.05 gives
                                    // 105.
                                    var.Fxxs = (int)Math.Round(Global.TotalRate(var) * 100);
                                }
                                else
                                {
                                    result.AppendLine(var.GetMCGGString());
                                }
                            }
                            // The log is shown only when at least one row was unmatched, with the
                            // header inserted in front of the list.
                            if (result.Length>0)
                            {
                                result.Insert(0, "退差价时以下材料出现找不到名称、规格、单位、类别都相同的材料孕具不会被更新:\r\n");
                                WinFormTls.ShowLog(result.ToString());
                            }
                        }
                    };

            return EventCenter.SwitchAndGetMomentor(workspace, "市场价等于控制价", mt,
                                                    () => EventCenter.OnHzModifyUseCaseChanged(hzs, "市场价等于控制价"),
                    () =>
                        {
                            foreach (var var in clItems)
                            {
                                if (var.KzJg == null)
                                    continue;
                                var.Sj_Hsj = (double)var.KzJg;
                                var.Sign = BsSign.Manual.ToDesText();
                            }

                            if (hzs.GetHlItems() != null)
                            {
                                // Every common material enters this lookup, including ones without
                                // a control price, so their summary rows match and receive the
                                // unchanged market price. Duplicate keys make ToDictionary throw
                                // here too.
                                var clItemDictionary =
                                    clItems.ToDictionary(
                                        clItem => clItem.MC + "|" + clItem.GG + "|" + clItem.DW+"|"+clItem.LB);
                                StringBuilder result = new StringBuilder();
                                foreach (var var in hzs.GetHlItems())
                                {
                                    if (var.Lx != (int) ClLxEnum.普通材料)
                                        continue;
                                    ClHzItem targetCl;
                                    if (clItemDictionary.TryGetValue(var.CLMC + "|" + var.Gg + "|"+var.CLDW+"|"+var.Lb, out targetCl))
                                    {
                                        var.Sj_Hsj = targetCl.Sj_Hsj;
                                        var.Fxxs = (int)Math.Round(Global.TotalRate(var) * 100);
                                    }
                                    else
                                    {
                                        result.AppendLine(var.GetMCGGString());
                                    }
                                }
                                if (result.Length > 0)
                                {
                                    result.Insert(0, "退差价时以下材料出现找不到名称、规格相同的材料:\r\n");
                                    WinFormTls.ShowLog(result.ToString());
                                }
                            }

                            return new WorkspaceMemento<ClHzItems>(hzs, ParamsTls.ClHzItemName, "材料汇总",
                                                                   "市场价等于控制价("
                                                                   + DateTime.Now.ToString(Global.DateFormat) + ")");
                        }
                    );
        }
    }
}
