/*
 * Resets market prices from other price fields for rows with a price source and a UnitPrice214
 * above 0.00001. Rows whose source is 市场价调整 take UnitPrice214 as both market and unit price. HL
 * items of the matched rows with that adjustment type copy DJ, ZCFY and DJ4 into their price
 * explanation. The grid's selected rows copy the info-price column into the market-price column.
 * Every HL pair then has its explanation rewritten, and pairs matching the selection are kept for
 * the memento's OldSelection.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    [Cmd("材料汇总.市场价等于信息价")]
    public class 市场价等于信息价 : ClhzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            ClhzDataModel ClhzModel = workspace.CurrentData as ClhzDataModel;
            var select = CurrentNodes.Where(f=> {
                if(f.Tag is ClHzItem clhz)
                {
                    // A null UnitPrice214 counts as 0, so such a row fails the 0.00001 threshold.
                    if (string.IsNullOrWhiteSpace(clhz.E_UnitPrice) == false && (clhz.UnitPrice214 ?? 0) > (double)0.00001)
                        return true;
                }
                return false;
                }).Select(f=>(ClHzItem)f.Tag).ToList();
            if (select.Count == 0) return null;
            List<HLItem> replaceHLs = new List<HLItem>();
            List<ClItem[]> replaceCls = new List<ClItem[]>();
            // selects lazily yields the ListItem rows that share a merged code and name with a
            // selected row; it is re-evaluated wherever it is read.
            var selects = ClhzModel.ListItem.Where(g => select.Exists(l => l.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == g.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位)));
            // This loop covers every row in ListItem, not only the selected ones. Any row with
            // source 市场价调整 and a positive UnitPrice214 is reset; for example, a UnitPrice214 of
            // 12.5 sets both UnitPrice市场价 and UnitPrice to 12.5.
            ClhzModel.ListItem.ForEach(item =>
            {

                if (item.E_UnitPrice == "市场价调整" && item.UnitPrice214 != null &&( item.UnitPrice214 > 0))
                {
                    item.UnitPrice市场价 = item.UnitPrice214 ?? 0;
                    item.UnitPrice = item.UnitPrice市场价;
                }
            });
            ClhzModel.HLItems.Where(k => selects.Where(l => k.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == l.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位)).Count() > 0).ToList().ForEach(h =>
            {
                if (h.LYClTzlx == "市场价调整")
                {
                    // The explanation is rewritten only when its market price differs from DJ, and
                    // ZCFY and DJ4 are copied along with it.
                    if (h.UnitPriceExplain.市场价 != h.DJ)
                    {
                        h.UnitPriceExplain.市场价 = h.DJ;
                        h.UnitPriceExplain.安拆费 = h.ZCFY;
                        h.UnitPriceExplain.商品混凝土含安拆费调整价 = h.DJ4;
                    }
                }
            });
            // Works on the grid's selected row handles, not CurrentNodes. After the cell is
            // written, an entry from MapHLInfo that equals that grid row gets E_1 set to a clone
            // of its explanation, taken after the write.
            foreach (var item in ClhzModel.gridView1.GetSelectedRows())
            {
                ClhzModel.gridView1.SetRowCellValue(item, "UnitPriceExplain-businessEx.成品单价市场价", ClhzModel.gridView1.GetRowCellValue(item, "UnitPriceExplain-businessEx.成品单价信息价"));
                ClhzModel.MapHLInfo(f =>
                {
                    if (f.Equals(ClhzModel.gridView1.GetRow(item)))
                    {
                        f.E_1 = f.UnitPriceExplain.Clone();
                    }
                });
            }
            // Runs over all HL pairs: f[1]'s market price becomes DJ for 市场价调整 lines and the info
            // price otherwise, and ZCFY and DJ4 are copied for every pair. Only the OldSelection
            // lists are limited to the matched rows.
            ClhzModel.MapHLInfo(f =>
                   {
                       f[1].UnitPriceExplain.市场价 = f[1].LYClTzlx =="市场价调整" ? f[1].DJ : f[1].UnitPriceExplain.信息价;
                       f[1].UnitPriceExplain.安拆费 = f[1].ZCFY;
                       f[1].UnitPriceExplain.商品混凝土含安拆费调整价 = f[1].DJ4;
                       if (selects.Where(k => k.MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位) == f[0].MergeChildCodeAndName(ClItem.EnumBJGS.至小数点四位)).Count() > 0)
                       {
                           replaceCls.Add(f);
                           replaceHLs.Add(f[0]);
                       }
                   });
            var memento = CreateMemento();
            clearSelectionAfterUpdateDataSource(memento, workspace);
            var afterMovePackageColumnMemento = memento as memento.AfterMovePackageColumnMemento;
            var oldSelection = afterMovePackageColumnMemento.OldSelection;
            oldSelection.ClhzItems = select.ToArray();
            oldSelection.HL = replaceHLs.ToArray();
            oldSelection.Cl = replaceCls.ToArray();
            oldSelection.Xm = null;
            return memento;
        }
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
