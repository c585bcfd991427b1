/*
 * Removes each selected row's line from the HLList that owns it, and returns the removals, each
 * with its old index, as one history step named 批量删除.
 */
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
    [Cmd("消耗量.批量删除")]
    public class 批量删除 : XhlViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            IMemento m;
            var mementos = new GenAndSetMementoMonitor(null, MainForm.Workspace.Document);
            using (OperationLocker l = TreeList.CreateOperationLocker())
            {
                // The selection is turned into a list before anything is removed; rows whose Tag
                // is not an HLItem owned by an HLList are left alone.
                var selection = this.TreeList.Selection.OfType<TreeListNode>().Select(x => TreeList.GetTagByNode<HLItem>(x)).Where(x => x != null && x.Owner is HLList).ToList();
                foreach (var item in selection)
                {
                    // The line leaves the list that holds it; the record puts it back at its place.
                    var list = (HLList)item.Owner;
                    int index = list.IndexOf(item);
                    list.Remove(item);
                    m = new HLItemRemoveMemento(list, index, item);
                    mementos.Add(m);
                }

                l.RaiseOperaionFinishedEvent();
                if (mementos.Mementos.Count > 0)
                {
                    // TreeList.Tag is set only when a line was removed; an empty record is still
                    // returned.
                    TreeList.Tag = true;
                }

                mementos.Name = "批量删除";
                return mementos;
            }
        }
    }
}
