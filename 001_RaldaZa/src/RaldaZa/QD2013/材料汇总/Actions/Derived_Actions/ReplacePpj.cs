/*
 * Replaces the selected row's brand price. When the current node's row has a PPJ value, it copies
 * prices from the row GetClhzByMC finds, marks the row as replaced, and writes the new price into
 * the HL items and Cl pairs tied to it. Rows without PPJ go to the base action. Changed rows, HL
 * items and Cl pairs are gathered in lists and stored in the memento's OldSelection. ClhzModel is
 * a field assigned at the start of PerformAction and read by FindIndexInList, so that helper
 * depends on PerformAction having run.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.替换品牌价")]
    public class ReplacePpj : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzModel = workspace.CurrentData as ClhzDataModel;
            var select = CurrentNode;
            // No current node, or a node whose tag is not a ClHzItem, ends the command with null,
            // so nothing is recorded.
            if (select == null) { return null; }
            var selectItem = select.Tag as ClHzItem;
            if (selectItem == null) { return null; }
            if (string.IsNullOrEmpty(selectItem.PPJ) == false)
            {
                ClHzItem replace = ClhzModel.GetClhzByMC(selectItem, workspace);
                // If no replacement row is found, nothing has been changed yet and no memento is
                // made.
                if (replace == null) { return null; }
                List<HLItem> replaceHLs = new List<HLItem>();
                List<ClItem[]> replaceCls = new List<ClItem[]>();
                // UnitPrice and UnitPrice市场价 both take the replacement's UnitPrice, so the row's
                // current and market prices agree afterward.
                selectItem.UnitPrice = replace.UnitPrice;
                selectItem.UnitPrice市场价 = replace.UnitPrice;
                selectItem.ZCDJ = replace.ZCDJ;
                selectItem.DJ4 = replace.DJ4;
                // XGBJ stores the 替换B enum value as its integer text.
                selectItem.XGBJ = ((int)ClHzItem.EnumXgbj.替换B).ToString();
                List<ClHzItem> changedItems = new List<ClHzItem>();
                ClhzModel.MapHLInfo(f =>
                {
                    // Only HL items held in the selected row's hlItems are touched.
                    if (selectItem.hlItems.Contains(f) == false) return;
                    // An item with no PPJ of its own takes the row's new prices, but only when
                    // FindHLItem finds an HL item for the replacement row.
                    if (string.IsNullOrEmpty(f.PPJ))
                    {
                        HLItem replaceHL = ClhzModel.FindHLItem(replace, workspace);
                        if (replaceHL != null)
                        {
                            f.DJ = selectItem.UnitPrice;
                            f.UnitPriceExplain.市场价 = selectItem.UnitPrice;
                            f.ZCDJ = selectItem.ZCDJ;
                            f.DJ4 = selectItem.DJ4;
                        }

                    }
                    else
                    {
                        // An item that has its own PPJ removes the first ListItem row matching the
                        // selected row by unit and merged code and name, and records it as
                        // changed; an index of -1 means no match and skips the removal.
                        int index = FindIndexInList(selectItem);
                        if (index >= 0)
                        {
                            ClhzModel.ListItem.RemoveAt(index);
                            changedItems.Add(selectItem);
                        }
                        // Code and name are merged at the four-decimal format, the same key used
                        // to match rows, so Cl pairs and rows compare alike.
                        string ppjColumns = selectItem.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位);
                        ClhzModel.MapClInfo(cls =>
                        {
                            // cls[0] supplies the key and cls[1] is the entry whose price is
                            // written; a pair counts only when FindClItem on cls[0] returns the
                            // selected row.
                            if (cls[0].MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) != ppjColumns) return;
                            ClItem refCL = cls[0];
                            ClHzItem refItem = ClhzModel.FindClItem(refCL, workspace);
                            if (selectItem.Equals(refItem))
                            {
                                HLItem replaceHL = ClhzModel.FindHLItem(replace, workspace);
                                if (replaceHL != null)
                                {
                                    cls[1].DJ = selectItem.UnitPrice;
                                    cls[1].UnitPriceExplain.市场价 = selectItem.UnitPrice;
                                    cls[1].UnitPriceExplain.安拆费 = selectItem.ZCFY;
                                    cls[1].UnitPriceExplain.商品混凝土含安拆费调整价 = selectItem.DJ4;
                                    cls[1].PPJ = selectItem.PPJ;
                                    // The written entry goes into the HL list and the whole pair
                                    // into the Cl list, both for OldSelection.
                                    replaceHLs.Add(cls[1]);
                                    replaceCls.Add(cls);
                                }
                            }
                        });
                    }
                });
                var memento = CreateMemento();
                clearSelectionAfterUpdateDataSource(memento, workspace);
                var afterMovePackageColumnMemento = memento as memento.AfterMovePackageColumnMemento;
                var oldSelection = afterMovePackageColumnMemento.OldSelection;
                // These lists are assigned after clearSelectionAfterUpdateDataSource has run on
                // the memento, and Xm is set to null.
                oldSelection.ClhzItems = changedItems.ToArray();
                oldSelection.HL = replaceHLs.ToArray();
                oldSelection.Cl = replaceCls.ToArray();
                oldSelection.Xm = null;
                afterMovePackageColumnMemento.UpdateAllZCJE();
                return memento;
            }
            else
            {
                // Rows without a brand price use the base class's PerformAction unchanged.
                return base.PerformAction(workspace);
            }
        }
        /// <summary>
        /// Compares an outgoing price with an incoming one using a 1e-6 tolerance. When they are
        /// equal, a value above eps and below 10 gets 5 added and is rounded half away from zero
        /// (3.2 gives 8.2, then 8); other equal values return unchanged. When djOut exceeds djIn,
        /// it is rounded up (12.1 gives 13). When djOut is below djIn, the result is 0.
        /// </summary>
        private double CalcDJ(double djOut, double djIn)
        {
            const double eps = 1.0e-6;
            if (eps > djOut - djIn && djOut - djIn > -eps)
            {
                if (djOut > eps && djOut < 10)
                {
                    djOut += 5;
                    return Math.Round(djOut, MidpointRounding.AwayFromZero);
                }
                else
                {
                    return djOut;
                }
            }
            else if (djOut - djIn > eps)
            {
                return Math.Ceiling(djOut);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the index of the first ListItem row whose unit is like the selected row's unit
        /// and whose merged code and name match at four decimals, or -1 when none does.
        /// </summary>
        private int FindIndexInList(ClHzItem selectItem)
        {
            int index = -1;
            for (int i = 0; i < ClhzModel.ListItem.Count; i++)
            {
                var item = ClhzModel.ListItem[i];
                if (item.LikeUnit(selectItem.DW) && item.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == selectItem.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位))
                {
                    index = i; break;
                }
            }

            return index;
        }
        /// <summary>
        /// Assigned from the workspace's current data on each PerformAction call.
        /// </summary>
        private ClhzDataModel ClhzModel;
        /// <summary>
        /// Redo replays this command against the workspace it is given; undo delegates to the
        /// memento's Undo with the base path.
        /// </summary>
        private memento.AfterMovePackageColumnMemento CreateMemento()
        {
            var m = new memento.AfterMovePackageColumnMemento();
            m.Command = this;
            m.RedoAction = (ref ApplyCommand e) =>
            {
                e.Data = m.Command.PerformAction(e.Workspace);
            };
            m.UndoAction = (GlobalBasePath, h) =>
            {
                ((memento.AfterMovePackageColumnMemento)h).Undo(GlobalBasePath);
            };
            return m;
        }
    }
}
