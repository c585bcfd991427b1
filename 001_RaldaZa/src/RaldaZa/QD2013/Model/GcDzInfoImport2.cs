/*
 * Reads XML in the export layout back into a Document. It overwrites the print-set scope, the
 * calc-rule collection and the project info objects from attribute strings. Parse loads the string
 * with DTD processing prohibited and passes each root section to its importer. Absent sections are
 * skipped, except the project info section, which must be present. ParseCatalogSHJGCLHJ is a
 * separate entry point that writes fee amounts into catalogs under fxgc code 0602 and then
 * refreshes their fee info. Both entry points use the Document set in the constructor, which
 * Dispose clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    public class GcDzInfoImport2:IDisposable
    {
        /// <summary>
        /// Not readonly because Dispose sets it to null; any import after Dispose fails with a
        /// NullReferenceException.
        /// </summary>
        Document _document;

        public GcDzInfoImport2(Document document)
        {
            this._document = document;  

        }

        #region 导入部分对象信息

        /// <summary>
        /// 打印设置
        /// </summary>
        /// <param name="xePrintSet"></param>
        private void DoImportPrintSet(XElement xePrintSet)
        {
            // A missing child gives null?.Value, and + "" turns that into "", so the scope is set
            // to empty rather than null.
            _document.XMZAO.PrintSetTubiaoRefScope = xePrintSet.Element("PrintSetTubiaoRefScope")?.Value + "";
        }

        /// <summary>
        /// 导入计算规则备份内容
        /// </summary>
        /// <param name="xeCalcRuleFile"></param>
        private void DoImportCalcRuleFile(XElement xeCalcRuleFile)
        {
            // Replaces the document's whole YJZbCollection with one parsed from the element text,
            // rather than merging into the existing one.
            var yjCollection = ZbCollection.ReadAtString(xeCalcRuleFile.Value, _document);
            _document.YJZbCollection = yjCollection;

        }


        private static XmlWriterSettings xmlWriterSettings = new XmlWriterSettings
        {
            Encoding = new UTF8Encoding(false)
        };

        /// <summary>
        /// Copies each attribute whose name matches a public property or field of obj. Members
        /// without a matching attribute keep their values, and a null obj does nothing. Values are
        /// assigned as strings, so a matched member of another type makes SetValue throw.
        /// </summary>
        void ReadFromXElement(XElement element, object obj)
        {
            if (obj == null) return;
            var refMemberType = obj.GetType().FullName;

            foreach (var prop in obj.GetType().GetProperties())
            {
                if (prop.ReflectedType.FullName == refMemberType)
                {
                    var xa = element.Attribute(prop.Name);
                    if (xa != null)
                    {
                        prop.SetValue(obj, xa.Value, null);
                    }
                }
            }

            foreach (var field in obj.GetType().GetFields())
            {
                if (field.ReflectedType.FullName == refMemberType)
                {
                    var xa = element.Attribute(field.Name);
                    if (xa != null)
                    {
                        field.SetValue(obj, xa.Value);
                    }
                }
            }

        }

        /// <summary>
        /// 导入工程地点等信息
        /// </summary>
        /// <param name="root"></param>
        private void DoImportGcInfos(XElement root)
        {
            // This section is required: Parse calls this without a null check, and Elements() on a
            // missing element throws.
            var xeGcInfos = root.Element(_document.XMZAO.ZiduanXmlHandler.GcInfoAlias);

            //导入工程信息列表
            foreach (var el in xeGcInfos.Elements())
            {
                // The element name is the lookup key written by the export side. When the lookup
                // returns null, ReadFromXElement ignores the element.
                var implEl = _document.XMZAO.CosntObjByKey(el.Name + "");
                this.ReadFromXElement(el, implEl);
            }
        }

        /// <summary>
        /// 从目录信息：主材价目、工程量标记、进项目、调整金额、独立费用、增加项等信息
        /// </summary>
        /// <param name="xeCatalogInfos"></param>
        private void DoImportCatalogInfos(XElement xeCatalogInfos)
        {
            // Keys have the form group_Code, where the group is "1" for normal catalogs, "2" for
            // 罚款 and "3" for 赔偿. The value is the matching XElement, or null while no element has
            // been read for that key.
            var catkeylist = new Dictionary<string, XElement>();

            Action<GcCatalog, string> actionfun = (catalog, axh) =>
            {
                var key = axh + "_" + catalog.Code;
                // The same code can occur twice in one group, and this check stops Add from
                // throwing on the duplicate key.
                if (!catkeylist.ContainsKey(key))
                    catkeylist.Add(key, null);
            };
            _document.XMJgCatalog.fxgcRoot.ForeachFxgc(fxgc =>
            {
                fxgc.ForeachNormalGc(catalog =>
                {
                    actionfun(catalog,"1");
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
            //读取目录信息
            foreach (var catElement in xeCatalogInfos.Elements())
            {
                var axhX = catElement.Name.ToString();
                var xeisCorrectValue = catElement.Attribute("isCorrectValue");
                if (xeisCorrectValue != null)
                {
                    if (xeisCorrectValue.Value == "True")
                    {
                        // With isCorrectValue="True", the first three characters of the element
                        // name are dropped. Example: name "Cat1" and Code "0101" give the key
                        // "1_0101". A name shorter than three characters throws here.
                        axhX = axhX.Substring(3);
                    }
                }
                // An element without a Code attribute throws a NullReferenceException on .Value.
                var catKey = axhX + "_" + catElement.Attribute("Code").Value;
                // A later element with the same key replaces an earlier one. Keys that match no
                // catalog in the document are still added.
                if (catkeylist.ContainsKey(catKey))
                {
                    catkeylist[catKey] = catElement;
                }
                else
                {
                    catkeylist.Add(catKey, catElement);
                }
            }
            _document.XMJgCatalog.fxgcRoot.ForeachFxgc(fxgc =>
            {
                fxgc.ForeachNormalGc(catalog =>
                {
                   actionfun(catalog,"1");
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

        /// <summary>
        /// 从目录信息：水电暖风管、材料、弱电等其他项，导入其它指标结果里的项目造价
        /// </summary>
        /// <param name="xeCatalogInfos"></param>
        private void DoImportCatalogSHJGCLHJ(XElement xeCatalogInfos)
        {
            //读取目录信息
            foreach (var catElement in xeCatalogInfos.Elements())
            {
                // Elements without a Code attribute are skipped entirely.
                var code = catElement.Attribute("Code");
                if (code != null)
                {
                    // The code is embedded in a filter string, with single quotes doubled so that
                    // a quote in the code cannot end the literal. The callback runs for the
                    // matching catalogs.
                    this._document.XMJgCatalog.Find("Fxgc.Code='0602' and Catalog.Code='" + code.Value.Replace("'", "''") + "'", catalog =>
                    {
                        // Each child's name is treated as an ayh. Every Jsgcfyxx row whose ayh
                        // equals it gets its je set to the child's text. Passing null throws, so
                        // each named child element must exist in the input.
                        void setElementValue(XElement fytable)
                        {
                            //赋值
                            fytable.Elements().ToList().ForEach(fyItem =>
                            {
                                var ayh = fyItem.Name.ToString();
                                var axh = ayh;
                                var fylist = catalog.Jsgcfyxx;
                                fylist.Ref(f => f.ayh == axh, row =>
                                {
                                    fylist.Set(row, "je", fyItem.Value);
                                });
                            });
                        }

                        // Only code "1" has values written. Other matching codes only get the
                        // refresh calls at the end.
                        if (code.Value == "1")
                        {
                            // A fresh FyItem replaces any existing 设备购置费 before its values are
                            // read.
                            catalog.设备购置费= new FyItem();
                            setElementValue(catElement.Element("设备购置费"));
                            //此处代码为水暖电气2014使用，因此限定了是水暖电气下的装修工程
                            var catalog_ForMain = catalog.父目录;
                            if (catalog_ForMain.code == "0401")
                            {
                                setElementValue(catElement.Element("主要材料费"));
                            }
                            if (catalog_ForMain.code == "0401")
                            {
                                foreach (var fytable in catalog.fytrees)
                                {
                                    // The calc settings of every fee tree are disabled with 100
                                    // while the rates are written and re-enabled right after, so
                                    // the Disable and UnDisable calls must stay paired.
                                    fytable.CalSetting.Disable(100);
                                }
                                setElementValue(catElement.Element("计费费率"));
                                foreach (var fytable in catalog.fytrees)
                                {
                                    fytable.CalSetting.UnDisable(100);
                                }
                            }
                        }
                        // Both refresh calls run for every matched catalog, after any values are
                        // written.
                        catalog .OnGetFyInfo("");
                        catalog.fxgcRoot.OnGetRightFyInfo("");
                   }, "");
                }
            }
        }

        #endregion

        public void Parse(string info)
        {
            // Null or empty input leaves the document unchanged.
            if (string.IsNullOrEmpty(info)) return;

            XElement root;
            // With DtdProcessing.Prohibit, input that contains a DTD throws an XmlException
            // instead of being loaded.
            using (var reader = XmlReader.Create(new StringReader(info), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
            {
                root = XElement.Load(reader);
            }

            var xePrintSet = root.Element(_document.XMZAO.ZiduanXmlHandler.PrintSetAlias);
            if (xePrintSet != null)
            {
                this.DoImportPrintSet(xePrintSet);
            }

            var xeCalcRuleFile = root.Element("CalcRuleFile");
            if (xeCalcRuleFile != null)
            {
                this.DoImportCalcRuleFile(xeCalcRuleFile);
            }

            this.DoImportGcInfos(root);

            var xeCatalogInfos = root.Element("CatalogInfos");
            if (xeCatalogInfos != null)
            {
                this.DoImportCatalogInfos(xeCatalogInfos);
            }
        }

        public void ParseCatalogSHJGCLHJ(string info)
        {
            if (string.IsNullOrEmpty(info)) return;

            XElement root;
            using (var reader = XmlReader.Create(new StringReader(info), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
            {
                root = XElement.Load(reader);
            }

            // Accepts either a root that wraps a CatalogInfos element or a root that is itself the
            // list of catalog elements.
            var xeCatalogInfos = root.Element("CatalogInfos") ?? root;
            this.DoImportCatalogSHJGCLHJ(xeCatalogInfos);
        }

        public void Dispose()
        {
            this._document = null;
        }
    }

}
