using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.右键菜单窗体;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 清单综合单价反算: the 清单综合单价反算窗体 lists the bill items of the chosen range; the user
    /// checks the items, ticks the kinds of lines to adjust (人工, 材料, 机械, 主材, 设备) and types
    /// the coefficient the items' unit price is to be multiplied by. On OK the quantities of each
    /// checked item's lines of those kinds are worked back so that its unit price reaches the
    /// coefficient times what it was, then the workspace's calculator calculates the project. One
    /// undo step; without a checked item, a ticked kind or such lines nothing changes.
    /// </summary>
    [Cmd("工程.清单综合单价反算")]
    public class 清单综合单价反算 : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            GetView(workspace);
            if (workspace == null || workspace.Document == null)
                return null;
            List<XmItem> items;
            List<string> kinds;
            double rate;
            using (var form = new 清单综合单价反算窗体 { WorkSpace = workspace, TargetRate = 1 })
            {
                form.Init();
                if (form.ShowDialog() != DialogResult.OK)
                    return null;
                items = form.SelectedQdList ?? new List<XmItem>();
                kinds = form.AdjustCategories;
                rate = form.TargetRate;
            }
            var memento = new GenAndSetMementoMonitor(null, workspace.Document) { Name = "清单综合单价反算" };
            foreach (XmItem item in items)
            {
                // Per unit of the item: the lines of the ticked kinds are scaled by one factor, the
                // others stay, so that their sum becomes rate times the sum before.
                double adjustable = item.GetUnitAmount(l => kinds.Contains(l.LB));
                double fixedPart = item.GetUnitAmount(l => !kinds.Contains(l.LB));
                if (adjustable == 0)
                    continue;
                double factor = (rate * (adjustable + fixedPart) - fixedPart) / adjustable;
                var lines = item.HLItems.Cast<HLItem>().Concat(item.XmItems.Cast<XmItem>().SelectMany(de => de.HLItems.Cast<HLItem>()));
                foreach (HLItem line in lines.Where(l => kinds.Contains(l.LB)).ToList())
                {
                    memento.Add(new ElementPropsMemento2(line, new Dictionary<string, object> { { "SL", line.SL } }));
                    line.SL = line.SL * factor;
                }
            }
            if (memento.Count == 0)
                return null;
            workspace.Calcer.CalcProject(true);
            if (this.View != null)
                RepaintView();
            return memento;
        }
    }
}
