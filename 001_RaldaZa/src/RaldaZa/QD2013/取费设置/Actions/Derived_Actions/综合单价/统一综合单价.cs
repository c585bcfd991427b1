/*
 * Freezes the composite unit prices. Every data item of the usable bills' rate lists gets 综合单价 set
 * to its UnitPrice, and then every item of the rate table gets its bill item's ZhDj. When the
 * "参数率_使用" argument of "导出综合单价" is not 1, the user must confirm first, and No cancels. The change
 * runs outside any workspace action and the method returns null with no memento.
 */
using System.Linq;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using System.Xml.Serialization;
using RaldaZa.QD2013.FeeConfig;
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 统一综合单价命令
    /// </summary>
    [Cmd("取费设置.统一综合单价")]
    public class 统一综合单价 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            decimal cslvSy = this.Store.Args.Get("导出综合单价", "参数率_使用");
            // Any value other than 1, including 0, asks for confirmation.
            if (cslvSy != 1)
            {
                DialogResult result = MessageBox.Show("导出的Excel中的综合单价将按参数计算后的值进行填充，是否确实继续操作？", "提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    return null;
                }
            }

            this.Store.UseableQd.ToList().ForEach(
                   p =>
                   {
                       p.FlList.AllArrays.ForEach(
                               q =>
                               {
                                   q.DataList.ForEach(
                                       r =>
                                       {
                                           r.综合单价 = r.UnitPrice;
                                       }
                                       );
                               }
                           );
                   }
               );
            // This pass runs after the first, so an item reached by both passes ends with ZhDj.
            this.Store.FlTable.AllArrays.ForEach(
                p =>
                {
                    p.DataList.ToList().ForEach(
                        q =>
                        {
                            q.综合单价 = q.QdItem.ZhDj;
                        }
                        );
                }
            );

            // The message is shown after both passes finish.
            MessageBox.Show("操作已经完成,现综合单价已经成为固定值，不再随取费表中定额费用改变而改变", "提示");
            return null;

        }
    }
}
