using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// One step of the document's history for a conversion window: change alters a ration's lines and gives its
    /// log's text (null: the ration is left as it was); each changed ration gets a log of the kind and is calculated
    /// again. Undo puts the lines (the list and their values) and the logs back.
    /// </summary>
    public static class RationConversionStep
    {
        public static bool Run(IDocumentWorkspace workspace, string name, IEnumerable<XmItem> rations, HsType hsType, Func<XmItem, string> change)
        {
            var documentWorkspace = workspace as DocumentWorkspace;
            var mementos = new List<IMemento>();
            foreach (XmItem ration in rations.Where(r => r != null).Distinct().ToList())
            {
                var list = ration.HLItems.ToList();
                var values = list.Select(line => new { Line = line, line.BH, line.MC, line.DW, line.LB, line.SL, line.DJ }).ToList();
                string text = change(ration);
                if (text == null)
                    continue;
                if (ration.DeHs == null)
                    ration.DeHs = new DeHs(ration);
                if (ration.DeHs.DePubHsLogs == null)
                    ration.DeHs.DePubHsLogs = new ElementList<DePubHsLog>();
                DePubHsLog log = ration.DeHs.NewHsLog(hsType, text);
                if (documentWorkspace != null)
                    documentWorkspace.CalcElement(ration);
                mementos.Add(new Memento(workspace, () =>
                {
                    ration.HLItems.Clear();
                    list.ForEach(line => ration.HLItems.Add(line));
                    foreach (var value in values)
                    {
                        value.Line.BH = value.BH;
                        value.Line.MC = value.MC;
                        value.Line.DW = value.DW;
                        value.Line.LB = value.LB;
                        value.Line.SL = value.SL;
                        value.Line.DJ = value.DJ;
                    }
                    ration.DeHs.DePubHsLogs.Remove(log);
                    if (documentWorkspace != null)
                        documentWorkspace.CalcElement(ration);
                }));
            }
            return documentWorkspace != null ? documentWorkspace.RecordMementos(name, mementos) : mementos.Count > 0;
        }
    }
}
