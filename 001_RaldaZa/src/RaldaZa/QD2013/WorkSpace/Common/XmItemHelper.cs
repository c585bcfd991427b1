using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Common
{
    /// <summary>
    /// Puts items and lines into a workspace's project.
    /// </summary>
    public class XmItemHelper
    {
        private readonly IDocumentWorkspace _workspace;

        public XmItemHelper(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary>
        /// Puts a copy of the item at the end of the active catalog's items, as one step to undo.
        /// </summary>
        public void InsertBaseNode(XmItem item)
        {
            GcCatalog catalog = _workspace.ActiveCatalog;
            if (catalog == null || item == null)
            {
                return;
            }
            XmItem copy = item.Clone();
            _workspace.Runer.PerformAction(ws =>
            {
                catalog.XmItems.Add(copy);
                ws.Calcer.CalcProject(true);
                return new WorkspaceHistoryMemento(ws, () =>
                {
                    catalog.XmItems.Remove(copy);
                    ws.Calcer.CalcProject(true);
                });
            }, false);
        }

        /// <summary>
        /// Adds a labour line (人工, 工日) of the quantity to the item, unless it has one of that code; the unit's
        /// lines (hl) get it too.
        /// </summary>
        public void FindNodeAddHLRG(List<HLItem> hl, XmItem item, int count, double value, string kind, bool calc)
        {
            var line = new HLItem { BH = "RG" + kind, MC = "人工", LB = "人工", DW = "工日", SL = count * value };
            foreach (HLItem each in item.HLItems)
            {
                if (each.BH == line.BH)
                {
                    return;
                }
            }
            item.HLItems.Add(line);
            hl.Add(line);
        }
    }
}
