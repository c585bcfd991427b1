using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Builds the same-ration entries from a document's text.
    /// </summary>
    public static class DocumentController
    {
        public static DrawXmItemManager DrawXmItemManager { get; } = new DrawXmItemManager();

        /// <summary>
        /// One entry per ration number named in the text (each word); with all unchecked only the entries whose number is the default ration's.
        /// </summary>
        public static List<DeMachineMemento> TryCreateSameDeMemento(string text, XmItem defaultDe, bool all)
        {
            var result = new List<DeMachineMemento>();
            if (string.IsNullOrEmpty(text) || defaultDe == null)
                return result;
            foreach (var bh in text.Split(new[] { ' ', '\r', '\n', '\t', ',' }, System.StringSplitOptions.RemoveEmptyEntries).Distinct())
            {
                if (!all && bh != defaultDe.Bh)
                    continue;
                var de = new XmItem { Bh = bh, Name = defaultDe.Name };
                result.Add(new DeMachineMemento { De = de, RelMem = defaultDe as DeMachineMemento });
            }
            return result;
        }
    }
}
