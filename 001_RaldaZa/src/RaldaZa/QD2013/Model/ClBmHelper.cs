/*
 * Clears and regenerates fixed codes (Bm) across a catalog's cost tree. The public GenFirstBm
 * walks the catalog's list items, then each cost item's equipment lists, unit-project XML and fee
 * item collections, setting each reached material and fee item's Bm to an empty string and passing
 * it to the optional callbacks. It then gathers the catalog-level fee totals, clears each one,
 * runs the fee callback and numbers their leaf details through the recursive private overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料编码生成帮助类
    /// </summary>
    public class ClBmHelper
    {
        /// <summary>
        /// 初始化材料编码生成帮助类
        /// </summary>
        public ClBmHelper()
        {

        }

        /// <summary>
        /// 初始化材料编码生成帮助类
        /// </summary>
        public ClBmHelper(GcCatalog catalog, bool realTime = true)
        {

            

        }

        // 材料序号字典
        private Dictionary<string, int> _dictCl;
        // 机械序号字典
        private Dictionary<string, int> _dictJx;
        // 设备序号字典
        private Dictionary<string, int> _dictSb;

        private Document _doc;

        /// <summary>
        /// 生成固定编码
        /// </summary>
        /// <param name="catalog">目录对象</param>
        /// <param name="prepareAction">操作材料时执行的操作</param>
        public void GenFirstBm(GcCatalog catalog,  Action<GcClItem> prepareAction = null,Action<HLItem> prepareAction1 = null)
        {
            var doc = catalog.Document;
            List<HLItem> hlitems = new List<HLItem>();
            // Materials directly under the catalog's list items come first; the callback runs
            // after the code is cleared, so it sees an empty Bm.
            foreach (var cl in catalog.QDItems.SelectMany(x=>x.ClItems))
            {
                cl.Bm = "";
                if (prepareAction != null)
                    prepareAction(cl);
            }
            // Each cost item contributes items from its equipment lists (through SX groups), from
            // its raw unit-project XML, and from its two fee item collections.
            foreach (var zj in catalog.JJTZs)
            {
                foreach (var sbgc in zj.SbGcLists)
                {
                    foreach (var sx in sbgc.SXGroups.SelectMany(x=>x.SXItems))
                    {
                        foreach (var qd in sx.QDItems)
                        {
                            foreach (var cl in qd.ClItems)
                            {
                                cl.Bm = "";
                                if (prepareAction != null)
                                    prepareAction(cl);
                            }
                            foreach (var xj in qd.HLDetails)
                            {
                                xj.Bm = "";
                                if (prepareAction1 != null)
                                    prepareAction1(xj);
                            }
                        }
                    }
                }
                foreach (var dwgc in zj.DwGcLists)
                {
                    foreach (var dwgclist in dwgc.DwGcListArray)
                    {
                        // ElementsByTagName matches SX elements at any depth below the list; each
                        // child element of an SX is taken as a list item and each of that item's
                        // child elements as a material.
                        foreach (var sx in dwgclist.ElementsByTagName("SX").OfType<XmlElement>())
                        {
                            foreach (var qd in sx.ChildNodes.OfType<XmlElement>())
                            {
                                foreach (var cl in qd.ChildNodes.OfType<XmlElement>())
                                {
                                    // A new wrapper is built for every XML element, bound to the
                                    // cost item's Zjid and to doc.Dwgcs[0], so doc.Dwgcs must have
                                    // an entry at index 0 whenever a unit-project list holds
                                    // elements.
                                    GcClItem clitem = new GcClItem(zj.GcZjObj.Zjid.Value, cl, doc.Dwgcs[0]);
                                    clitem.Bm = "";
                                    if (prepareAction != null)
                                        prepareAction(clitem);
                                }
                                GcQdItem qditem = new GcQdItem(zj.GcZjObj.Zjid.Value, qd, doc.Dwgcs[0]);
                                foreach (var hl in qditem.HLDetails)
                                {
                                    hl.Bm = "";
                                    if (prepareAction1 != null)
                                        prepareAction1(hl);
                                }
                            }
                        }

                        // QD elements are also matched by tag at any depth, and their materials
                        // and fee details get the same clear-then-callback treatment.
                        foreach (var qd in dwgclist.ElementsByTagName("QD").OfType<XmlElement>())
                        {
                            foreach (var cl in qd.ChildNodes.OfType<XmlElement>())
                            {
                                GcClItem clitem = new GcClItem(zj.GcZjObj.Zjid.Value, cl, doc.Dwgcs[0]);
                                clitem.Bm = "";
                                if (prepareAction != null)
                                    prepareAction(clitem);
                            }
                            GcQdItem qditem = new GcQdItem(zj.GcZjObj.Zjid.Value, qd, doc.Dwgcs[0]);
                            foreach(var hl in qditem.HLDetails)
                            {
                                hl.Bm = "";
                                if (prepareAction1 != null)
                                    prepareAction1(hl);
                            }
                        }
                    }
                }
                foreach (var hl in zj.HLItems)
                {
                    hl.Bm = "";
                    if (prepareAction1 != null)
                        prepareAction1(hl);
                }
                foreach (var hl in zj.ClfsHLItems)
                {
                    hl.Bm = "";
                    if (prepareAction1 != null)
                        prepareAction1(hl);
                }
            }
            // The catalog-level fee totals go into one list, so the same clear, callback and
            // numbering step runs on each of them.
            hlitems.Add(catalog.GCF);
            hlitems.Add(catalog.GCF_CL);
            hlitems.Add(catalog.GCF_HL);
            hlitems.Add(catalog.GCF_JX);
            hlitems.Add(catalog.GCF_SB);
            hlitems.Add(catalog.GCF_RG);
            hlitems.Add(catalog.AQWMSGF);
            hlitems.Add(catalog.QTCSF);
            hlitems.Add(catalog.GJJDLRK);
            hlitems.Add(catalog.JXCLF);
            hlitems.Add(catalog.ZCF);
            hlitems.Add(catalog.ZHF);
            hlitems.Add(catalog.QZF);
            hlitems.Add(catalog.SJF);
            hlitems.Add(catalog.BTHYF);
            hlitems.Add(catalog.GLF);
            hlitems.Add(catalog.LRHE);
            hlitems.Or0().InvokerBulk((item) =>
            {
                item.Bm = "";
                if (prepareAction1 != null)
                {
                    
                    prepareAction1(item);
                }

                // Numbering runs after the callback, so the callback sees the item's own Bm
                // cleared while its detail codes still hold their earlier values.
                GenFirstBm(item);

            });

        }

        /// <summary>
        /// 生成费用项与子项固定编码
        /// </summary>
        private void GenFirstBm(HLItem hlitem)
        {
            // The counter is local to one level and advances only for leaf children. A child with
            // its own details recurses and numbers its leaves from 00 again, so for children leaf,
            // group, leaf the leaves get 00 and 01 and the group's leaves restart at 00.
            int name = 0;
            foreach (var child in hlitem.HLDetails)
            {
                // A child counts as a group only when its HLDetails is non-null and non-empty; a
                // null or empty list makes it a leaf that takes the next number.
                if (child.HLDetails != null && child.HLDetails.Count > 0)
                    GenFirstBm(child);
                else
                {
                    // PadLeft keeps at least two digits, so 0 becomes 00 and 9 becomes 09, while
                    // the leaf after 99 gets the three-digit 100.
                    child.Bm = name.ToString().PadLeft(2, '0');
                    name++;
                }
            }
        }

        /// <summary>
        /// 生成材料编号
        /// </summary>
        private void GenclBm(HLItem hLItem)
        {
        }
        /// <summary>
        /// 生成设备编号
        /// </summary>
        private void GenSbclBm(HLItem hLItem)
        {
        }
        /// <summary>
        /// 生成机械编号
        /// </summary>
        private void GenJxclBm(HLItem hLItem)
        {
        }





    }
}
