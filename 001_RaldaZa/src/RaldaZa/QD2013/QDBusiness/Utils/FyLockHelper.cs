/*
 * Makes the fee items of each Dwgc's fee table read-only after saving their prior state into
 * LockStates, keyed by ParentId. The public Operate checks KeepBaseInfo. The FyTable overload
 * snapshots every item once per ParentId. The FyItem overload locks the items, snapshots each
 * linked Fxgc and locks its detail rows.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public static class FyLockHelper
    {
        /// <summary>
        /// 将单项工程中的分摊部分不可编辑
        /// </summary>
        /// <param name="document"></param>
        public static void Operate(Document document)
        {
            if (document.KeepBaseInfo == null) return;
            // Runs only when KeepBaseInfo exists and EditType or UseDefault is 1; otherwise
            // nothing changes.
            if (document.KeepBaseInfo.EditType == 1 || document.KeepBaseInfo.UseDefault == 1)
            {
                foreach (var dwgc in document.Catalog.Dwgcs)
                {
                    Operate(dwgc.Fytable);
                }
            }
        }
        /// <summary>
        /// 将单项工程中的分摊部分不可编辑
        /// </summary>
        /// <param name="fyTable"></param>
        private static void Operate(FyTable fyTable)
        {
            if (fyTable == null || fyTable.FyItems.IsEmpty()) return;
            // The snapshot is keyed by the first item's ParentId and holds one IsReadOnly memento
            // per item, in list order. It is taken before the locking below and kept on later
            // calls, so the pre-lock state is never overwritten with true.
            if (!fyTable.LockStates.ContainsKey(fyTable.FyItems.First().ParentId))
            {
                fyTable.LockStates.Add(fyTable.FyItems.First().ParentId, fyTable.FyItems.Select(x => new MementoBase
                {
                    IsReadOnly = x.IsReadOnly
                }).ToList<IMemento>());
            }

            Operate(fyTable.FyItems);
        }
        private static void Operate(IEnumerable<FyItem> fyItems)
        {
            foreach (var item in fyItems)
            {
                item.IsReadOnly = true;
                item.DetailGc.Foreach(fxgc =>
                {
                    // Both branches store a two-entry list: the Fxgc's own IsReadOnly, then its
                    // child state. For gclx 2 the second entry records IsAllChildReadOnly;
                    // otherwise it is left blank so the list keeps the same shape.
                    if (fxgc.gclx == 2)
                    {
                        if (!fxgc.LockStates.ContainsKey(item.ParentId))
                        {
                            fxgc.LockStates.Add(item.ParentId, new List<IMemento>
                            {
                                new MementoBase()
                                {
                                    IsReadOnly = fxgc.IsReadOnly
                                },
                                new MementoBase()
                                {
                                    ChildIsReadOnly = fxgc.IsAllChildReadOnly()
                                }
                            });
                        }
                    }
                    else
                    {
                        if (!fxgc.LockStates.ContainsKey(item.ParentId))
                        {
                            fxgc.LockStates.Add(item.ParentId, new List<IMemento>
                            {
                                new MementoBase()
                                {
                                    IsReadOnly = fxgc.IsReadOnly
                                },
                                new MementoBase()
                                {
                                   
                                }
                            });
                        }
                    }
                    
                    // Only the DetailItem2 rows are set read-only here, not the Fxgc itself;
                    // AutoJs rows also get ChildIsReadOnly.
                    fxgc.DetailItem2.Foreach(x =>
                    {
                        x.IsReadOnly = true;
                        if (x.ItemType == FyItemType.AutoJs)
                        {
                            x.ChildIsReadOnly = true;
                        }
                    });
                });
            }
        }
    }
}
