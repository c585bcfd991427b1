using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.计价依据.类;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// The valuation-basis files matched to an information-price bulletin: the idents of the bulletin, labour,
    /// machine, material-price and machine-shift files, and the attributes lines are matched by.
    /// </summary>
    public class XxjMatchedAtt
    {
        public long JyjgXxjItemIdent { get; set; }
        public InfoPrice JyjgXxjItem { get; set; }
        public long JyjgRgItemIdent { get; set; }
        public long JyjgJxItemIdent { get; set; }
        public long JyjgCljgItemIdent { get; set; }
        public long JyjgJxtbItemIdent { get; set; }
        public Model.XxjMatchedAtt Atts { get; set; } = Model.XxjMatchedAtt.Bh;

        public static implicit operator Model.XxjMatchedAtt(XxjMatchedAtt matched)
        {
            return matched == null ? Model.XxjMatchedAtt.None : matched.Atts;
        }
    }

    /// <summary>A list of valuation-basis files a project offers, and the one selected.</summary>
    public class JyjgList<T> where T : class
    {
        public List<T> ItemsSource { get; set; } = new List<T>();
        public T SelectedItem { get; set; }
    }

    /// <summary>A labour-price file (人工价格表).</summary>
    public class JyjgRgItem
    {
        public JgwjItem RgbFileInfo { get; set; }
    }

    /// <summary>A machine-price file (机械价格表).</summary>
    public class JyjgJxItem
    {
        public JgwjItem JxjgbFileInfo { get; set; }
    }

    /// <summary>The kinds of project file.</summary>
    public enum EnumFileType
    {
        ProjectFile = 0,
        EstimateObjectFile,
        BillFile,
        CrossPriceFile,
        SettlementObjectFile,
        PartnerCloud
    }

    public static class SessionKeys
    {
        public const string DWGC_IDENT = "DWGC_IDENT";
        public const string CUR_DOCUMENT_BOOKMARK = "CUR_DOCUMENT_BOOKMARK";
    }

    /// <summary>Values of the session by key (kept for the run).</summary>
    public static class SessionContext
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static T Get<T>(string key)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }

        public static void Set(string key, object value)
        {
            _values[key] = value;
        }
    }

    /// <summary>
    /// The valuation-basis steps of 修改局部计价依据.
    /// </summary>
    public static class XxjService
    {
        /// <summary>The changes noted for each unit project (ident, text), kept for the run.</summary>
        public static readonly List<KeyValuePair<long, string>> ChgNetContents = new List<KeyValuePair<long, string>>();

        public static void SetProjectChgNetContent(long dwgcIdent, string content)
        {
            ChgNetContents.Add(new KeyValuePair<long, string>(dwgcIdent, content));
        }

        /// <summary>
        /// The unit project's lines take the prices of the project's information-price file (ListInfoPrice), by code.
        /// </summary>
        public static void CalcOrderPriceOfNewXxj(Dwgc dwgc)
        {
            Document document = dwgc.GetDocument();
            if (document == null)
                return;
            foreach (HLItem line in dwgc.GetHlItems(true, true))
            {
                var price = document.ListInfoPrice.FirstOrDefault(p => p.Bh == line.BH);
                if (price != null)
                {
                    line.DJ = price.Price;
                    line.Da = price.Price;
                }
            }
        }

        /// <summary>The unit project's edits of its valuation basis read again: it is marked to be worked out.</summary>
        public static void LoadEditJyjgInfoOfDwgc(Dwgc dwgc)
        {
            Document document = dwgc.GetDocument();
            if (document != null)
                document.DirtyFlags.Dirty = true;
        }

        public static void LoadEditJyjgInfoOfDwgc(AppendToDwgcFile file)
        {
            if (file != null && file.Owner != null)
                LoadEditJyjgInfoOfDwgc(file.Owner);
        }

        /// <summary>
        /// Matches the files to the bulletin: the bulletin's own machine-shift file unless the project's is kept
        /// (keepJxtb); the libraries of labour, machine and material prices are not kept here, so their idents stay.
        /// </summary>
        public static void MatchAttFiles(XxjMatchedAtt matched, bool keepJxtb = false)
        {
            if (matched == null || keepJxtb || matched.JyjgXxjItem == null || matched.JyjgXxjItem.LoadInfo == null)
                return;
            var active = Active;
            string jxtbName = matched.JyjgXxjItem.LoadInfo.Info[7].Value;
            var jxtb = active == null ? null : active.ListJyjgJxtbItem.ItemsSource.FirstOrDefault(p => p.Name == jxtbName);
            if (jxtb != null)
                matched.JyjgJxtbItemIdent = jxtb.Ident;
        }

        /// <summary>The active project's lists select the matched files.</summary>
        public static void LoadMatchedAttsToForm(XxjMatchedAtt matched)
        {
            var active = Active;
            if (active == null || matched == null)
                return;
            active.ListJyjgXxjItem.SelectedItem = active.ListJyjgXxjItem.ItemsSource.FirstOrDefault(p => p.Ident == matched.JyjgXxjItemIdent) ?? active.ListJyjgXxjItem.SelectedItem;
            active.ListJyjgJxtbItem.SelectedItem = active.ListJyjgJxtbItem.ItemsSource.FirstOrDefault(p => p.Ident == matched.JyjgJxtbItemIdent) ?? active.ListJyjgJxtbItem.SelectedItem;
        }

        /// <summary>The selected bulletin becomes the project's default price file.</summary>
        public static void ApplyMatchedAttsToForm(XxjMatchedAtt matched)
        {
            var active = Active;
            Document document = active == null ? null : active.Document;
            if (document == null || document.GcClTable == null || document.GcClTable.XxjFileItems == null || matched == null)
                return;
            foreach (XxjFileItem item in document.GcClTable.XxjFileItems)
                item.IsDefault = item.Ident == matched.JyjgXxjItemIdent;
        }

        private static IDocumentWorkspace Active
        {
            get { return Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace(); }
        }
    }

    public static class DwgcService
    {
        /// <summary>The unit project written into its project: the project is marked changed.</summary>
        public static void WriteDwgc(Dwgc dwgc)
        {
            Document document = dwgc.GetDocument();
            if (document != null)
                document.DirtyFlags.Dirty = true;
        }
    }

    /// <summary>Moving the project window to a catalog.</summary>
    public static class Utility
    {
        /// <summary>The active project window's catalog becomes the one of that guid.</summary>
        public static void RenavigateToGCBillId(string guid)
        {
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            if (workspace == null || workspace.Document == null)
                return;
            GcCatalog found = null;
            workspace.Document.ForEachCatalogs<GcCatalog>(p => { if (found == null && p.GuidId == guid) found = p; }, true, false);
            if (found != null)
                workspace.ActiveCatalog = found;
        }
    }
}
