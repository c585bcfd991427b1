using System.Xml.Serialization;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness.自动调价;
using RaldaZa.QD2013.WorkSpace.Forms;

namespace PriceAdjustActions
{
    /// <summary>
    /// 一键调价
    /// </summary>
    [Cmd("工程.一键调价")]
    internal class OneClickAdjustCommand : DocumentWorkspaceAction
    {
        /// <summary>
        /// Both fields are readonly, so they are set only during construction.
        /// </summary>
        private readonly object adjustSettings;

        private readonly object adjustState;

        /// <summary>
        /// Asks the amount the active catalog (the whole project when none is active) is to come to,
        /// showing its amount now, and brings it there: the unit price of each of its lines is
        /// multiplied by the same factor (Adjuster over a CatalogJeTargetValue). Its record's undo puts
        /// the prices back.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            GcCatalog catalog = workspace.ActiveCatalog ?? workspace.Document;
            return AdjustPriceTo(workspace, catalog, "一键调价");
        }

        /// <summary>
        /// Asks the target amount of the catalog and adjusts its lines' prices to it; null when the
        /// user cancels, the catalog has no amount or the answer is no amount. A factor above 3 is
        /// asked about (AdjustConfirmForm), the result is shown to be applied or dropped
        /// (AdjustResultSummaryForm), and what no factor moves is listed (AdjustErrorForm).
        /// </summary>
        internal static IHistoryMemento AdjustPriceTo(IDocumentWorkspace workspace, GcCatalog catalog, string title)
        {
            var target = catalog is Document
                ? new ProjectTargetValue((Document)catalog)
                : new RaldaZa.QD2013.QDBusiness.自动调价.CatalogJeTargetValue(catalog);
            double now = target.GetValue();
            if (now == 0)
            {
                XtraMessageBox.Show(workspace.GetWindow(), "没有可调整的金额。", title);
                return null;
            }
            double destValue = 0;
            string answer = now.ToString("0.##");
            List<TargetValueAdjustItem> items;
            var helper = new AutoAdjustPriceHelper(target);
            while (true)
            {
                if (!RaldaZa.Framework.Common.InputBoxFrm.ShowInputBox(title, "当前金额 " + now.ToString("0.##") + "，调整到：", ref answer,
                    text =>
                    {
                        if (double.TryParse(text, out destValue) && destValue > 0)
                            return true;
                        XtraMessageBox.Show("请输入大于0的金额。", title);
                        return false;
                    }))
                    return null;
                destValue = double.Parse(answer);
                // The helper keeps the amount before and the difference to the target.
                helper.TargetValueInit(destValue);
                // The items kept for the record are the ones adjusted: each gets the one factor.
                items = target.GetAdjustItems();
                target.DestValue = destValue;
                new RaldaZa.QD2013.QDBusiness.自动调价.Adjuster(target).AdjustTo(item => item.AdjustValue = destValue / now, items);
                // A factor above 3 (the bound the adjustment's coefficients keep) is shown for the user
                // to accept (确定), to type another amount (重新调整) or to drop (取消, with the log).
                double factor = destValue / now;
                if (factor <= MaxFactor)
                    break;
                DialogResult confirmed;
                using (var confirm = new AdjustConfirmForm("调整系数 " + factor.ToString("0.###") + " 大于" + MaxFactor,
                    title + "：当前金额 " + now.ToString("0.##") + "，调整到 " + destValue.ToString("0.##") + "，调整系数 " + factor.ToString("0.###"), true))
                    confirmed = confirm.ShowDialog(workspace.GetWindow());
                if (confirmed == DialogResult.OK)
                    break;
                foreach (var item in items)
                    item.Line.DJ = item.SourceValue;
                if (confirmed != DialogResult.Retry)
                    return null;
            }
            // The result's summary: 应用 keeps the prices, 关闭 puts them back.
            double reached = target.GetValue();
            var result = new OneKeyResult(reached, items, System.Math.Abs(reached - destValue) < 0.01) { SourceTotal = now, TargetTotal = destValue };
            DialogResult applied;
            using (var summary = new AdjustResultSummaryForm(result, helper))
                applied = summary.ShowDialog(workspace.GetWindow());
            if (applied != DialogResult.OK)
            {
                foreach (var item in items)
                    item.Line.DJ = item.SourceValue;
                return null;
            }
            Changed(workspace);
            ShowNotAdjusted(workspace, catalog);
            SingleCmdMemento memento = new SingleCmdMemento { Text = title, Workspace = workspace };
            memento.UndoAction = (ws, h) =>
            {
                foreach (var item in items)
                    item.Line.DJ = item.SourceValue;
                Changed(ws);
            };
            memento.RedoAction = (ref ApplyCommand e) =>
            {
                foreach (var item in items)
                    if (item.PredictValue.HasValue)
                        item.Line.DJ = item.PredictValue.Value;
                Changed(e.Workspace);
                e.Data = memento;
            };
            return memento;
        }

        /// <summary>
        /// The greatest factor an adjustment takes without asking.
        /// </summary>
        private const double MaxFactor = 3;

        /// <summary>
        /// Lists what a factor could not move (a line with a quantity and no price; a bill item with a
        /// quantity none of whose lines, nor those of its rations, has a price) in the adjustment's problem dialog.
        /// </summary>
        private static void ShowNotAdjusted(IDocumentWorkspace workspace, GcCatalog catalog)
        {
            var notAdjusted = new List<VMAdjustObject>();
            var seen = new HashSet<HLItem>();
            catalog.ForEachXmItems(xmItem =>
            {
                bool priced = false;
                if (xmItem.HLItems != null)
                    foreach (HLItem line in xmItem.HLItems)
                    {
                        if (line.DJ != 0)
                            priced = true;
                        else if (line.SL != 0 && seen.Add(line))
                            notAdjusted.Add(new VMAdjustObject { AdjustObject = AdjustElement.FromObject(line), ElementType = ElementMatchType.材料 });
                    }
                if (!priced && xmItem.SL != 0 && !xmItem.GetAllXmList().Any(x => x.HLItems != null && x.HLItems.Cast<HLItem>().Any(line => line.DJ != 0)))
                    notAdjusted.Add(new VMAdjustObject { AdjustObject = AdjustElement.FromObject(xmItem), ElementType = ElementMatchType.清单 });
            }, true, true);
            if (notAdjusted.Count == 0)
                return;
            using (var form = new AdjustErrorForm(notAdjusted))
                form.ShowDialog(workspace.GetWindow());
        }

        private static void Changed(IDocumentWorkspace workspace)
        {
            workspace.Document.DirtyFlags.DocDataChanged = true;
            workspace.Document.DirtyFlags.Dirty = true;
            workspace.RefreshActiveExpansionView();
        }
    }
}
