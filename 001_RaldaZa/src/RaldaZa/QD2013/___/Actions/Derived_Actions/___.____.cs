using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Sets MatSl to 0 on every selected 工料机 row, and other rows keep their values. The memento
    /// records the change under 工料机_数量 so it can be undone.
    /// </summary>
    [Cmd("消耗量.清空主材数量")]
    public class ClearZcSl : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var mementos = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument);
            IMemento m;
            using (var l = TreeList.CreateOperationLocker())
            {
                var selectItems = TreeList.Operator.SelectedItems;

                // Every selected item must map to an HLItem, because its Type is read without a
                // null check.
                selectItems.Select(p=> OperationTreelist.GetHlItem(p)).Where(x=> (x as HLItem).Type == GclType.工料机).ToList().ForEach(p=>{p.MatSl = 0; });

                m = new ActionMemento(l, new UpdatePropValueStrategy(selectItems, "MatSl", 0), TreeList, PropId.工料机_数量, "材料/主材中数量");
            }
            mementos.Add(m);
            return mementos;
        }
    }

    /// <summary>
    /// Same as ClearZcSl, but clears the unit price MatDj, recorded under 工料机_单价.
    /// </summary>
    [Cmd("消耗量.清空主材单价")]
    public class ClearZcDj : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var mementos = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument);
            IMemento m;
            using (var l = TreeList.CreateOperationLocker())
            {
                var selectItems = TreeList.Operator.SelectedItems;

                selectItems.Select(p=> OperationTreelist.GetHlItem(p)).Where(x=> (x as HLItem).Type == GclType.工料机).ToList().ForEach(p=>{p.MatDj = 0; });

                m = new ActionMemento(l, new UpdatePropValueStrategy(selectItems, "MatDj", 0), TreeList, PropId.工料机_单价, "材料/主材中单价");
            }
            mementos.Add(m);
            return mementos;
        }
    }
}
