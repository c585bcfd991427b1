using RaldaZa.QD2013;
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Back-calculates the focused line's quantity so that the item's consumption total (the sum of
    /// 数量 × 单价 over its lines) meets the item's control unit price (KZJ.DJ). Runs only on an item
    /// with a control price and a focused line with a price; otherwise it tells so and changes
    /// nothing.
    /// </summary>
    [Cmd("消耗量.清单控制价反算数量")]
    public class 清单控制价反算数量 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (this.View == null && workspace != null)
                this.View = workspace.ActiveExpansionView as ConsumeCompositionsFrm;
            XmItem xmItem = this.View == null ? null : this.MainForm.XmItem;
            HLItem hlItem = this.View == null ? null : this.TreeList.GetFocusedRow() as HLItem;
            // With no eligible row a failure message is published and null is returned.
            if (xmItem == null || hlItem == null || xmItem.KZJ == null || xmItem.KZJ.DJ <= 0 || Math.Abs(hlItem.DJ) <= double.Epsilon)
            {
                EventAggregatorStore.AppEvent.Publish("没有符合条件的项目，操作失败!");
                return null;
            }
            double qdKzjDj = xmItem.KZJ.DJ;
            double qdDj = xmItem.HLItems.Sum(item => item.SL * item.DJ);
            double newValue = Math.Round(hlItem.SL + (qdKzjDj - qdDj) / hlItem.DJ, 4);
            if (newValue < 0 || Math.Abs(newValue - hlItem.SL) <= double.Epsilon)
            {
                Message = string.Format("子目【{0}】工料机数量没有变化, 计算值={1}。 ", hlItem.BH + " " + hlItem.MC, newValue);
                EventAggregatorStore.AppEvent.Publish(Message);
                return null;
            }
            var mementos = new GenAndSetMementoMonitor(null, this.MainForm.Workspace.Document) { Name = "清单控制价反算数量" };
            mementos.Add(new ElementPropsMemento2(hlItem, new Dictionary<string, object> { { "SL", hlItem.SL } }));
            var oldSl = hlItem.SL;
            hlItem.SL = newValue;
            Message = string.Format("子目【{0}】工料机数量 由{1}变为{2}。 ", hlItem.BH + " " + hlItem.MC, oldSl, hlItem.SL);
            EventAggregatorStore.AppEvent.Publish(Message);
            this.MainForm.SetFlag();
            this.MainForm.RefreshData();
            return mementos;
        }

        private string Message { get; set; }
    }
}
