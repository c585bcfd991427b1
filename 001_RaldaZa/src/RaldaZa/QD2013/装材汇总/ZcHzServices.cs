using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// What the 装材汇总 page reads from the project: its unit works (Dwgc), a catalog's catalogs below
    /// it, a catalog's owner-supplied (甲供) lines and its own row.
    /// </summary>
    public class ZcHzServices
    {
        private readonly Document _document;

        public ZcHzServices(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// The project's unit works, in order.
        /// </summary>
        public static List<GcCatalog> Units(Document document)
        {
            List<GcCatalog> units = new List<GcCatalog>();
            if (document != null)
                document.ForEachCatalogs<Dwgc>(p => units.Add(p), true);
            return units;
        }

        /// <summary>
        /// The catalog of that id (GcCatalog.GuidId), or null.
        /// </summary>
        public GcCatalog Find(string guid)
        {
            GcCatalog found = null;
            if (_document != null)
                _document.ForEachCatalogs<GcCatalog>(p => { if (found == null && p.GuidId == guid) found = p; }, true);
            return found;
        }

        /// <summary>
        /// Every catalog below the catalog of that id.
        /// </summary>
        public List<GcCatalog> GetAllCatalogs(string guid)
        {
            List<GcCatalog> result = new List<GcCatalog>();
            GcCatalog catalog = Find(guid);
            if (catalog != null)
                catalog.ForEachCatalogs<GcCatalog>(p => { if (p != catalog) result.Add(p); }, true);
            return result;
        }

        /// <summary>
        /// The lines of the catalog's own items (and their rations), one row each.
        /// </summary>
        public List<mbGs> GetDataByFxGcGuid(string guid)
        {
            GcCatalog catalog = Find(guid);
            if (catalog == null)
                return new List<mbGs>();
            return catalog.GetHlItems(true, false).Select(p => new mbGs(p)).ToList();
        }

        /// <summary>
        /// The catalog's own row: catalogs here carry no owner-supplied flag of their own, so none.
        /// </summary>
        public xmGs GetXmGs(string guid)
        {
            return null;
        }
    }

    /// <summary>
    /// A resource line as the page's owner-supplied list reads it.
    /// </summary>
    public class mbGs
    {
        public mbGs(HLItem line)
        {
            GuidId = line.Ident.ToString();
            Gzmc = line.MC;
            FGsFormula = string.IsNullOrEmpty(line.Jss) ? line.SL.ToString() : line.Jss;
            Dw = line.DW;
            ZzsfZp = line.ClTsbz == "甲供";
        }

        public string GuidId { get; set; }
        public string Gzmc { get; set; }
        public string FGsFormula { get; set; }
        public string Dw { get; set; }
        public bool? ZzsfZp { get; set; }
    }

    /// <summary>
    /// A catalog's own row (owner-supplied flag, name, quantity, unit).
    /// </summary>
    public class xmGs
    {
        public string GuidId { get; set; }
        public string Gzmc { get; set; }
        public double Sl { get; set; }
        public string Dw { get; set; }
        public bool? ZzsfZp { get; set; }
    }

    /// <summary>
    /// The installation-material rows of a catalog.
    /// </summary>
    public static class ZpsClHelper
    {
        /// <summary>
        /// The line categories the page counts as installation materials: 主材 and 设备.
        /// </summary>
        public static bool IsZc(HLItem line)
        {
            return line.LB == "主" || line.LB == "设";
        }

        /// <summary>
        /// A row per item of the catalog (a summary row), with a row below it for each installation
        /// material of the item and of its rations. version names the rule set; "2013" is the only one.
        /// </summary>
        public static List<T> GetAllPropertyInfo<T>(string version, GcCatalog catalog, ZcHzServices provider) where T : ZpsClItem, new()
        {
            List<T> result = new List<T>();
            if (catalog == null)
                return result;
            foreach (XmItem xm in catalog.XmItems)
            {
                T row = new T { Xm = xm };
                row.BH = xm.BH;
                row.XmBh = xm.BH;
                row.CLMC = xm.MC;
                row.CLDW = xm.DW;
                row.SL = xm.SL;
                AddLines(row, xm);
                row.ChildCount = row.ZpsClItems.Count;
                row.CurChildCount = row.ChildCount;
                result.Add(row);
            }
            return result;
        }

        private static void AddLines(ZpsClItem row, XmItem holder)
        {
            foreach (HLItem line in holder.HLItems.Cast<HLItem>().Where(IsZc))
                row.ZpsClItems.Add(ZpsClItem.OfLine(holder, line, row.XmBh));
            foreach (XmItem child in holder.XmItems)
                AddLines(row, child);
        }
    }
}
