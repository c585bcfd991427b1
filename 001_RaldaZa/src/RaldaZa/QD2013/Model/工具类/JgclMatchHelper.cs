/*
 * Builds a unit's processed-material table (DwJgclTable) and matches material lines for the guide
 * window. The XElement constructor reads the JJCLInfos/JjSbInfos groups and adds rows in a fixed
 * order: two marker rows, the 主要加工 group, the 辅助加工 group if present, QDCL entries from
 * ClHzBLL.SingleInstance, then the ClItem rows. Each XML row is cloned, bound and given its
 * category through SetLB2, which can also rewrite the project XML. DocumentCheckAndInit writes the
 * table into the document, with the static Imported flag choosing between adding and rewriting.
 * The workspace constructor feeds MatchData, which groups the active unit's ration lines by code
 * into JgclMatchItem objects; each of these wraps one DwJgclItem and offers the unit's main
 * materials.
 */
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System.Diagnostics;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 单位加工材料表 帮助类
    /// </summary>
    public partial class JgclMatchHelper:Element
    {
        /// <summary>
        /// 导入标识
        /// </summary>
        public static bool Imported = false;
        /// <summary>
        /// 单文档验证与初始化
        /// </summary>
        /// <param name="doc">文档</param>
        public static bool DocumentCheckAndInit(Document doc
            , XElement xDocument, bool force = false)
        {
            // The XElement constructor assigns DwJgClItems before any early return, so Count can
            // be read here without a null check.
            JgclMatchHelper JgClMatchHelper = new JgclMatchHelper(doc.GetDwgcElements());
            // A table holding only the two marker rows still counts as non-empty and is written.
            if (JgClMatchHelper.DwJgClItems.Count == 0)
            {
                return false;
            }
            // Imported is static: the first call in the process appends a new DwJgClItems element,
            // and later calls rewrite it through XMLFileWriter, passing force along.
            if (!Imported)
            {
                    XElement element = new XElement("DwJgClItems");
                    xDocument.Add(element);
                    element.Add(from i in JgClMatchHelper.DwJgClItems
                                select i.ToXElement());
                Imported = true;
            }
            else
            {
                new XMLFileWriter(doc).WriteElementFromLastIndex("DwJgClItems", from i in JgClMatchHelper.DwJgClItems
                                                                select i.ToXElement(),force);
            }
            return true;
        }

        static DwJgclTable GetDocJgClMatchItems(Document document)
        {
            // Returns the table of the document's JgclMatchHelper worker, not a freshly built one.
            return document
                .GetWorker<JgclMatchHelper>()
                .DwJgClItems;
        }
        /// <summary>
        /// 单位加工材料表
        /// </summary>
        public DwJgclTable DwJgClItems
        {
            // This property is get-only and set only by the XElement constructor; the workspace
            // constructor leaves it null.
            get;
        }
        /// <summary>
        /// 加工材料表
        /// </summary>
        public List<JgclMatchItem> JgClMatchItems
        {
            get; set;
        }
        public JgclMatchHelper()
        {

        }

        public JgclMatchHelper(XElement xDwgc)
        {

            #region 初始化 单位加工材料表

            DwJgClItems = new DwJgclTable();

            // Collects every JjSbInfos group under every JJCLInfos; when there are none, First
            // below throws and the table is left empty.
            var ZYES = xDwgc.Elements("JJCLInfos")
                .SelectMany(xe => xe.Elements("JjSbInfos"))
                ;
            if (ZYES == null)
            {
                return;
            }
            // Collects all child elements of each group's ClInfos; the ClItem rows are taken from
            // these at the end.
            var zyClES
               = ZYES.SelectMany(e => e.Elements("ClInfos").Elements());

            XElement xe_主要加工;
            XElement xe_辅助加工;

            // Builds a separator row with a fresh GUID; only that QDXH is carried into the table
            // row added below.
            XElement xe_类别线 = new XElement(XTag.ListGcMxItem,
                     new XAttribute(nameof(HzClItemGeted.QDXH)
                     , Guid.NewGuid().ToString()),
                     new XAttribute(DwJgclItem.idxyd, -1),
                     new XAttribute(nameof(DwJgclItem.BH), ""),
                     new XAttribute(nameof(DwJgclItem.MC), $"》》》》》》》》》》》》》》》》》》》》》》》》》》》》"),
                     new XAttribute(nameof(DwJgclItem.GG), ""),
                        new XAttribute(nameof(DwJgclItem.DW), ""),
                        new XAttribute(nameof(DwJgclItem.SL),"")
                     );
            // Builds the 固定工料机 marker in the same way; again only its GUID reaches the table.
            XElement xe_固定工料机 = new XElement(XTag.ListGcMxItem,
                     new XAttribute(nameof(HzClItemGeted.QDXH)
                     , Guid.NewGuid().ToString()),
                     new XAttribute(DwJgclItem.idxyd, -1),
                     new XAttribute(nameof(DwJgclItem.BH), ""),
                     new XAttribute(nameof(DwJgclItem.MC), "固定工料机"),
                     new XAttribute(nameof(DwJgclItem.SL),"")
                     );
            XElement xe_加工;
            try
            {
                // The match compares serialized attribute text, for example LB="主要加工", so the
                // value must be exact. When no group matches, First throws, the table is reset to
                // empty and DocumentCheckAndInit returns false.
                xe_主要加工 = ZYES.First(e => new XAttribute(nameof(DwJgclItem.LB), "主要加工").ToString() == (e.Attribute(nameof(DwJgclItem.LB))?.ToString()));
            }
            catch (Exception)
            {
                this.DwJgClItems = new DwJgclTable();
                return;
            }
            // The 辅助加工 group is optional, and a null result is handled below.
            xe_辅助加工 = ZYES.FirstOrDefault(e => new XAttribute(nameof(DwJgclItem.LB), "辅助加工").ToString() == (e.Attribute(nameof(DwJgclItem.LB))?.ToString()));
            // Adds the two marker rows first, in order: separator, then 固定工料机.
            DwJgClItems.Add(new DwJgclItem()
            {
                QDXH = xe_类别线.Attribute(HzClItemGeted.QDXH).Value
            });
            DwJgClItems.Add(new DwJgclItem()
            {
                QDXH = xe_固定工料机.Attribute(HzClItemGeted.QDXH).Value
            });
            #region  先添加计价时引用的计价材料表等
            xe_加工 = xe_主要加工;
            // Rows come from the ListGcMxItem children directly under the group, tagged 主要加工.
            AddtoListFromElements(DwJgClItems, xe_加工.Elements(XTag.ListGcMxItem), Model.材料.DwJgclItem.主要加工);
            xe_加工 = xe_辅助加工;
            if (xe_加工 != null)
            {
                AddtoListFromElements(DwJgClItems, xe_加工.Elements(XTag.ListGcMxItem), Model.材料.DwJgclItem.辅助加工);
            }
            #endregion
            ClHzBLL bLLSingleInstance = ClHzBLL.SingleInstance;
            // QDCL entries are added only when DwgsZgys holds more entries than the table already
            // has. Then all of its QDCL values are added, for example all ten QDCL entries when
            // the table has six rows, not just four.
            if(bLLSingleInstance.DwgsZgys.Count>0  && bLLSingleInstance.DwgsZgys.Count > this.DwJgClItems.Count)
            {
                DwJgClItems.AddRange(from cl in bLLSingleInstance.DwgsZgys.Values.Where(i => i is QDCL)
                                     select this.GetDwJgclItemFromQDCL(cl as QDCL));
            }
            #region 材料表
            // Takes the ClItem child of each ClInfos entry; entries without one yield null, which
            // AddtoListFromElements skips.
            var clES = from xE in zyClES
                       select xE.Element(nameof(ClItem));

            AddtoListFromElements(DwJgClItems, clES
                , Model.材料.DwJgclItem.计价材料表);
            #endregion

            #endregion

        }
        #region 更新主要材料表明细，加上清单，部分的明细
        /// <summary>
        /// Adds the apportioned amounts of matchItem's unit to newItem's SL and copies matchItem's
        /// category; a null matchItem or no temp items leaves newItem unchanged.
        /// </summary>
        public void UpdateZycl(JgclMatchItem matchItem, JgclMatchItem newItem)
        {

            if (matchItem == null)
            {
                return;
            }
              var   tempElementsItem
                   = matchItem.MatchedDwgc.GetTempElements<ClHzBLL.CalcTemps>().items;
            if (tempElementsItem == null)
            {
                return;
            }
            // OfType keeps only Element entries. For example, SL 4 with fenTanYl 1.5 and 2 becomes
            // 7.5.
            newItem.DwJgClItem.SL += tempElementsItem.OfType<Element>().Sum(x => x.tempTag.fenTanYl);
            newItem.LB = matchItem.LB;
        }

        /// <summary>
        /// 获取单位加工材料表，这是从基层数据提取后，需要经过一番处理才能得到的，在主要加工 和辅助加工两个XElement中
        /// </summary>
        /// <param name="xDwgc"></param>
        /// <returns></returns>
        public static DwJgclTable GetDwJgclItems(XElement xDwgc)
        {
            // Returns the document worker's table; the rows of xDwgc itself are not read.
            var document = xDwgc.Document.AsDocument();
            var worker = document.GetWorker<JgclMatchHelper>();
            return worker.DwJgClItems;
        }

        public static DwJgclTable GetDwJgclItemsThread(XElement xDwgc)
        {
            // Builds a new table on each call from the document's collected units rather than from
            // the worker's table.
            var result = new DwJgclTable();
            var document = xDwgc.Document.AsDocument();
            var worker = document.GetWorker<JgclMatchHelper>();

            foreach (var dw in document.Dwgcs_Colleted)
            {
                if (dw.IsGs)
                {
                    // Each IsGs unit is refreshed before its SourceDwgcName2XElements is read.
                    dw.UpdateZyclMatchItems();
                    lock (result)
                    {
                        result.AddRange(from SourceDwgcName2XElementsKey in dw.SourceDwgcName2XElements
                                        where SourceDwgcName2XElementsKey.Key != dw.Name
                                        from jgclItem in SourceDwgcName2XElementsKey.Value
                                        where jgclItem != null
                                        let detectResult = Tuple.Create(dw.XElement.GetDocument().FilePath, Dwgc.GetPath(jgclItem.Element(nameof(Dwgc.Name))), worker.GetHashCode())
                                        where !jgclItem.tempTag.TryRemoveDetected(detectResult)
                                        let item = new DwJgclItem
                                        {
                                            BH = jgclItem.Attribute(nameof(DwJgclItem.BH))?.Value,
                                            MC = jgclItem.Attribute(nameof(DwJgclItem.MC))?.Value,
                                            GG = jgclItem.Attribute(nameof(DwJgclItem.GG))?.Value,
                                            DW = jgclItem.Attribute(nameof(DwJgclItem.DW))?.Value,
                                            SL=Convert.ToDouble(jgclItem.Attribute(nameof(DwJgclItem.SL))?.Value?? "0"),
                                            KZJSL=Convert.ToDouble(jgclItem.Attribute(XTag.kzjsl)?.Value ?? "0"),
                                            KZJSHHJ= Convert.ToDouble(jgclItem.Attribute(XTag.kzjshhj)?.Value ?? "0")
                                        }
                                        group item by new
                                        {
                                            Group = XDwgcStatistic.GetGroupingKey(jgclItem),
                                            DocType = XDwgcStatistic.GetDocType(jgclItem)
                                        }
                                        into gr
                                        orderby gr.Key.DocType descending
                                        from groupedItem in gr
                                        select groupedItem);
                    }
                }
            }

            return result;
        }



        /// <summary>
        /// Picks a row's category from ResultMaterials, in order: null keeps the current LB; text
        /// containing 固定工料机, 主要加工 or 辅助加工 gives 固定工料机; anything else is returned as is. Text
        /// holding both 固定工料机 and 主要加工 takes the first branch, so the project XML is not touched.
        /// </summary>
        public static string SetLB2(DwJgclItem dwZyClSbItem)
        {
            // Needs both the 主要加工 and 辅助加工 groups in the project XML: FirstOrDefault gives null
            // otherwise, and the attribute reads throw. The 主要加工 group's lb is set to key before
            // its rows are added, so a second call with the same key changes nothing.
            void AddClTo主要加工(string key ,string key2)
            {
                XElement xe_加工;
                XElement xe_主要加工;
                xe_主要加工 = DwgsGetProject.Value.Elements("JJCLInfos").Elements("JjSbInfos").FirstOrDefault(e => new XAttribute(nameof(DwJgclItem.LB), "主要加工").ToString() == (e.Attribute(nameof(DwJgclItem.LB))?.ToString()));
                if (xe_主要加工.Attribute(HzClItemGeted.lb) == null
                    || xe_主要加工.Attribute(HzClItemGeted.lb).Value != key)
                {
                    xe_主要加工.SetAttributeValue(HzClItemGeted.lb, key);
                    // order_index follows GetSortOrderIndex: for example, an LB2 of 辅助加工 gives 2
                    // and an unknown one gives 4.
                    xe_主要加工.SetAttributeValue("order_index", GetSortOrderIndex(dwZyClSbItem.LB2));
                    xe_主要加工.SetAttributeValue("lb2", dwZyClSbItem.LB2);
                    // Each row appended below is named DwJgclItem, so it does not match this
                    // ListGcMxItem filter.
                    var tempList = from xLb in xe_主要加工.Elements(ImportHelper.ClInfos).Elements(XTag.ListGcMxItem)
                                   select xLb.Element(nameof(ClItem));
                    xe_加工 = DwgsGetProject.Value.Elements("JJCLInfos").Elements("JjSbInfos").FirstOrDefault(e => new XAttribute(nameof(DwJgclItem.LB), "辅助加工").ToString() == (e.Attribute(nameof(DwJgclItem.LB))?.ToString()));
                    foreach (var v in tempList)
                    {
                        // The 辅助加工 group's lb, order_index and lb2 change only while lb differs
                        // from key2, so in practice only on the first pass.
                        if (xe_加工.Attribute(HzClItemGeted.lb) == null || xe_加工.Attribute(HzClItemGeted.lb).Value != key2)
                        {
                            xe_加工.SetAttributeValue(HzClItemGeted.lb, key2);
                            xe_加工.SetAttributeValue("order_index", GetSortOrderIndex(dwZyClSbItem.LB2));
                            xe_加工.SetAttributeValue("lb2", dwZyClSbItem.LB2);
                        }
                        // The copy keeps the 辅助加工 group's child nodes; only its attributes are
                        // swapped for the ClItem's.
                        XElement xe = new XElement(xe_加工)
                        {
                            Name = nameof(DwJgclItem)
                        };
                        // Attribute names are mapped through FinXDwgcDocElementAttr, and the
                        // original name is kept when it gives null.
                        Func<string, string, XAttribute> getxAttribute = (a, value) => new XAttribute(DocHelper.Util.FinXDwgcDocElementAttr(xe, a) ?? a, value);
                        xe.RemoveAttributes();
                        xe.ReplaceAttributes(from i in v.Attributes()
                                             select getxAttribute(i.Name.ToString(), i.Value));
                        xe.SetAttributeValue(nameof(DwJgclItem.LB), null);
                        xe.SetAttributeValue(nameof(DwJgclItem.LB2), dwZyClSbItem.LB2);
                        xe.SetAttributeValue(DwJgclItem.idxyd, -1);
                        xe.SortAttrbites();
                        xe_主要加工.Element(ImportHelper.ClInfos).Add(xe);
                    }
                }
            }

            if (dwZyClSbItem.ResultMaterials == null)
            {
                return dwZyClSbItem.LB;
            }
            if (dwZyClSbItem.ResultMaterials.Contains("固定工料机"))
            {
                return ("固定工料机");
            }
            if (dwZyClSbItem.ResultMaterials.Contains("主要加工"))
            {
                // For "钢筋(主要加工)", key is "钢筋" and key2 is "辅助加工钢筋(主要加工)".
                AddClTo主要加工(dwZyClSbItem.ResultMaterials.Replace("(主要加工)",""),$"辅助加工{dwZyClSbItem.ResultMaterials}");
                return ("固定工料机");
            }
            if (dwZyClSbItem.ResultMaterials.Contains("辅助加工"))
            {
                return ("固定工料机");
            }
            return dwZyClSbItem.ResultMaterials;
        }
        #endregion

        #region 根据清单返回两种材料表，用于合同分类
        /// <summary>
        /// Adds a row for each non-null element whose ID attribute is a key of ClHzItems; elements
        /// with a missing or unknown ID are skipped. An exception while binding, refreshing or
        /// categorizing drops that row without a report.
        /// </summary>
        internal static void AddtoListFromElements(List<DwJgclItem> List, IEnumerable<XElement> xList,
            string lb = "")
        {
            foreach (var item in xList)
            {
                if (item is null)
                {
                    continue;
                }
                if (!ClHzBLL.SingleInstance.ClHzItems.TryGetValue(item.Attribute("ID")?.Value ?? "", out var bi))
                {
                    continue;
                }
                var xE = new XElement(item)
                {
                    Name = nameof(DwJgclItem)
                };

                // Each clone gets idxyd -1 and an empty lb before binding.
                xE.SetAttributeValue(DwJgclItem.idxyd, -1);
                xE.SetAttributeValue(HzClItemGeted.lb, "");
                xE.SortAttrbites();
                DwJgclItem dwZyClSbItem = new DwJgclItem();
                // The project's static properties are fetched again for every element.
                var propertiesDic = DwgsGetProject.Value.GetStaticProperties();
                try
                {
                    dwZyClSbItem.XElement_UnderBinding_Legacy = xE;
                    dwZyClSbItem.RefreshData(propertiesDic);
                    // LB is set before SetLB2, so a row with null ResultMaterials keeps lb as its
                    // category.
                    dwZyClSbItem.LB = lb;
                    string str = SetLB2(dwZyClSbItem);
                    dwZyClSbItem.LB = str;
                    List.Add(dwZyClSbItem);
                }
                catch (Exception ex) { }
            }
        }

        /// <summary>
        /// Groups rows by their unit's TempIndex and folds rows with equal BH, MC, GG and DW in a
        /// group into one item. Then, group by group in ascending TempIndex, it inserts the rows
        /// after the last list row whose MC equals the group's first MC, or appends them at the
        /// end.
        /// </summary>
        internal static void AddtoListFromElementsByXc(List<DwJgclItem> List, IEnumerable<XElement> xList,
            string lb = "")
        {
            ConcurrentDictionary<int, Dwgc> xcList = new ConcurrentDictionary<int, Dwgc>();
            var sharppropertiesDic = DwgsGetProject.Value.GetStaticProperties();
            foreach (var item in xList)
            {
                if (item is null)
                {
                    continue;
                }

                // Static properties are read again for the first element and for any element whose
                // unit has TempIndex 0; other elements reuse the last set read.
                if (xcList.Count == 0 || item.GetDwgc().TempIndex == 0)
                {
                    sharppropertiesDic = item.GetDocument().GetStaticProperties();
                }
                var xcIndex = GetXcIndex(item, xcList);

                xcList.TryGetValue(xcIndex, out var tempXc);
                bool f = false;
                // Any stops at the first item that accepts the row. A folded row only adds its kdl
                // to that item's SL and does not become a row: rows with kdl 2 and 3 give one
                // item, with the 3 added to the first item's SL.
                f = tempXc != null && tempXc.JgClMatchItems.Any((JgclMatchItem a) => a.TryAddClItem(item));
                if (f)
                {
                    continue;
                }
                var xE = new XElement(item)
                {
                    Name = nameof(DwJgclItem)
                };
                // The bound quantity comes from kdl, or "0" when kdl is absent.
                xE.SetAttributeValue(ImportHelperPlus.clSl, item.Attribute(ClHzBaseItem.kdl)?.Value ?? "0");

                xE.SetAttributeValue(DwJgclItem.idxyd, -1);
                xE.SetAttributeValue(HzClItemGeted.lb, "");
                xE.SortAttrbites();

                 var   dwZyClSbItem = new DwJgclItem()
                    {
                        XElement_UnderBinding_Legacy = xE
                    };
                dwZyClSbItem.RefreshData(sharppropertiesDic);
                    dwZyClSbItem.LB = lb;
                    string str = SetLB2(dwZyClSbItem);
                    dwZyClSbItem.LB = str;
                    if (tempXc == null)
                    {
                        // A new Dwgc serves as the container for the group's match items.
                        tempXc = new Dwgc();
                        xcList.TryAdd(xcIndex, tempXc);
                    }
                    lock (List)
                    {
                        dwZyClSbItem.SourceDwgcName = tempXc.Name;
                        dwZyClSbItem.SourcePath = Dwgc.GetPath(item);

                        tempXc.JgClMatchItems.Add(new JgclMatchItem { DwJgClItem = dwZyClSbItem });
                    }
            }
            // Groups are visited in ascending TempIndex order.
            var docjgClMatchItems = from i in xcList.OrderBy(j => j.Key) select i.Value.JgClMatchItems;

            foreach (var xcItem in docjgClMatchItems)
            {
                if (xcItem.Count > 0)
                {
                    // Only the group's first item picks the insertion point.
                    var clMatchItem = xcItem.First();
                    if (!string.IsNullOrWhiteSpace(clMatchItem.MC))
                    {
                        var ClMatchItem2 = List.LastOrDefault((DwJgclItem a) => a.MC == clMatchItem.MC);
                        if (ClMatchItem2 != null)
                        {
                            // When the row after the anchor has a different LB, it is flagged
                            // IsNull before the group goes in.
                            if (List.IndexOf(ClMatchItem2) + 1 < List.Count
                                && ClMatchItem2.LB != List[List.IndexOf(ClMatchItem2) + 1].LB
                                )
                            {
                                List[List.IndexOf(ClMatchItem2) + 1].IsNull = true;
                            }

                            // Each item is inserted directly after the anchor, whose index does
                            // not move, so the group ends up reversed: items A then B after anchor
                            // R give R, B, A. All items get the same Index.
                            xcItem.ForEach((JgclMatchItem a) =>
                            {
                                a.DwJgClItem.Index = (List.IndexOf(ClMatchItem2) + 1).ToString();
                                var num = List.IndexOf(ClMatchItem2) + 1;
                                List.Insert(num, a.DwJgClItem);
                            });
                        }
                    }
                }
                // MatchedDwgc comes from the first ClHzItem's ID lookup. Items not placed by the
                // anchor step are appended at the end.
                foreach (var item_2 in xcItem)
                {
                    if (item_2.ClHzItems != null && item_2.ClHzItems.Count > 0
                        && ClHzBLL.SingleInstance.ClHzItems.TryGetValue(item_2.ClHzItems[0].ID.ToString(), out var clhzItem))
                    {

                        item_2.MatchedDwgc = clhzItem.Dwgc;
                    }
                    if (!List.Contains(item_2.DwJgClItem))
                    {
                        List.Add(item_2.DwJgClItem);
                    }
                }
            }
        }

        /// <summary>
        /// Groups rows by file path plus unit name, with no folding and a quantity of "0". It
        /// appends each group's rows to the end of List in first-appearance order, after flagging
        /// the row that follows the last same-MC row when its LB differs.
        /// </summary>
        internal static void AddtoListFromElementsByDwgc(List<DwJgclItem> List,
          IEnumerable<XElement> xList, string lb = "")
        {
            Dictionary<string, Dwgc> sbTotalCounterDic = new Dictionary<string, Dwgc>();
            var sharppropertiesDic = DwgsGetProject.Value.GetStaticProperties();
            var docJgClMatchItems = new List<List<JgclMatchItem>>();
            string lastFilePath = null;
            foreach (var xe in xList)
            {
                if (xe == null)
                {
                    continue;
                }
                // Static properties are read again whenever the file path changes.
                if (sbTotalCounterDic.Count == 0 || xe.GetDocument().FilePath != lastFilePath)
                {
                    sharppropertiesDic = xe.GetDocument().GetStaticProperties();
                    lastFilePath = xe.GetDocument().FilePath;
                }
                // The key is a plain concatenation: "a.xml" and unit "U1" give "a.xmlU1". The
                // unit's Name attribute must exist.
                var sbTotalCounterDicKey = xe.GetDocument().FilePath + xe.GetDwgc().Attribute(nameof(Element.Name)).Value;
                sbTotalCounterDic.TryGetValue(sbTotalCounterDicKey, out var tempXc);
                var xE = new XElement(xe)
                {
                    Name = nameof(DwJgclItem)
                };
                xE.SetAttributeValue(ImportHelperPlus.clSl, "0");

                xE.SetAttributeValue(DwJgclItem.idxyd, -1);
                xE.SetAttributeValue(HzClItemGeted.lb, "");
                xE.SortAttrbites();
                DwJgclItem dwZyClSbItem = new DwJgclItem();

                dwZyClSbItem.XElement_UnderBinding_Legacy = xE;
                dwZyClSbItem.RefreshData(sharppropertiesDic);
                dwZyClSbItem.LB = lb;
                string str = SetLB2(dwZyClSbItem);
                dwZyClSbItem.LB = str;
                if (tempXc is null)
                {
                    tempXc = new Dwgc();
                    sbTotalCounterDic.Add(sbTotalCounterDicKey, tempXc);
                    docJgClMatchItems.Add(tempXc.JgClMatchItems);
                }
                JgclMatchItem item = new JgclMatchItem
                {
                    DwJgClItem = dwZyClSbItem,
                    SourcePath =Dwgc.GetPath(xe)
                };
                tempXc.JgClMatchItems.Add(item);

            }

            foreach (var xcItem in docJgClMatchItems.ToArray())
            {
                // A group is created together with its first item, so an empty one is not
                // expected.
                if (xcItem.Count == 0)
                {
                    Debug.Assert(false);
                    continue;
                }
                var clMatchItem = xcItem[0];

                if (!string.IsNullOrWhiteSpace(clMatchItem.MC))
                {
                    // Searches backwards for the last row with the same MC; -1 means there is
                    // none.
                    var ClMatchItem2 = List.Count - 1;
                    while (!(ClMatchItem2 < 0 || List[ClMatchItem2].MC == clMatchItem.MC))
                    {
                        ClMatchItem2--;
                    }
                    if (!(ClMatchItem2 < 0))
                    {
                        if (ClMatchItem2 + 1 < List.Count
                            && List[ClMatchItem2].LB != List[ClMatchItem2 + 1].LB
                            )
                        {
                            List[ClMatchItem2 + 1].IsNull = true;
                        }
                    }

                }

                // Rows are appended at the end whether or not a same-MC row was found.
                List.AddRange(xcItem.Select(j => j.DwJgClItem));
            }

        }
        #endregion

        /// <summary>
        /// 清单材料作为加工材料表的一行
        /// </summary>
        DwJgclItem GetDwJgclItemFromQDCL(QDCL qdcl)
        {
            // Copies the code, name, spec, unit, quantity and price, and always tags the row
            // 计价材料表.
            return new DwJgclItem
            {
                BH = qdcl.BH,
                MC = qdcl.MC,
                GG = qdcl.GG,
                DW = qdcl.DW,
                SL = qdcl.SL,
                DJ = qdcl.DJ,
                LB = DwJgclItem.计价材料表
            };
        }

        /// <summary>
        /// 行类别的排列序号：固定工料机、主要加工、辅助加工、计价材料表依次为 0 到 3，其他（含空）排在最后
        /// </summary>
        static int GetSortOrderIndex(string lb2)
        {
            var index = Array.IndexOf(new[] { "固定工料机", DwJgclItem.主要加工, DwJgclItem.辅助加工, DwJgclItem.计价材料表 }, lb2);
            return index < 0 ? 4 : index;
        }

        /// <summary>
        /// 材料行所属的组：其单位工程所在文件的序号（TempIndex，0 为当前工程文件）
        /// </summary>
        static int GetXcIndex(XElement item, ConcurrentDictionary<int, Dwgc> xcList)
        {
            return item.GetDwgc().TempIndex;
        }

        /// <summary>
        /// Set only by the workspace constructor; with the other constructors CurDwgc is null.
        /// </summary>
        private readonly IDocumentWorkspace _guideWorkspace;

        /// <summary>
        /// 材料指引窗口's matcher over the units of a workspace: it matches the active unit's ration lines.
        /// </summary>
        public JgclMatchHelper(IDocumentWorkspace workspace)
        {
            _guideWorkspace = workspace;
            MatchResult = new List<JgclMatchItem>();
        }

        /// <summary>
        /// The unit (单位工程) of the workspace's active catalog, or the one above it; null outside a unit.
        /// </summary>
        public Dwgc CurDwgc
        {
            get
            {
                // Walks up the parents from the active catalog until it reaches a Dwgc; it gives
                // null when there is no workspace, no active catalog, or no unit above it.
                Element catalog = _guideWorkspace == null ? null : _guideWorkspace.ActiveCatalog;
                while (catalog != null && !(catalog is Dwgc))
                {
                    catalog = catalog.Parent;
                }
                return (Dwgc)catalog;
            }
        }

        /// <summary>
        /// The materials found by the last MatchData, one per code.
        /// </summary>
        public List<JgclMatchItem> MatchResult { get; private set; }

        /// <summary>
        /// Matches the lines of the current unit's rations of the given categories (HLItem.LB, or "甲供" for the
        /// client-supplied lines; all lines without categories) whose name holds one of the words of text (all
        /// with no text); one match item per material code, with the rations the material is in.
        /// </summary>
        public void MatchData(string text, ZyclMatchRange range, List<string> categories)
        {
            // MatchResult is replaced even when there is no current unit, and then becomes an
            // empty list.
            var dwgc = CurDwgc;
            var result = new List<JgclMatchItem>();
            if (dwgc != null)
            {
                // The text is split on spaces, and a line matches when its MC contains any word
                // (ordinal, case-sensitive). For example, "钢 管" matches names with either 钢 or 管.
                string[] words = (text ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var found = GetRationLines(dwgc).Where(x => InCategories(x.Item2, categories)
                    && (words.Length == 0 || words.Any(w => (x.Item2.MC ?? string.Empty).Contains(w))));
                // Lines are grouped by BH, with null counted as "". The first line supplies the
                // fields and SL is summed, so lines of 2 and 3.5 give 5.5.
                foreach (var group in found.GroupBy(x => x.Item2.BH ?? string.Empty))
                {
                    HLItem line = group.First().Item2;
                    var item = new JgclMatchItem
                    {
                        ZcItem = line,
                        DwJgClItem = new DwJgclItem { BH = line.BH, MC = line.MC, DW = line.DW, LB = line.LB, DJ = line.DJ, SL = group.Sum(x => x.Item2.SL) },
                    };
                    item.Lines.AddRange(group.Select(x => x.Item2));
                    // Each ration is listed once even when it holds several matching lines.
                    item.Rations.AddRange(group.Select(x => x.Item1).Distinct());
                    // Must run after Lines and Rations are filled, because each offered entry
                    // copies them.
                    item.ReInitZyCl(dwgc);
                    result.Add(item);
                }
            }
            MatchResult = result;
        }

        private static bool InCategories(HLItem line, List<string> categories)
        {
            if (categories == null || categories.Count == 0)
            {
                return true;
            }
            // For example, categories ["甲供"] match any line whose ClTsbz is 甲供, whatever its LB.
            return categories.Contains(line.LB) || (categories.Contains("甲供") && line.ClTsbz == "甲供");
        }

        /// <summary>
        /// Each ration of the unit (an item with lines) with each of its lines.
        /// </summary>
        public static List<Tuple<XmItem, HLItem>> GetRationLines(GcCatalog catalog)
        {
            // Collects depth-first: an item's own lines come before those of its sub-items, for
            // the catalog and each catalog returned by GetSelfAndChildby.
            var lines = new List<Tuple<XmItem, HLItem>>();
            void Walk(IEnumerable<XmItem> items)
            {
                foreach (XmItem xm in items)
                {
                    foreach (HLItem hl in xm.HLItems)
                    {
                        lines.Add(Tuple.Create(xm, hl));
                    }
                    Walk(xm.XmItems);
                }
            }
            foreach (GcCatalog each in catalog.GetSelfAndChildby(c => true))
            {
                Walk(each.XmItems);
            }
            return lines;
        }

        /// <summary>
        /// The current unit's bills, for the keyword suggestion.
        /// </summary>
        public ClGfjsContext GetCurJgClSbItem()
        {
            // Passes CurDwgc even when it is null, whereas GetClGfjsContext returns null in that
            // case.
            return new ClGfjsContext(CurDwgc);
        }

        public static ClGfjsContext GetClGfjsContext(Dwgc dwgc, List<XmItem> fbItems)
        {
            return dwgc == null ? null : new ClGfjsContext(dwgc, fbItems);
        }
    }

    /// <summary>
    /// 每一个加工材料项 包含其下的主要消耗量项 辅助消耗量项
    /// </summary>
    public  class JgclMatchItem : Element, IClMatchItem
    {
        /// <summary>
        /// 加工材料项
        /// </summary>
        public DwJgclItem DwJgClItem
        {
            get;
            set;
        }

        /// <summary>
        /// 所匹配的清单
        /// </summary>
        public List<ClHzItem> ClHzItems
        {
            get;
            set;
        }

        public bool IsMatch
        {
            get;
            set;
        }

        public string Index
        {
            get;
            set;
        }

        public string BH
        {
            get
            {
                return this.DwJgClItem.BH;
            }
        }

        public string MC
        {
            get
            {
                return this.DwJgClItem.MC;
            }
        }

        public string GG
        {
            get
            {
                return this.DwJgClItem.GG;
            }
        }

        public string DW
        {
            get
            {
                return this.DwJgClItem.DW;
            }
        }

        public double KZJSL
        {
            get
            {
                return this.DwJgClItem.KZJSL;
            }
        }

        public double KZJSQDJ
        {
            get
            {
                return this.DwJgClItem.KZJSQDJ;
            }
        }

        public double KZJSHDJ
        {
            get
            {
                return this.DwJgClItem.KZJSHDJ;
            }
        }

        public double KZJSHHJ
        {
            get
            {
                return this.DwJgClItem.KZJSHHJ;
            }
        }

        public double SL
        {
            get
            {
                return this.DwJgClItem.SL;
            }
        }

        public double SQDJ
        {
            get
            {
                return this.DwJgClItem.SQDJ;
            }
        }

        public double SQHJ
        {
            get
            {
                return this.DwJgClItem.SQHJ;
            }
        }

        public double SHDJ
        {
            get
            {
                return this.DwJgClItem.SHDJ;
            }
        }

        public double SHHJ
        {
            get
            {
                return this.DwJgClItem.SHHJ;
            }
        }

        public string LB
        {
            get
            {
                return DwJgClItem.LB;
            }
            set
            {
                // Writes through to the wrapped row, which ReInitZyCl entries share, so a change
                // shows in both.
                DwJgClItem.LB = value;
            }
        }

        public string GetDJ()
        {
            // Returns the wrapped price formatted with the current culture.
            return this.DwJgClItem.DJ.ToString();
        }

        public  string GetXfl()
        {
            return this.DwJgClItem.Xfl;
        }

        public string SourcePath {get;set;}

        public int DwIndex {
            get; set;
        }

        public Dwgc MatchedDwgc { get; set; }

        #region 关于数量差价的计算
        /// <summary>
        /// 数量差
        /// </summary>
        public double SLDiff
        {
            get
            {
                // Sums SL of matched items with no QDCLCalcTemps items; items that have
                // them count 0. ClHzItems must be non-null. For example 5 + 3 with SL 6 gives 2.
                var hejiD = ClHzItems.Sum(
                      clhz =>
                      {
                          var tempItems =
                              clhz.Element
                                 .GetTempElements<ClHzBLL.QDCLCalcTemps>().items;
                          return tempItems == null ? clhz.ClItem.SL : 0;
                      });
                return hejiD - this.SL;
            }
        }

        /// <summary>
        /// 金额差
        /// </summary>
        public double HJDiff
        {
            get
            {
                // For example SLDiff 2, DJ 10 and matched DJ total 1.5 give 2 × 11.5 = 23.
                return this.SLDiff * (DwJgClItem.DJ + ClHzItems.Sum(x => x.ClItem.DJ));
            }
        }
        #endregion

        /// <summary>
        /// 计算比重，用于统计
        /// </summary>
        public int MatchCount
        {
            get;
            set;
        }

        public JgclMatchItem()
        {

        }

        /// <summary>
        /// 同一材料（编号、名称、规格、单位都相同）的行并入本项：数量（kdl 属性，没有时为 0）加到本项的数量上
        /// </summary>
        public bool TryAddClItem(XElement item)
        {
            // Names compare exactly and case-sensitively, so a spec "Φ10" and "Φ10 " do not match.
            if (DwJgClItem == null
                || (item.Attribute(nameof(DwJgclItem.BH))?.Value ?? "") != (DwJgClItem.BH ?? "")
                || (item.Attribute(nameof(DwJgclItem.MC))?.Value ?? "") != (DwJgClItem.MC ?? "")
                || (item.Attribute(nameof(DwJgclItem.GG))?.Value ?? "") != (DwJgClItem.GG ?? "")
                || (item.Attribute(nameof(DwJgclItem.DW))?.Value ?? "") != (DwJgClItem.DW ?? ""))
            {
                return false;
            }
            DwJgClItem.SL += MathUtils.GetDoubleNoeof(item.Attribute(ClHzBaseItem.kdl)?.Value);
            return true;
        }

        /// <summary>
        /// 单价取整的下浮区间（见 Dj）
        /// </summary>
        public double DownArea { get; set; }

        double Dj(double dj)
        {
            // For example, with DownArea 10, a dj of 123.5 gives 113.5 × 10 = 1135, which exceeds
            // 1000, so it rounds to 124, while 50 gives 400 and stays 50. Math.Round rounds halves
            // to even, so 124.5 gives 124. DownArea 0 leaves dj unchanged.
            return (dj - DownArea)* DownArea >1000d? (int)Math.Round(dj):dj;//四舍五入至个位
        }

        double Hl(ClHzItem x)
        {
            // Calculated items use SL; the others use the apportioned total fenTanHj.
            if (x.Element.tempTag.IsCalc)
            {
                return x.ClItem.SL;
            }
            return x.Element.tempTag.fenTanHj;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public int ClassId { get; set; }
        public int DwHzValue { get; set; }
        public bool EnableGclSearch { get; set; }
        public string Gccldj { get; set; }
        public string Gccldw { get; set; }
        public string Gccllb { get; set; }
        public string Gccllxbm { get; set; }
        public string Gcclmc { get; set; }
        public bool IsBcp { get; set; }
        public int JgclType { get; set; }
        public int MatchedId { get; set; }
        public string RelDeXm { get; set; }
        public string RelGsMatchTz { get; set; }
        public string RelGzq { get; set; }
        public string RelMatched { get; set; }
        public string SelectPriceType { get; set; }
        public string SourceFl { get; set; }
        public string SourceGgxh { get; set; }
        public int Suggest { get; set; }
        public string VmKind { get; set; }

        /// <summary>The material line the match item stands for (the first found), or the main material offered.</summary>
        public HLItem ZcItem { get; set; }

        /// <summary>
        /// Set to FreeWay on the entries that ReInitZyCl builds.
        /// </summary>
        public JgclClassEnum Classification { get; set; }

        /// <summary>The lines of the material found in the unit's rations.</summary>
        public List<HLItem> Lines { get; } = new List<HLItem>();

        /// <summary>The rations the material was found in.</summary>
        public List<XmItem> Rations { get; } = new List<XmItem>();

        /// <summary>
        /// One entry per main material of the unit (one per code) the rations of this match item may take;
        /// each has those rations.
        /// </summary>
        public List<JgclMatchItem> FormatingMatchResult { get; } = new List<JgclMatchItem>();

        /// <summary>The main materials offered (the entries' lines).</summary>
        public IEnumerable<HLItem> MainMaterials
        {
            get { return FormatingMatchResult.Select(x => x.ZcItem); }
        }

        /// <summary>The mark of the last main material set through this entry, while it stands.</summary>
        public ZyClfgMark Mark { get; set; }

        public ZyClfgMark GetZyClfgFxgc()
        {
            // Returns the mark only while it is checked; GetFindFxgc returns it either way.
            return Mark != null && Mark.IsChecked ? Mark : null;
        }

        public ZyClfgMark GetFindFxgc()
        {
            return Mark;
        }

        /// <summary>
        /// Offers again the unit's main materials (lines of LB 主, one per code) for this item's rations.
        /// </summary>
        public void ReInitZyCl(Dwgc dwgc)
        {
            // Clears first so repeated calls do not pile up, and a null unit leaves the list
            // empty.
            FormatingMatchResult.Clear();
            if (dwgc == null)
            {
                return;
            }
            // Takes lines with MainSource set, grouped by BH with null as "". Each entry shares
            // this item's DwJgClItem and copies the Rations and Lines lists as they are now; later
            // additions do not show.
            foreach (var group in JgclMatchHelper.GetRationLines(dwgc).Where(x => x.Item2.MainSource).GroupBy(x => x.Item2.BH ?? string.Empty))
            {
                var entry = new JgclMatchItem { ZcItem = group.First().Item2, DwJgClItem = DwJgClItem, Classification = JgclClassEnum.FreeWay };
                entry.Rations.AddRange(Rations);
                entry.Lines.AddRange(Lines);
                FormatingMatchResult.Add(entry);
            }
        }

        public void ReInitZyCl(RaldaZa.QD2013.QDBusiness.材料指引.GuideParam param)
        {
            // Offers the materials of the unit carried by the guide parameter.
            ReInitZyCl(param.DwgcItem);
        }
    }
}
