using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 强制修改清单综合单价
    /// </summary>
    [Cmd("工程量.强制修改清单综合单价")]
    public class 强制修改清单综合单价 : FbfxViewAction
    {      
        /// <summary>
        /// Asks (input box, the item's unit price offered) for the unit price the focused item is to
        /// keep; a number sets the item's 单价 and its 合价 (单价 × 工程量) as one undo step. Cancel,
        /// an unchanged price or text that is no number change nothing.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            GetView(workspace);
            var curXm = SelectItem;
            if (curXm == null)
                return null;
            string text = curXm.DJ.ToString(CultureInfo.InvariantCulture);
            if (!InputBoxFrm.ShowInputBox("强制修改清单综合单价", "综合单价：", ref text))
                return null;
            double dj;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out dj) || dj == curXm.DJ)
                return null;
            var memento = new GenAndSetMementoMonitor(null, Workspace.Document) { Name = "强制修改清单综合单价" };
            memento.Add(new ElementPropsMemento2(curXm, new Dictionary<string, object> { { "DJ", curXm.DJ }, { "HJ", curXm.HJ } }));
            curXm.DJ = dj;
            curXm.HJ = Math.Round(dj * curXm.SL, 2);
            RepaintView();
            return memento;
        }
    }
}
