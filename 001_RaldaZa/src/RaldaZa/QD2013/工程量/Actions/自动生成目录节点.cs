using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量;
using RaldaZa.QD2013.工程量.Actions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.工程量.Actions
{
    /// <summary>
    /// 自动生成目录节点命令
    /// </summary>
    [Cmd("工程量.自动生成目录节点")]
    public class 自动生成目录节点 : FbfxViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            this.GetView(workspace);
            return workspace.DoAction(work =>
            {
                // Index 5 builds the catalog on the background worker and skips clearing.
                // While the worker is still busy, a new start is skipped. Any other index clears first
                // and builds synchronously.
                if (Store.CgbzSelectedIndex != 5)
                {
                    ClearCatalogNode();
                }
                师徒关系.current.upgrade(师徒关系.径自动生成目录节点);

                IMemento mem = Store.Active.XmTable.CreateMemento();
                if (DocumentView.QdGridView != null)
                {
                    // All rows are selected while the catalog is built, and the selection is
                    // cleared afterwards.
                    DocumentView.QdGridView.SelectAll();
                    if (Store.CgbzSelectedIndex == 5)
                    {
                        if (!DocumentView.backgroundWorker1.IsBusy)
                            DocumentView.backgroundWorker1.RunWorkerAsync();
                    }
                    else
                    {
                        PierceGridViewHelper.CreateCatalog(Store.Active.XmTable, DocumentView.QdGridView, null);
                    }
                    DocumentView.QdGridView.ClearSelection();
                }
                // ps is emptied so removals from this run are not reinserted on the next run.
                ps.Clear();
                // The record of the table before the catalog was built is what undo puts back.
                return mem;
            });
        }
        /// <summary>
        /// Uses the selected items, or otherwise all items that are not bzc or are checked. Nothing
        /// is removed if any of these items has a qddm for which IsClist is true.
        /// </summary>
        /// <summary>
        /// The items ClearCatalogNode took out, by the place they go back to.
        /// </summary>
        private readonly Dictionary<int, XmItem> ps = new Dictionary<int, XmItem>();

        private void ClearCatalogNode()
        {
            List<XmItem> items = new List<XmItem>();
            foreach (XmItem item in DocumentView.GetSelectedItems())
            {
                items.Add(item as XmItem);
            }
            if (items.Count <= 0)
            {
                items = Store.Active.XmTable.AllArrays
                        .SelectMany(p => p)
                        .Where(x => (!(x.XmType == XmElementType.Catalog) || x.IsSelect))
                        .ToList();
            }
            List<XmItem> childItems = items;
            if (childItems.Count > 0 && !childItems.Any(x => x.XmType == XmElementType.Catalog))
            {
                childItems.ForEach(item =>
                {
                    int iIndex = Store.Active.XmTable.IndexOf(item);
                    if (iIndex >= 0 && iIndex < Store.Active.XmTable.Count)
                    {
                        Store.Active.XmTable.RemoveAt(iIndex);
                        // The key is the place the item had before any was taken out: the items go
                        // in table order, so each taken out before it stood before it.
                        ps[iIndex + ps.Count] = item;
                    }
                });
                if (ps.Count > 0)
                {
                    List<int> keys = ps.Select(x => x.Key).ToList();
                    // Keys 7, 8, 9 give Range(7, 3) = 7..9, so all items are inserted as one range
                    // at 7. Keys 9, 8, 7 give 9..11, so the items are inserted one by one.
                    IEnumerable<int> index = Enumerable.Range(keys[0], keys.Count);

                    if (keys.Count > 0 && index.Except(keys).ToList().Count ==0)
                    {
                        Store.Active.XmTable.TryInsertRange(keys[0], ps.Select(x => x.Value));
                    }
                    else
                    {
                        foreach (var item in ps)
                        {
                            Store.Active.XmTable.TryInsertRange(item.Key, new List<XmItem>() { item.Value });
                        }
                    }
                }
            }
        }
    }
}
