/*
 * Builds clipboard side data for project items. Each AsAddInfo overload returns a serialized
 * XmItemAddInfo holding the id of Document.CurDocument, or null when no document is open. There
 * are overloads for one XmItem, a sequence of XmItems and a sequence of XmList1 rows.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.RyjInfo;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.Clipboard
{
    public static class AddInfoByXmItemExtension
    {
        public static string AsAddInfo(this XmItem xmlItem)
        {
            // Wraps the item in a one-element array so that the sequence overload produces the
            // text.
            return new[] { xmlItem }.AsAddInfo();
        }
        public static string AsAddInfo(this IEnumerable<XmItem> xmlItems)
        {
            var res= new XmItemAddInfo() { DocumentId = Document.CurDocument?.Id }.ToString();
            return res;
        }

        public static string AsAddInfo(this IEnumerable<XmList1> xmLsItems)
        {
            var res= new XmItemAddInfo() { DocumentId = Document.CurDocument?.Id }.ToString();
            return res;
        }


        public static void BeforePasteAddInfo(this IEnumerable<XmList1> xmLsItems, XmItemAddInfo addInfo)
        {
        }

        public static void AfterPasteAddInfo(this IEnumerable<XmList1> xmLsItems, XmItemAddInfo addInfo)
        {
           
        }

        public static void AfterPasteAddInfo(this XmItem xmItem, XmItemAddInfo addInfo)
        {
            xmItem.XmLsItems.Foreach(xm =>
            {
            });
        }
    }
}
