using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    /// <summary>
    /// Deletes every selected row from its list and records one memento per row.
    /// </summary>
    [Cmd("消耗量.批量删除")]
    public class 批量删除 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            IMemento m;
            var mementos = new GenAndSetMementoMonitor(null, _docWorkspaceSrv.CurrentDocument);
            using (OperationLocker l = TreeList.CreateOperationLocker())
            {
                var selection = this.TreeList.Operator.SelectedItems.OfType<TreeListNode>().Select(x => GetHlItem(x));
                foreach (var item in selection)
                {
                    var zhck = item.List.DeleteAt(item.Parent.Items.IndexOf(item));
                    // Uses 子目_名称_消化量_单项单价 only when the list's parent is Xxj and 主材化 is not "1".
                    // Every other case uses 子目_名称_消化量.
                    m = new ActionMemento(l, new UpdatePropValueStrategy(zhck, item.List.ParentIsXxj ? PropId.主材化=="1"?PropId.子目_名称_消化量: PropId.子目_名称_消化量_单项单价 : PropId.子目_名称_消化量, ""), TreeList);
                    mementos.Add(m);
                }

                l.RaiseOperaionFinishedEvent();
                // Tag is set only when at least one row was deleted.
                if (mementos.Mementos.Count > 0)
                {
                    TreeList.Tag = true;
                }

                QdDeStateCalc.RaiseSelfCheck(_docWorkspaceSrv.CurrentDocument);
                return mementos;
            }
        }
    }
}
