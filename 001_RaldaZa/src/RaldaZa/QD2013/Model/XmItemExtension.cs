/*
 * Extension methods on XmItem: trimming QDBM codes, inserting dated HLItem rows into an item's
 * RyjxxItem list in date order, collecting use dates into a set, writing a short XML summary of
 * items, and picking the main ration item and material row under an item. The XML writers are
 * layered: the per-item method writes only attributes, the sequence method wraps each item in its
 * own element, and AsLiteInfoOfXml routes either one through ElementExtension.CustomWriteAsXml to
 * get a string. Only the default lookup among the GetMainRationOrMatItem methods returns true; the
 * other two fall back to it for items that are not top-level (ParentID "-1").
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.Model
{
    public static partial class XmItemExtension
    {
        private static char[] _tzDivs2 = new[] { '/', ';' };
        /// <summary>
        /// For each Ryjxx item whose Dm starts with "15", replaces its QDBM with what
        /// DefaultDw.GetVauleAsTrimByName returns for the '/' and ';' dividers.
        /// </summary>
        public static void TryTrimQdBm_15(this XmItem xmItem)
        {  
            var items = xmItem.RyjxxItem.AsList(); 
            foreach (var zjItem in items)
            {
                if (!zjItem.Dm.StartsWith("15")) continue;
                var qdbm = zjItem.GetValueAsString(ElementKvpKeys.XqItem.QDBM);
                var cs = DefaultDw.GetVauleAsTrimByName(qdbm, _tzDivs2);
                zjItem.SetValue(ElementKvpKeys.XqItem.QDBM, cs);
            }

        }
        public static void AppendRyjxxUseDataTime(this XmItem xmItem, DateTime usDateTime, bool isAddToRyjxx=true)
        {
            // DateTime.MinValue is rejected with ArgumentException.
            if (usDateTime == DateTime.MinValue) { throw new ArgumentException("时间格式错误"); } 
            // The search starts at the first Lx _0 row, or at the last row when there is none.
            int indexHlitem = xmItem.RyjxxItem.SubItems.FindIndex(x => x.Lx == LxTag._0);
            if (indexHlitem < 0)
            {
                indexHlitem = xmItem.RyjxxItem.SubItems.Count - 1; 
            }
            // FindLastIndex scans backwards from that start for the nearest non-_0 row dated on or
            // after the new date; the new row goes right after it, or at index 0 when none is
            // found. Example: rows [later-dated, earlier-dated, _0] with start 2 give cur 0, so
            // the new row lands at index 1.
            var cur = xmItem.RyjxxItem.SubItems.FindLastIndex
                (indexHlitem, p => p.Lx != LxTag._0 &&
                    0 <= DateTime.Compare(p.GetValueAsDateTime(ElementKvpKeys.KVP_KEY_USDATETIME).Value.Date, usDateTime.Date)
                    );
             
            {
                var item = HLItem.CreateHl_Item(xmItem.Id);
                item.SetValue("usDateTime", usDateTime);
                // The row name holds only the year and month; the full value is stored under
                // usDateTime.
                item.Name = usDateTime.ToString("yyyy年MM月");
                xmItem.RyjxxItem.SubItems.Insert(cur+1, item);
            }  
        }
        public static void AppendRyjxxUseDataTime(this XmItem xmItem, string usDateTime, bool isAddToRyjxx = true)
        {
            // Parsing is left to CxScxx.AsDateTime; the DateTime overload then applies the
            // MinValue check.
            DateTime dt = CxScxx.AsDateTime(usDateTime);
            AppendRyjxxUseDataTime(xmItem, dt, isAddToRyjxx);
        }
        public static void AppendRyjxxUseDateTime(this IEnumerable<XmItem> xmItems, string usDateTime, bool isAddToRyjxx = true)
        {
            foreach (var item in xmItems)
                AppendRyjxxUseDataTime(item, usDateTime, isAddToRyjxx);
        }

        /// <summary>
        /// Only Lx _0 items with a parsable usDateTime add an entry; the set keeps one string per
        /// short date, formatted in the current culture, and null items are skipped.
        /// </summary>
        public static void AppendUseDtToHashSet( this XmItem xmItem, HashSet<string> dts)
        {
            if (xmItem == null) return;
            var lx = xmItem.GetValueAsString(ElementKvpKeys.KVP_KEY_LX);
            if (lx == LxTag._0 )
            {
                DateTime useDateTime;
                if (!DateTime.TryParse(xmItem.GetValueAsString(ElementKvpKeys.KVP_KEY_USDATETIME), out useDateTime))
                {
                    return;
                }
                dts.Add(useDateTime.ToShortDateString());
            }
        }

        public static void AppendUseDtToHashSet(this IEnumerable<XmItem> xmItems, HashSet<string> dts)
        {
            foreach (var item in xmItems)
            {
                AppendUseDtToHashSet(item, dts);
            }
        }
    }

    public static partial class XmItemExtension
    {
        /// <summary>
        /// 写入极简字符串
        /// </summary>
        public static void WriteLiteInfoTo(this XmItem xmItem, XmlWriter xmlWriter)
        {
            // Writes attributes onto the element the caller has already opened; it neither starts
            // nor ends an element itself.
            xmlWriter.WriteAttributeString(LiteStat.LiteStatXmItemFieldDefinition.ID, xmItem.GetProperty(ElementKvpKeys.XqItem.ID).Value as string);
            xmlWriter.WriteAttributeString(LiteStat.LiteStatXmItemFieldDefinition.MC, xmItem.GetProperty(ElementKvpKeys.XqItem.MC)   .Value as string);
            xmlWriter.WriteAttributeString(LiteStat.LiteStatXmItemFieldDefinition.GZnr, xmItem.GetProperty(ElementKvpKeys.XqItem.GZnr).Value as string);
            xmlWriter.WriteAttributeString(LiteStat.LiteStatXmItemFieldDefinition.LX, xmItem.GetProperty(ElementKvpKeys.XqItem.LX).Value as string);
        }
        public static void WriteLiteInfoTo(this IEnumerable<XmItem> xmItems, XmlWriter xmlWriter)
        {
            // Produces an Items element holding one child per item, each carrying the four
            // attributes.
            xmlWriter.WriteStartElement("Items");
            foreach (var item in xmItems)
            {
                xmlWriter.WriteStartElement(LiteStat.LiteStatXmItemFieldDefinition.XmItem);
                item.WriteLiteInfoTo(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }
        public static string AsLiteInfoOfXml(this XmItem xmItem)
        {
            return ElementExtension.CustomWriteAsXml(xmItem, (xqItem1, xmlWriter) => xqItem1.WriteLiteInfoTo(xmlWriter));
        }
        public static string AsLiteInfoOfXml(this IEnumerable<XmItem> xmItems)
        {
            return ElementExtension.CustomWriteAsXml(xmItems, (xmItems1, xmlWriter) => xmItems1.WriteLiteInfoTo(xmlWriter));
        }

        public static bool GetMainRationOrMatItemByTz(this XmItem qdItem, string gctz, string zcmc, out XmItem retRationItem, out HLItem rethlItem)
        {
            // Items below the top level use the default lookup, which returns true; this method's
            // own search returns false.
            if (!(qdItem.ParentID == "-1"))
            {
                return GetMainRationOrMatItemDefault(qdItem, out retRationItem, out rethlItem);
            }
            XmItem gang=null, dingA = null;
            foreach (var item in qdItem.SubItems)
            {
                // Only HLItem children with Lx _4 or _2 are candidates. A candidate matches when
                // one of its HLItem children has Lx _C, an LBDM equal to gctz directly or after
                // CxFw.GetGcNameByLbdm, and, when zcmc is given, a ZCMC containing zcmc.
                if (!(item is HLItem) || (item.Lx != LxTag._4 && item.Lx != LxTag._2)) continue;
                bool matched = false;
                foreach (var item2 in item.SubItems)
                {
                    HLItem hlitem = item2 as HLItem;
                    if (hlitem != null && item2.Lx == LxTag._C
                        && (hlitem.LBDM == gctz || CxFw.GetGcNameByLbdm(hlitem.LBDM) == gctz)
                        && (zcmc == null || hlitem.ZCMC.Contains(zcmc)))
                    {
                        matched = true;
                        break;
                    }
                }
                if (!matched) continue;
                // The first matching _4 child ends the search; for _2 children the loop keeps
                // going, so the last matching one is kept.
                if (item.Lx == LxTag._4)
                {
                    dingA = item;
                    break;
                }
                gang = item;
            }
            // A _4 match returns the item itself with the _4 child as the material row; otherwise
            // the last _2 match, or the item itself, is returned with no row.
            if (dingA != null)
            {
                retRationItem = qdItem;
                rethlItem = dingA as HLItem;
            }
            else
            {
                retRationItem = gang ?? qdItem;
                rethlItem = null;
            }
            return false;
        }

        public static bool GetMainRationOrMatItemByKeyword(this XmItem qdItem, string key, out XmItem retRationItem, out HLItem rethlItem)
        {
            if (!qdItem.ParentID.Equals("-1"))
            {
                return GetMainRationOrMatItemDefault(qdItem, out retRationItem, out rethlItem);
            }
            XmItem gang = null, dingA = null;
            foreach (var item in qdItem.SubItems)
            {
                // Same search as GetMainRationOrMatItemByTz, except that a child matches when one
                // of its _C rows has an LBDM that CxFw.GetKeywordByLbdm maps to key.
                if (!(item is HLItem) || (item.Lx != LxTag._4 && item.Lx != LxTag._2)) continue;
                bool matched = false;
                foreach (var item2 in item.SubItems)
                {
                    HLItem hlitem = item2 as HLItem;
                    if (hlitem != null && item2.Lx == LxTag._C
                        && CxFw.GetKeywordByLbdm(hlitem.LBDM) == key)
                    {
                        matched = true;
                        break;
                    }
                }
                if (!matched) continue;
                if (item.Lx == LxTag._4)
                {
                    dingA = item;
                    break;
                }
                gang = item;
            }
            // When nothing matched, the first _2 and first _4 children are taken regardless of
            // their rows before the result is built.
            if (dingA == null && gang == null)
            {
                // try return general rationItem
                gang = qdItem.SubItems.GetFirstByType(LxTag._2, x => true) as XmItem;
                dingA = qdItem.SubItems.GetFirstByType(LxTag._4, x => true) as XmItem;
            }
            if (dingA != null)
            {
                retRationItem = qdItem;
                rethlItem = dingA as HLItem;
            }
            else
            {
                retRationItem = gang ?? qdItem;
                rethlItem = null;
            }
            return false;
        }

        public static bool GetMainRationOrMatItemDefault(this XmItem qdItem, out XmItem retRationItem, out HLItem rethlItem)
        {
            // Searches the parent group, not the item: its first _4 child becomes the ration, with
            // that child's first _C row or else its first _D row; without a _4 child the item
            // itself is returned with its own first _D row.
            var baseItem = qdItem.ParentGroup;
            var ration = baseItem.SubItems.GetFirstByType(LxTag._4, x => true) as XmItem;  // 先确定 材料定额
            if (ration != null)
            {
                retRationItem = ration;
                rethlItem = ration.SubItems.GetFirstByType(LxTag._C, x => true) as HLItem;
                if (rethlItem == null)
                {
                    rethlItem = ration.SubItems.GetFirstByType(LxTag._D, x => true) as HLItem;
                }
            }
            else
            {
                retRationItem = qdItem;
                rethlItem = qdItem.SubItems.GetFirstByType(LxTag._D, x => true) as HLItem;
            }
            return true;
        }

        /// <summary>
        /// Looks for a row whose LBDM equals mc, then one whose LBDM equals mc's mapped name, then
        /// one whose mapped LBDM equals mc; returns null when all three fail.
        /// </summary>
        private static HLItem GetSimilarCl(this IEnumerable<HLItem> hlitems, string mc)
        {
            var tmp = hlitems.Where(p => p.LBDM == mc).FirstOrDefault();
            if (tmp != null) return tmp;

            tmp = hlitems.Where(p => p.LBDM == CxFw.GetGcNameByLbdm(mc)).FirstOrDefault();
            if (tmp != null) return tmp;

            tmp = hlitems.Where(p => CxFw.GetGcNameByLbdm(p.LBDM) == mc).FirstOrDefault();
            return tmp;
        }

    }
}
