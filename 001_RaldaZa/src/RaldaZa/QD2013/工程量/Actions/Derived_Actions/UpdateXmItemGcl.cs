using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.项目;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// Command 工程量.更新工程量: the focused item's 工程量 (SL) becomes the sum of its counted 计算式
    /// lines (ExpInfo, 累加), each line's result worked out anew from its 计算式; a line whose 计算式
    /// cannot be worked out gets no result and counts nothing. One undo step; without a focused item
    /// or 计算式 lines nothing changes.
    /// </summary>
    [Cmd("工程量.更新工程量")]
    internal class UpdateXmItemGcl : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            GetView(workspace);
            XmItem item = SelectItem;
            if (item == null || item.ExpInfo == null || !item.ExpInfo.Any())
                return null;
            var memento = new GenAndSetMementoMonitor(null, Workspace.Document) { Name = "更新工程量" };
            var engine = new global::CalcEngine.CalcEngine();
            double sum = 0;
            foreach (ExpLine line in item.ExpInfo)
            {
                double result;
                try
                {
                    result = Convert.ToDouble(engine.Evaluate(line.Exp), CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // An empty or unreadable 计算式 has no result.
                    result = double.NaN;
                }
                memento.Add(new ElementPropsMemento2(line, new Dictionary<string, object> { { "Result", line.Result } }));
                line.Result = result;
                if (line.IsAdd && !double.IsNaN(result))
                    sum += result;
            }
            memento.Add(new ElementPropsMemento2(item, new Dictionary<string, object> { { "SL", item.SL } }));
            item.SL = sum;
            RepaintView();
            return memento;
        }
    }
}
