/*
 * Builds clipboard side data for GcCatalog values. GetXmItemAddInfo and both AsAddInfo overloads
 * stamp the id of Document.CurDocument, or null when no document is open. The single-catalog
 * AsAddInfo wraps its argument in a one-element array and defers to the sequence overload, which
 * returns a serialized GcCatalogAddInfo.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.RyjInfo;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.Clipboard
{
    public static class AddInfoByGcCatalogExtension
    {
        public static XmItemAddInfo GetXmItemAddInfo(this GcCatalog catalog, RyjxxHelper helper = null)
        {
            return new XmItemAddInfo() { DocumentId = Document.CurDocument?.Id };
        }
        public static string AsAddInfo(this GcCatalog catalog)
        {
            return new[] { catalog }.AsAddInfo();
        }
        public static string AsAddInfo(this IEnumerable<GcCatalog> catalogs)
        {
            var res= new GcCatalogAddInfo() { DocumentId = Document.CurDocument?.Id }.ToString();
            return res;
        }

        public static void BeforePasteAddInfo(this GcCatalog catalog, XmItemAddInfo addInfo)
        {
        }

        public static void AfterPasteAddInfo(this GcCatalog catalog, XmItemAddInfo addInfo)
        {
        }
    }
}
