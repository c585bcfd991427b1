/*
 * Serializes part of a Document into one XML string rooted at CalcRuleFile_GcInfo. The string
 * holds four sections: the print-set scope, the calc-rule collection as text, the project info
 * objects named by the field handler, and per-catalog quantity data. ToString creates the root and
 * calls the four exporters in a fixed order, and each one appends one child section. Objects are
 * flattened by reflection: tryAddNode writes every public property and field as a string
 * attribute. GcDzInfoImport2.Parse finds the sections again by element name.
 */
using System;
using System.Xml.Linq;
using System.Data;

using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Model
{
    public class GcDzInfoExport2
    {
        /// <summary>
        /// Set once in the constructor; every exporter reads its data from this Document at the
        /// moment ToString is called.
        /// </summary>
        readonly Document _document;
        public GcDzInfoExport2(Document document)
        {
            this._document = document;
        }

        /// <summary>
        /// Appends the new element to parent before returning it, so callers only need to fill it
        /// in.
        /// </summary>
        XElement AddChildElement(XElement parent, string name)
        {
            var res = new XElement(name);
            parent.Add(res);
            return res;
        }


        #region 导出部分对象信息

        /// <summary>
        /// 导出打印设置
        /// </summary>
        /// <param name="parent"></param>
        private void DoExportPrintSet(XElement parent)
        {
            // The element name comes from ZiduanXmlHandler.PrintSetAlias, the same alias Parse
            // uses to locate this section on import.
            var xePrintSet = this.AddChildElement(parent, this._document.XMZAO.ZiduanXmlHandler.PrintSetAlias);
            this.tryAddNode(this._document.XMZAO.PrintSetTubiaoRefScope, xePrintSet, "PrintSetTubiaoRefScope");
        }

        /// <summary>
        /// 计价计算规则文件
        /// </summary>
        /// <param name="parent"></param>
        private void DoExportCalcRuleFile(XElement parent, bool forceNew = false)
        {
            var xeCalcRuleFile = this.AddChildElement(parent, "CalcRuleFile");
            // The whole collection is stored as element text, which XElement escapes; forceNew is
            // passed straight through to YJZbCollection.ToString.
            xeCalcRuleFile.Value = this._document.YJZbCollection.ToString(forceNew);
        }

        private XElement ObjToXElement(object element)
        {
            var xe = new XElement(element.GetType().Name);
            var refMemberType = typeof(GcDzInfoExport2).FullName;
            foreach (var prop in element.GetType().GetProperties())
            {
                if (prop.ReflectedType.FullName == refMemberType)
                {
                    var val = prop.GetValue(element, null);
                    xe.SetAttributeValue(prop.Name, val);
                }
            }

            foreach (var field in element.GetType().GetFields())
            {
                if (field.ReflectedType.FullName == refMemberType)
                {
                    var val = field.GetValue(element);
                    xe.SetAttributeValue(field.Name, val);
                }
            }

            return xe;
        }

        /// <summary>
        /// 导出工程地点等信息
        /// </summary>
        /// <param name="parent"></param>
        private void DoExportGcInfos(XElement parent)
        {
            var xeGcInfos = this.AddChildElement(parent, this._document.XMZAO.ZiduanXmlHandler.GcInfoAlias);
            // Each name in GcInfoList becomes both the lookup key and the child element name, so
            // the import side can resolve the object from the element name.
            var gcInfoEles = _document.XMZAO.StrToList(_document.XMZAO.ZiduanXmlHandler.GcInfoList);

            //建筑面积应特殊处理
            var jzmjItem = _document.XMZAO.CosntObjByKey("JZMJ");
            if (jzmjItem != null)
            {
                var props = jzmjItem.GetType().GetProperty("JZMJsettle");
                if (props != null)
                {
                    var val = props.GetValue(jzmjItem, null);
                    if (val == null)
                    {
                        props.SetValue(jzmjItem, Convert.ToDouble(val), null);
                    }
                }
            }


            foreach (var ele in gcInfoEles)
            {
                // Keys whose lookup returns null produce no element, because tryAddNode ignores
                // null objects.
                tryAddNode(_document.XMZAO.CosntObjByKey(ele), xeGcInfos, ele);
            }
        }

        /// <summary>
        /// A null el writes nothing. Otherwise every public property and then every public field
        /// becomes one attribute, and the + "" turns null values into empty strings. A property and
        /// a field with the same name would make XElement.Add throw for a duplicate attribute.
        /// </summary>
        private void tryAddNode(object el, XElement parentNode, string nodeName)
        {
            if (el != null)
            {
                var xe = new XElement(nodeName);
                parentNode.Add(xe);
                foreach (var p in el.GetType().GetProperties())
                {
                    var xa = new XAttribute(p.Name, p.GetValue(el, null) + "");
                    xe.Add(xa);
                }
                foreach (var p in el.GetType().GetFields())
                {
                    var xa = new XAttribute(p.Name, p.GetValue(el) + "");
                    xe.Add(xa);
                }
            }
        }
        #endregion

        /// <summary>
        /// 形成导出串字符
        /// </summary>
        /// <returns></returns>
        public string ToString(bool forceNew = false)
        {
            var root = new XElement("CalcRuleFile_GcInfo");

            // Parse locates sections by name, so this order only fixes the layout of the output
            // text.
            DoExportPrintSet(root);
            DoExportCalcRuleFile(root, forceNew);
            DoExportGcInfos(root);
            DoExportCatalogInfos(root);

            return root.ToString();

        }

        /// <summary>
        /// 导出目录信息：主材价目、工程量标记、进项目、调整金额、独立费用、增加项等信息
        /// </summary>
        /// <param name="parent"></param>
        private void DoExportCatalogInfos(XElement parent)
        {
            var CatalogInfoNode = new XElement("CatalogInfos");
            parent.Add(CatalogInfoNode);

            Action<GcCatalog, string> actionfun = (catalog, axh) =>
            {
                // Catalogs with null JsItems produce no element. A non-null but empty list throws
                // at index 0 below.
                if (catalog.JsItems != null)
                {
                    var xeitem = new XElement("GcCatalogItemInfo");
                    CatalogInfoNode.Add(xeitem);

                    xeitem.Add(new XAttribute("Code", catalog.Code + "") { });
                    xeitem.Add(new XAttribute("XH", catalog.检索号));
                    //第一个 ：此工程量有 单价
                    var jsItem0 = catalog.JsItems[0];
                    // Only the first item's dj is exported, and only when it is non-empty.
                    if (jsItem0.dj != "")
                    {
                        xeitem.Add(new XAttribute("dj", jsItem0.dj));
                    }
                    // The suffix is the item's index, and empty gczl values are skipped without
                    // renumbering. Example: with three items where item 1 has gczl "", only gczl2
                    // is written.
                    for (int ai = 1; ai < catalog.JsItems.Count; ai++)
                    {
                        var jsItem = catalog.JsItems[ai];
                        if (jsItem.gczl != "")
                        {
                            xeitem.Add(new XAttribute("gczl" + ai, jsItem.gczl));
                        }
                    }

                    // Each of the four sub-objects becomes a child element named after it, or is
                    // omitted when null.
                    tryAddNode(catalog.ZJCS_JY_JSZJ, xeitem, "ZJCS_JY_JSZJ");
                    tryAddNode(catalog.ZJCS_JY_SHJHJ, xeitem, "ZJCS_JY_SHJHJ");
                    tryAddNode(catalog.ZJCS_WA_JSZJ, xeitem, "ZJCS_WA_JSZJ");
                    tryAddNode(catalog.ZJCS_WA_SHJHJ, xeitem, "ZJCS_WA_SHJHJ");
                }

            };

            // For each fxgc, its normal catalogs are visited first, then those under 罚款 and 赔偿
            // when those are non-null.
            _document.XMJgCatalog.fxgcRoot.ForeachFxgc(fxgc =>
            {
                fxgc.ForeachNormalGc(catalog =>
                {
                    actionfun(catalog, "1");
                });

                fxgc.罚款?.ForEachNormalGc(catalog =>
                {
                    actionfun(catalog, "2");
                });
                fxgc.赔偿?.ForEachNormalGc(catalog =>
                {
                    actionfun(catalog, "3");
                });
                
            });
        }
    }
}
