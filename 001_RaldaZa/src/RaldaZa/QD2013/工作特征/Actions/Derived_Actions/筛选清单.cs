/*
 * Filters the project item list by a chosen bill. The bill is taken from the grid and confirmed or
 * replaced in the 清单筛选 dialog. The previous filter is cleared by ResetXmItem while the bill's
 * FlData is kept. An inner workspace action records the bill's state, adds the filter to the item
 * table when JsBxstore has entries, and clears its 三类费 marks. loop_learn then applies the changed
 * state, either by resetting the bill's children or by clearing the matching grid row, and
 * refreshes the view.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.Actions;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.取费设置;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.筛选清单")]
    class 筛选清单 : FbfxViewAction
    {
        XmItem GetQdItem()
        {
            // With no selected rows the focused row is used, even without features. With selected
            // rows only the first one that has XmTz or ContentFeatrues counts, and if none has
            // either the result is null.
            return (DocumentView.QdGridView.GetSelectedRowHandlesCopy().Length == 0) ? DocumentView.QdGridView.GetRow(DocumentView.QdGridView.FocusedRowHandle) as XmItem : DocumentView.QdGridView.GetSelectedRowHandlesCopy().Select(x => DocumentView.QdGridView.GetRow(x)).Cast<XmItem>().Where(x =>x.XmTz!=null||!string.IsNullOrEmpty(x.ContentFeatrues)).FirstOrDefault();
        }

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            this.GetView(workspace);
            return workspace.DoAction(work =>
            {
                XmItem item = GetQdItem();
                // With no bill to filter by, no step is made.
                if (item==null)
                {
                    return null;
                }
                // The bill filter window lists the project's bills; the bill checked there is the one filtered by.
                using (清单筛选 form = new 清单筛选 { WorkSpace = workspace })
                {
                    form.Init(item, XmListType.清单);
                    form.ScreeningList();
                    if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return null;
                    }
                    // The first non-null checked item replaces the bill; if none is checked, the
                    // first choice stays.
                    item = form.GetCheckedItems().FirstOrDefault(x => x != null) ?? item;
                }
                DocumentView.QdGridView.ClearSelection();
                // A copy of FlData is taken before ResetXmItem and assigned back after it, so the
                // bill keeps the same entries across the reset.
                Dictionary<int, int> dic = new Dictionary<int, int>(item.FlData);
                ResetXmItem();
                item.FlData = dic;
                // shjs is captured by the inner action, and the filter is added to the table only
                // while it is still empty.
                string shjs = "";
                return workspace.DoAction(work1 =>
                    {
                        // mem records the bill before any change below; loop_learn receives it as
                        // the before-state.
                        IMemento mem = item.CreateMemento();
                        // Only when JsBxstore has entries is the filter text made by getMbFS and
                        // added to the table under the bill's BH and SortIndex.
                        if (WorkingDocument.JsBxstore.Count > 0)
                        {
                            if (shjs == "")
                            {
                                item.FlData = dic;
                                shjs = item.getMbFS();
                                WorkingDocument.XmTable.AddSh(item.BH, item.SortIndex, shjs);
                            }
                        }
                        if (item.FY三类费标记 != null)
                        {
                            item.FY三类费标记.Clear();
                        }
                        // temp records the changed state, and QdItem_setvalue(mem) then sets the
                        // bill back to its earlier state, leaving loop_learn to apply temp.
                        IMemento temp = item.CreateMemento(); item.QdItem_setvalue(mem);
                        // Catalog items skip the upgrade of 径zc.
                        if (!(item.XmType == XmElementType.Catalog))
                        {
                            师徒关系.current.upgrade(师徒关系.径zc);
                        }
                        XmItem xmitem = item;
                        // uid is the identity of the recorded bill, used to find its child entry
                        // or grid row.
                        string uid = mem.GetElement.Ident.ToStr();
                        if (item.HasChild())
                        {
                            loop_learn(mem, item, "筛选清单", temp,
                                (currentMemento, a) =>
                                {
                                    // When the first child has the bill's uid, it takes the
                                    // after-state and stays alone. Otherwise the first child whose
                                    // identity differs from the first child's Key is kept, or none
                                    // is. With no children the list stays as it was.
                                    xmitem.ResetChildren(nl =>
                                    {
                                        IData child = nl.FirstOrDefault();
                                        Func<IData, bool> func = (IData data) => nl.First().Key != ((IMemento)data).GetElement.Ident.ToStr();
                                        if (child != null)
                                        {
                                            if (uid == ((IMemento)child).GetElement.Ident.ToStr())
                                            {
                                                child.CopyFrom(currentMemento);

                                                return new List<IData> { child };
                                            }
                                            if (nl.FirstOrDefault(func) != null)
                                                return new List<IData> { nl.FirstOrDefault(func) };
                                            else
                                                return new List<IData>();
                                        }
                                        else
                                            return nl;
                                    });

                                    return Store.CreateMemento();
                                },
                                     lists => new[] { Store.CreateMemento() }
                                );
                        }
                        else
                        {
                            loop_learn(mem, item, "筛选清单", temp,
                                (currentMemento, a) =>
                                {
                                    // For a bill without children, the grid row with the same
                                    // identity loses its children and its work data.
                                    DocumentView.QdGridView.OperRowCopy((row) =>
                                    {
                                        Func<RaldaZa.QD2013.Model.XmItem, int, bool> func = (p, i) => 
                                        {
                                            return p.Ident.ToStr() == uid;
                                        };
                                        if (func(row.ToXmItem(), row.Id))
                                        {
                                            row.HasChildren = false;
                                            row.ToXmItem().ResetChildren(nl => new List<IData>());
                                            row.ToXmItem().ClearWork();
                                        }
                                    });
                                    return Store.CreateMemento();
                                }
                            );
                        }
                        return Store.CreateMemento();
                    });
            });
        }

        /// <summary>
        /// 命令所作用的清单视图的数据
        /// </summary>
        private FbfxStore WorkingDocument
        {
            get { return Store; }
        }

        /// <summary>
        /// 取消项目表上次的筛选：条件、各项目所按的特征与所示的下级都清除，全部显示
        /// </summary>
        private void ResetXmItem()
        {
            // With no item table nothing is reset.
            XmList list = Store.XmTable;
            if (list == null)
                return;
            list.ShFilters.Clear();
            foreach (XmItem x in list.Where(x => x != null))
            {
                x.ClearWork();
                x.FilteredChildren = null;
            }
        }

        /// <summary>
        /// 走过项目表的各项目，按记入项目表的筛选条件分出留下的与筛去的：所按的项目 item 取 after 的状态
        /// （apply；before 为其步前的状态，即撤销的记录），筛去的项目交给 collect；然后清单页按筛选重新显示。
        /// </summary>
        private void loop_learn(IMemento before, XmItem item, string name, IMemento after, Func<IMemento, XmItem, IMemento> apply, Func<List<XmItem>, IEnumerable<IMemento>> collect = null)
        {
            XmList list = Store.XmTable;
            // hidden is taken before apply runs, so it lists the items the table's filters hid
            // before the new state was applied.
            List<XmItem> hidden = list == null ? new List<XmItem>() : list.Where(x => x != null && !list.IsShownBySh(x)).ToList();
            apply(after, item);
            if (collect != null)
                collect(hidden);
            DocumentView.RefreshData();
        }
    }
}
