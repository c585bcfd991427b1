/*
 * Sets the base price of each common material to its source price, or to a looked-up price when
 * there is none, and marks the row as manually set. The update delegate and the memento-producing
 * callback passed to EventCenter.SwitchAndGetMomentor run the same loop over the common-material
 * rows picked once at the start. Unlike the other base-price actions here, the float coefficient
 * Fxxs is left as it was.
 */
using System;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.基准价等于市场价")]
    public class 基准价等于市场价 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var hzs = ParamsTls.Get<ClHzItems>(workspace);
            // Only common-material rows are affected, and both delegates iterate this same list.
            var clItems = hzs.GetClItems().FindAll(p => p.Lx == (int)ClLxEnum.普通材料);

            Action mt =
                delegate
                    {
                        foreach (var var in clItems)
                        {
            
               
                                //当原价不为空时就置为原价
                                 if (var.Source != null )
                                 {
                                     // Source is nullable, so the cast is only reached after the
                                     // null check above.
                                     var.Jj = (double)var.Source;
                                 }
                            else
                            {
                                 //若为空，先取预算价中，再取市场价中
                                var.Jj=GetSourcePirceByZp(var);
                            }
                                 // The row is marked Manual whichever price was used, while the
                                 // information-price and control-price actions mark Auto.
                                 var.Sign = BsSign.Manual.ToDesText();
                             

                        }
                    };

            // The second callback repeats the loop and returns a workspace memento whose label
            // carries the current time.
            return EventCenter.SwitchAndGetMomentor(workspace, "基准价等于市场价", mt,
                                                    () => EventCenter.OnHzModifyUseCaseChanged(hzs, "基准价等于市场价"),
                    () =>
                        {
                            foreach (var var in clItems)
                            {
                                    //当原价不为空时就置为原价
                                 if (var.Source != null )
                                 {
                                     var.Jj = (double)var.Source;
                                 }
                            else
                            {
                                 //若为空，先取预算价中，再取市场价中
                                var.Jj=GetSourcePirceByZp(var);
                            }
                                     var.Sign = BsSign.Manual.ToDesText();
                                

                            }

                            return new WorkspaceMemento<ClHzItems>(hzs, ParamsTls.ClHzItemName, "材料汇总",
                                                                   "基准价等于市场价("
                                                                   + DateTime.Now.ToString(Global.DateFormat) + ")");
                        }
                    );
        }
    }
}
