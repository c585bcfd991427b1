/*
 * Adjusts the management-fee and profit rows of the rate table from the store's parameters, but
 * only for the categories 51-2013, 52-2013, 53-2013, 54-2013 and 57-2013. Each array is scanned
 * for items whose UnitPrice differs from their bill item's RgCost, and such an item sets the
 * array's bFl. The Glf and Lr arrays then apply SetFl with the args. FlTable.Calc recalculates the
 * table before the views refresh and the memento is taken.
 */
using System.Linq;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.FeeConfig;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.企管费等费率表
{
    /// <summary>
    /// 管理费调整命令
    /// </summary>
    [Cmd("费率表.管理费调整")]
    public class 管理费调整 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                // For any LbId outside these five codes, no rate is touched and the action returns
                // null, so no memento is made.
                if (this.Store.LbId != "51-2013" && this.Store.LbId != "52-2013" && this.Store.LbId != "54-2013" && this.Store.LbId != "57-2013" && this.Store.LbId != "53-2013")
                {
                    return null;
                }
                Args args = this.Store.Args;
                //把管理费和利润按参数调整
                this.Store.Config.AllArrays.ToList().ForEach(
                    x =>
                    {
                        x.DataList.ToList().ForEach(
                             y =>
                             {
                                 y.DataList.ToList().ForEach(
                                     z =>
                                     {
                                         // A price that no longer equals the bill item's labour
                                         // cost marks the array. Glf and Lr get class "一", and any
                                         // other array gets its own Name as bFl.
                                         if (z.UnitPrice.ToDecimal() != z.QdItem.RgCost.ToDecimal())
                                         {
                                             if (x.Name == "Glf" || x.Name == "Lr")
                                             {
                                                 x.bFl = "一";
                                             }
                                             else {
                                                 x.bFl = x.Name;
                                             }
                                             // This return leaves only the lambda for the current
                                             // z, so ForEach goes on with the next items. Every
                                             // later hit sets the same value, because it depends
                                             // only on x.Name.
                                             return;
                                         }
                                     }
                                 );
                             }
                        );
                        // SetFl runs for Glf and Lr whether or not the scan above changed bFl.
                        if (x.Name == "Glf" || x.Name == "Lr")
                            x.SetFl(args);
                    }
                    );
                //用菌将管理费和利润再次参与计算，以防费率计算方式对其造成影响
                this.Store.FlTable.Calc();
                this.ZhfyTreeList.RefreshData();
                this.Store.RefreshMBShow();
                this.Store.RefreshGZ(this.Store.FlTable.GetDetailsWf());
                师徒关系.current.downgrade(师徒关系.径取费);
                return this.Store.CreateMemento();

            });
        }
    }
}
