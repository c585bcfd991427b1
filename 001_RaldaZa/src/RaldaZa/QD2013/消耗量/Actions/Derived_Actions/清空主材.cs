using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Sets the quantity SL to 0 on every selected 工料机 row, and other rows keep their values. The
    /// history entry keeps each old value so it can be undone.
    /// </summary>
    [Cmd("消耗量.清空主材数量")]
    public class ClearZcSl : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var mementos = new GenAndSetMementoMonitor(null, MainForm.Workspace.Document);
            using (var l = TreeList.CreateOperationLocker())
            {
                var selectItems = TreeList.Selection;

                // The old value of each selected 工料机 line (a line whose tag is an HLItem) is kept for undo.
                selectItems.Select(p => TreeList.GetTagByNode<HLItem>(p)).Where(x => x != null).ToList().ForEach(p => { mementos.Add(new ElementPropsMemento2(p, new Dictionary<string, object> { { "SL", p.SL } })); p.SL = 0; });
            }
            mementos.Name = "材料/主材中数量";
            return mementos;
        }
    }

    /// <summary>
    /// Same as ClearZcSl, but clears the unit price DJ.
    /// </summary>
    [Cmd("消耗量.清空主材单价")]
    public class ClearZcDj : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var mementos = new GenAndSetMementoMonitor(null, MainForm.Workspace.Document);
            using (var l = TreeList.CreateOperationLocker())
            {
                var selectItems = TreeList.Selection;

                // The old value of each selected 工料机 line (a line whose tag is an HLItem) is kept for undo.
                selectItems.Select(p => TreeList.GetTagByNode<HLItem>(p)).Where(x => x != null).ToList().ForEach(p => { mementos.Add(new ElementPropsMemento2(p, new Dictionary<string, object> { { "DJ", p.DJ } })); p.DJ = 0; });
            }
            mementos.Name = "材料/主材中单价";
            return mementos;
        }
    }
}
