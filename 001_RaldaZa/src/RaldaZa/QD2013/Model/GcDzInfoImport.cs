/*
 * Reads GcDzInfo-shaped XML and writes it into a document's print settings, calculation rule
 * files, project information and catalog tree. Parse loads the XML with DTDs prohibited and no
 * resolver, and takes GcDzInfo, or else GcInfo, under the root. It then sends each child to an
 * importer by element name, running the whole job through the document's dispatcher. Any exception
 * is caught and passed to STT.TriD, so sections applied before a failure stay applied. Dispose
 * drops the document, after which the instance cannot import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Spreadsheet;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Expression;
using RaldaZa.Framework.Core.Threads;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 套定制
    /// </summary>
    public class GcDzInfoImport : IDisposable
    {
        /// <summary>
        /// Cleared by Dispose.
        /// </summary>
        private Document _document;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="document"></param>
        public GcDzInfoImport(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// 按分组导出定额信息
        /// </summary>
        /// <returns></returns>
        private void DoImportPrintSet(XElement xePrintSet)
        {
            // A missing PrintSet is reported with the document's Uid, and nothing is changed.
            if (xePrintSet == null)
            {
                STT.TriD(_document.Uid, "分组或定额工程为空不能作为定额的套定制使用!");
                return;
            }

            var printSetData = xePrintSet.Element("PrintSetData");
            if (printSetData == null)
            {
                STT.TriD(_document.Uid, "未找到打印设置！");
                return;
            }
            // Print takes NextNo as written. Because the exporter writes Print + 1, a document
            // exported with Print 5 ends up with Print 6 after importing that text.
            _document.PrintSet.Print = int.Parse(printSetData.Attribute("NextNo").Value);

            // A fresh JJPrintInfo replaces the old one, so earlier columns are dropped. Every
            // attribute read with .Value is required: a missing one throws NullReferenceException,
            // and bad text throws FormatException from int.Parse or bool.Parse.
            _document.PrintSet.PrintInfo = new JJPrintInfo();
            _document.PrintSet.PrintInfo.ConfigPath = printSetData.Attribute("ConfigPath").Value;
            _document.PrintSet.PrintInfo.ColumnLineMerge = bool.Parse(printSetData.Attribute("ColumnLineMerge").Value);
            _document.PrintSet.PrintInfo.HZLineMerge = bool.Parse(printSetData.Attribute("HZLineMerge").Value);
            _document.PrintSet.PrintInfo.PrintPreviewDZMaxWidth = int.Parse(
                printSetData.Attribute("PrintPreviewDZMaxWidth").Value);
            _document.PrintSet.PrintInfo.PrintPreviewDZMaxHigh = int.Parse(
                printSetData.Attribute("PrintPreviewDZMaxHigh").Value);
            _document.PrintSet.PrintInfo.PrintPreviewCivilMaxWidth = int.Parse(
                printSetData.Attribute("PrintPreviewCivilMaxWidth").Value);
            _document.PrintSet.PrintInfo.PrintPreviewCivilMaxHigh = int.Parse(
                printSetData.Attribute("PrintPreviewCivilMaxHigh").Value);
            _document.PrintSet.PrintInfo.Resource = printSetData.Attribute("Resource").Value;
            _document.PrintSet.PrintInfo.OtherResource = printSetData.Attribute("OtherResource").Value;
            _document.PrintSet.PrintInfo.LeftMargin = int.Parse(printSetData.Attribute("LeftMargin").Value);
            _document.PrintSet.PrintInfo.RightMargin = int.Parse(printSetData.Attribute("RightMargin").Value);
            _document.PrintSet.PrintInfo.TopMargin = int.Parse(printSetData.Attribute("TopMargin").Value);

            _document.PrintSet.PrintInfo.PageNumber = int.Parse(printSetData.Attribute("PageNumber").Value);
            _document.PrintSet.PrintInfo.PageNumberInfo = printSetData.Attribute("PageNumberInfo").Value;
            _document.PrintSet.PrintInfo.CivilDZ = printSetData.Attribute("CivilDZ").Value;
            _document.PrintSet.PrintInfo.ToZJF = bool.Parse(printSetData.Attribute("ToZJF").Value);
            // ShowJGFB, ShowCPFB and ShowFBFB are optional. When absent, the new JJPrintInfo keeps
            // its own default for them.
            if (printSetData.Attribute("ShowJGFB") != null)
            {
                _document.PrintSet.PrintInfo.ShowJGFB = bool.Parse(printSetData.Attribute("ShowJGFB").Value);
            }
            if (printSetData.Attribute("ShowCPFB") != null)
            {
                _document.PrintSet.PrintInfo.ShowCPFB = bool.Parse(printSetData.Attribute("ShowCPFB").Value);
            }
            if (printSetData.Attribute("ShowFBFB") != null)
            {
                _document.PrintSet.PrintInfo.ShowFBFB = bool.Parse(printSetData.Attribute("ShowFBFB").Value);
            }

            var printSetDataReport = printSetData.Element("PrintSetDataReport");
            // The count is taken from the attribute as written and is not checked against the
            // number of child nodes.
            _document.PrintSet.PrintInfo.PrintColumnCount = int.Parse(
                printSetDataReport.Attribute("PrintSetDataReportCount").Value);
            var xeNodes = printSetDataReport.Elements();
            // Each child node must hold its own PrintSetDataReport element, whose text is cut
            // apart. The first 8 characters are dropped, the last space-separated word becomes the
            // item name and is removed wherever it occurs, and the rest is split on ';'. For
            // example, "12345678A;1 Name" gives "A,1," for PrintColumn and "A,1,,Name" for
            // ColumnInfo.
            xeNodes.Foreach((xe, i, c) =>
            {
                var element = xe.Element("PrintSetDataReport");
                var itemDatalist = element.Value;
                itemDatalist = itemDatalist.Remove(0, 8);
                var itemName = itemDatalist.Split(' ').Last();
                itemDatalist = itemDatalist.Replace(itemName, "");
                // The text needs at least one ';', because the part after the first one is read
                // through index 1 below.
                var printfontName = itemDatalist.Split(';');
                var itemInfolist = itemDatalist.Split(';');
                var itemInfo = itemInfolist[0] + ",";
                itemInfo = itemInfo.Replace(";", ",") + printfontName[1];
                itemInfo = itemInfo.Replace(" ", ",");
                // Both lists were emptied by the new JJPrintInfo above, so their order follows the
                // order of the child nodes.
                _document.PrintSet.PrintInfo.PrintColumn.Add(itemInfo);
                _document.PrintSet.PrintInfo.ColumnInfo.Add(itemInfo + "," + itemName);
                return true;
            });
        }

        /// <summary>
        /// 按分组导出费用信息
        /// </summary>
        /// <returns></returns>
        private void DoImportCalcRuleFile(XElement xeCalcRuleFile)
        {
            var clTables = _document.CalNodes;
            var xenodes = xeCalcRuleFile.Element("CalcRuleFileList");
            // Only when CalcRuleFileList is present are the existing tables cleared and rebuilt.
            // Without it they stay as they were.
            if (xenodes != null)
            {
                var readfun = new Func<XElement, CancelToken, IEnumerable<CalculateUserRuleExpressionItem>>((xe, token) =>
                {
                    // Select is lazy, so each item is built while the Foreach below walks it,
                    // after Clear has already run.
                    return xe.Elements().Select(csXe =>
                    {
                        var csRuleItem = new CalculateUserRuleExpressionItem();
                        csRuleItem.AXH = csXe.Attribute("axh").Value;
                        csRuleItem.SID = csXe.Attribute("sid").Value;
                        csRuleItem.FID = csXe.Attribute("fid").Value;
                        csRuleItem.CalText = csXe.Attribute("text").Value;
                        csRuleItem.FilePath = csXe.Attribute("FilePath").Value;
                        // IsDefault goes through bool.Parse, which throws on anything but true or
                        // false in any case. The other flags compare case-insensitively with
                        // "true", so any other text counts as false.
                        csRuleItem.IsDefault(bool.Parse(csXe.Attribute("IsDefault").Value));
                        csRuleItem.IsWorkRule = string.Equals(csXe.Attribute("IsWorkRule").Value, "true",
                            StringComparison.InvariantCultureIgnoreCase);
                        csRuleItem.IsUserDefine = string.Equals(csXe.Attribute("IsUserDefine").Value, "true",
                            StringComparison.InvariantCultureIgnoreCase);
                        // IsCalExpression is optional; without it the item keeps its default.
                        if (csXe.Attribute("IsCalExpression") != null)
                        {
                            csRuleItem.IsCalExpression = string.Equals(csXe.Attribute("IsCalExpression").Value, "true",
                                StringComparison.InvariantCultureIgnoreCase);
                        }
                        return csRuleItem;
                    });
                });

                clTables.Clear();

                var ruleItems = readfun(xenodes, CancelToken.None);
                ruleItems.Foreach((item, i, c) =>
                {
                    item.OnlyDataLoadInitAddNode(clTables);
                    return true;
                });
            }
            // DefalutRuleFile and its attributes are required here. An empty or missing element
            // throws, and Parse reports the failure.
            var defalutRuleNode = xeCalcRuleFile.Element("DefalutRuleFile");

            var glfRule = new CalculateUserRuleExpressionItem();
            glfRule.AXH = defalutRuleNode.Attribute("axh").Value;
            glfRule.SID = defalutRuleNode.Attribute("sid").Value;
            glfRule.FID = defalutRuleNode.Attribute("fid").Value;
            glfRule.IsWorkRule = string.Equals(defalutRuleNode.Attribute("IsWorkRule").Value, "true",
                StringComparison.InvariantCultureIgnoreCase);
            glfRule.CalText = defalutRuleNode.Attribute("text").Value;
            glfRule.FilePath = defalutRuleNode.Attribute("FilePath").Value;
            glfRule.IsDefault(bool.Parse(defalutRuleNode.Attribute("IsDefault").Value));
            glfRule.IsUserDefine = string.Equals(defalutRuleNode.Attribute("IsUserDefine").Value, "true",
                StringComparison.InvariantCultureIgnoreCase);
            glfRule.IsHz = string.Equals(defalutRuleNode.Attribute("IsHz").Value, "true",
                StringComparison.InvariantCultureIgnoreCase);
            glfRule.RealFid = int.Parse(defalutRuleNode.Attribute("RealFid").Value);

            if (defalutRuleNode.Attribute("IsCalExpression") != null)
            {
                glfRule.IsCalExpression = string.Equals(defalutRuleNode.Attribute("IsCalExpression").Value, "true",
                    StringComparison.InvariantCultureIgnoreCase);
            }

            // The first table flagged IsGlfRule is removed before the imported rule is added, so
            // the imported one takes its place.
            var rs = clTables.FirstOrDefault2(p => p.IsGlfRule);
            if (rs != null)
            {
                clTables.Remove(rs);
            }
            glfRule.OnlyDataLoadInitAddNode(clTables);

            // CsDefalutRuleFile is optional. When present, it replaces the first table that is
            // both a calculation expression and a work rule.
            var csGzdifiRule = xeCalcRuleFile.Element("CsDefalutRuleFile");
            if (csGzdifiRule != null)
            {
                var xzfeeRule = new CalculateUserRuleExpressionItem();
                xzfeeRule.AXH = csGzdifiRule.Attribute("axh").Value;
                xzfeeRule.SID = csGzdifiRule.Attribute("sid").Value;
                xzfeeRule.FID = csGzdifiRule.Attribute("fid").Value;
                xzfeeRule.IsWorkRule = string.Equals(csGzdifiRule.Attribute("IsWorkRule").Value, "true",
                    StringComparison.InvariantCultureIgnoreCase);
                xzfeeRule.CalText = csGzdifiRule.Attribute("text").Value;
                xzfeeRule.FilePath = csGzdifiRule.Attribute("FilePath").Value;
                xzfeeRule.IsDefault(bool.Parse(csGzdifiRule.Attribute("IsDefault").Value));
                xzfeeRule.IsUserDefine = string.Equals(csGzdifiRule.Attribute("IsUserDefine").Value, "true",
                    StringComparison.InvariantCultureIgnoreCase);
                xzfeeRule.IsHz = string.Equals(csGzdifiRule.Attribute("IsHz").Value, "true",
                    StringComparison.InvariantCultureIgnoreCase);
                xzfeeRule.RealFid = int.Parse(csGzdifiRule.Attribute("RealFid").Value);

                if (csGzdifiRule.Attribute("IsCalExpression") != null)
                {
                    xzfeeRule.IsCalExpression = string.Equals(csGzdifiRule.Attribute("IsCalExpression").Value, "true",
                        StringComparison.InvariantCultureIgnoreCase);
                }

                // This search also sees the default rule added just above.
                var rsss = clTables.FirstOrDefault2(p => p.IsCalExpression && p.IsWorkRule);
                if (rsss != null)
                {
                    clTables.Remove(rsss);
                }
                xzfeeRule.OnlyDataLoadInitAddNode(clTables);
            }
        }

        private void DoImportGcInfos(XElement xeGcInfos)
        {
            // GcInfo and its id and axh attributes are required, because .Value is read on them
            // directly.
            var xenodes = xeGcInfos.Element("GcInfo");
            _document.Xmpj.XmItems.Guid = xenodes.Attribute("id").Value;
            _document.Xmpj.XmItems.Axh = xenodes.Attribute("axh").Value;
            _document.Xmpj.XmItems.Code = xenodes.AttributeValue("bm");
            _document.Xmpj.XmItems.Name = xenodes.AttributeValue("mc");



            var jjbdss = _document.Xmpj.XmItems.ItemInfo;
            jjbdss.Zlrq = xenodes.AttributeValue("zlrq");
            jjbdss.Xmjldw = xenodes.AttributeValue("xmjldw");
            jjbdss.Xmjlrq = xenodes.AttributeValue("xmjlrq");
            jjbdss.Xmjlrzh = xenodes.AttributeValue("xmjlrzh");
            jjbdss.Xmzzdw = xenodes.AttributeValue("xmzzdw");
            jjbdss.Xmzzrq = xenodes.AttributeValue("xmzzrq");
            jjbdss.Xmzzrzh = xenodes.AttributeValue("xmzzrzh");
            jjbdss.Zlfzdw = xenodes.AttributeValue("zlfzdw");
            jjbdss.Zlfzrzh = xenodes.AttributeValue("zlfzrzh");
            jjbdss.Tzdx = xenodes.AttributeValue("tzdx");//投资大小写必须


            jjbdss.Czmj = xenodes.AttributeValue("czmj");
            jjbdss.Dszy = xenodes.AttributeValue("dszy");
           
            jjbdss.Sgqyjm = xenodes.AttributeValue("sgqyjm");
            jjbdss.Sgqydm = xenodes.AttributeValue("sgqydm");
            jjbdss.Zlbm = xenodes.AttributeValue("zlbm");
            jjbdss.Fzdk = xenodes.AttributeValue("fzdz");
            jjbdss.Sgdwdata.Sgdw = xenodes.AttributeValue("sgdw");
            jjbdss.Sgdwdata.Sgdwq = xenodes.AttributeValue("sgdwq");
            jjbdss.Sgdwdata.Sgzzl = xenodes.AttributeValue("sgzzl");
            jjbdss.Sgdwdata.Sgfb = xenodes.AttributeValue("sgfb");
            jjbdss.Sgdwdata.Qyjb = xenodes.AttributeValue("qyjb");


            // The base info whose Units equals the imported Sgdw gives its position to
            // Sgdwdata.Index and receives bw, jx and cl, and the walk stops at that first match.
            // With no match, Index keeps its old value and the three attributes are ignored.
            var jjsgdwInfo = _document.CollectionBaseInfo.QdUintsModel.BaseInfos;
            jjsgdwInfo.Foreach((quys, k, c) =>
            {
                if (quys.Units.Equals(jjbdss.Sgdwdata.Sgdw))
                {
                    jjbdss.Sgdwdata.Index = k;
                    quys.UnitResPrice = xenodes.AttributeValue("bw");
                    quys.UnitResMechine = xenodes.AttributeValue("jx");
                    quys.UnitResMater = xenodes.AttributeValue("cl");
                    return false;
                }
                return true;
            });

        }

        /// <summary>
        /// 按分组导出附录信息
        /// </summary>
        /// <returns></returns>
        private void DoImportCatalogInfos(XElement xeCatalogInfos)
        {
            // xenodes acts as a queue: each visit takes the first remaining CatalogInfo and skips
            // it. Catalogs must therefore be visited in the same order the exporter wrote them.
            var xenodes = xeCatalogInfos.Elements("CatalogInfo");
            var catkeylist = new Dictionary<string, XElement>();
            // The lookup is built from RootCatalog before any catalog is changed. It maps each axh
            // to its entry and is used by the formula conversions and the next and catalogId links
            // below.
            _document.ViewModel.RootCatalog.Foreach2(p =>
            {
                catkeylist.GetOrAdd(p.GetAxh(), p);
                return true;
            });


            var actionfun = new Action<GcCatalog, string>((catalog, axh) =>
            {
                var xenodeinfo = xenodes.FirstOrDefault();
                if (xenodes.Any())
                {
                    xenodes = xenodes.Skip(1);
                }

                catalog.ItemName = xenodeinfo.AttributeValue("mc");
                catalog.ItemUnits = xenodeinfo.AttributeValue("dw");
                catalog.ItemCalNumber = xenodeinfo.AttributeValue("gs");
                catalog.ItemNumber = Convert.ToDecimal(xenodeinfo.AttributeValue("sl"));
                catalog.ItemPercent = Convert.ToDouble(xenodeinfo.AttributeValue("fxbl"));
                catalog.IsZcf = string.Equals(xenodeinfo.AttributeValue("zcf"), "true",
                    StringComparison.InvariantCultureIgnoreCase);
                catalog.IsBhsf = string.Equals(xenodeinfo.AttributeValue("bhsf"), "true",
                    StringComparison.InvariantCultureIgnoreCase);
                // fl, sl2, jg and je are required, and each is converted through StrCalExpression
                // in percent mode against the lookup.
                catalog.GprFl = GlobalFuncs.StrCalExpression(xenodeinfo.Attribute("fl").Value.TrimStartSign(), catkeylist,
                    catalog,
                    DataConvertUtils.Formula_Mode_Percent);
                catalog.GprSl = GlobalFuncs.StrCalExpression(xenodeinfo.Attribute("sl2").Value.TrimStartSign(),
                    catkeylist,
                    catalog,
                    DataConvertUtils.Formula_Mode_Percent);
                catalog.GprJg = GlobalFuncs.StrCalExpression(xenodeinfo.Attribute("jg").Value.TrimStartSign(), catkeylist,
                    catalog,
                    DataConvertUtils.Formula_Mode_Percent);
                catalog.GprJe = GlobalFuncs.StrCalExpression(xenodeinfo.Attribute("je").Value.TrimStartSign(), catkeylist,
                    catalog,
                    DataConvertUtils.Formula_Mode_Percent);
                catalog.IsDetailItem = string.Equals(xenodeinfo.AttributeValue("ismx"), "true",
                    StringComparison.InvariantCultureIgnoreCase);
                // The cost formulas use number mode, and each passes the name of the field it
                // fills.
                catalog.HjcfFormula = GlobalFuncs.StrCalExpression(
                    xenodeinfo.Attribute("hjcfce").Value.TrimStartSign(), catkeylist, catalog,
                    DataConvertUtils.Formula_Mode_Getnumber, "hjcfFormula");
                catalog.LabourFormula = GlobalFuncs.StrCalExpression(
                    xenodeinfo.Attribute("j_staff").Value.TrimStartSign(), catkeylist, catalog,
                    DataConvertUtils.Formula_Mode_Getnumber, "LabourFormula");
                catalog.MachineFormula = GlobalFuncs.StrCalExpression(
                    xenodeinfo.Attribute("j_machine").Value.TrimStartSign(), catkeylist, catalog,
                    DataConvertUtils.Formula_Mode_Getnumber, "MachineFormula");
                catalog.MaterialFormula = GlobalFuncs.StrCalExpression(
                    xenodeinfo.Attribute("j_mate").Value.TrimStartSign(), catkeylist, catalog,
                    DataConvertUtils.Formula_Mode_Getnumber, "MaterialFormula");
                

                catalog.CostFormula = GlobalFuncs.StrCalExpression(
                    xenodeinfo.Attribute("other_fee").Value.TrimStartSign(), catkeylist, catalog,
                    DataConvertUtils.Formula_Mode_Getnumber, "CostFormula");
                var jjnextFirst = xenodeinfo.Attribute("next");
                if (jjnextFirst != null)
                {
                    // A next axh missing from the lookup throws KeyNotFoundException from the
                    // dictionary indexer.
                    catalog.Next = catkeylist[jjnextFirst.Value].GetGcCatalog();
                }
                var jjnectid0 = xenodeinfo.Attribute("guid0");
                if (jjnectid0 != null)
                {
                    // Whenever guid0 exists, exactly four ids, guid0 to guid3, are read, and each
                    // of them must be present.
                    catalog.UnitId = new List<string> { xenodeinfo.Attribute("guid0").Value,
					xenodeinfo.Attribute("guid1").Value,
					xenodeinfo.Attribute("guid2").Value,
					xenodeinfo.Attribute("guid3").Value};
                }

                var jjnectid8 = xenodeinfo.Attribute("countid");

                // Children are rebuilt only for a positive countid: "2" reads catalogId0 and
                // catalogId1 through the lookup. A countid of "0", or none at all, leaves
                // ChildCatalog as it was.
                if (jjnectid8 != null && int.Parse(jjnectid8.Value) > 0)
                {
                    var countid = Convert.ToInt32(jjnectid8.Value);
                    var childnode = new List<GcCatalog>();
                    for (int id = 0; id < countid; id++)
                    {
                        childnode.Add(catkeylist[xenodeinfo.Attribute("catalogId" + id).Value].GetGcCatalog());
                    }
                    catalog.ChildCatalog = childnode;
                }
            });

            // CopyGcInfoItem walks the catalogs from RootCatalog and calls actionfun for each. The
            // queue above depends on this walk matching the exporter's order.
            GcDzInfoImportOp.CopyGcInfoItem(_document.ViewModel.RootCatalog, false, actionfun);

        }



        /// <summary>
        /// 导入xml
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public void Parse(string info)
        {
            var action = new Action(() =>
            {
                try
                {
                    // With DTDs prohibited and no resolver, the XML cannot pull in external
                    // entities or documents.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    XDocument doc;
                    // XmlReader.Create(string) treats info as a URI or file path, not as the XML
                    // text itself.
                    using (var xmlReader = XmlReader.Create(info, settings))
                    {
                        doc = XDocument.Load(xmlReader);
                    }
                    // GcDzInfo is preferred and GcInfo is the fallback. If neither exists, the
                    // resulting exception is caught below.
                    var mappingLists = doc.Root.Element("GcDzInfo") ?? doc.Root.Element("GcInfo");
                    mappingLists.Elements().Foreach((xe, i, c) =>
                    {
                        // Names are compared exactly and unknown children are ignored. Sections
                        // are applied in the order they appear, which the exporter writes as
                        // PrintSet, CalcRuleFile, GcInfos, CatalogInfos.
                        if (xe.Name.ToString() == "PrintSet")
                        {
                            DoImportPrintSet(xe);
                        }

                        if (xe.Name.ToString() == "CalcRuleFile")
                        {
                            DoImportCalcRuleFile(xe);
                        }

                        if (xe.Name.ToString() == "GcInfos")
                        {
                            DoImportGcInfos(xe);
                        }
                        if (xe.Name.ToString() == "CatalogInfos")
                        {
                            // CacheSetDataFilter is active only around the catalog import and is
                            // disposed even when that import throws.
                            using (new CacheSetDataFilter())
                            {
                                DoImportCatalogInfos(xe);
                            }
                        }
                        return true;
                    });

                }
                catch (Exception ex)
                {

                    // The failure is reported with this type's full name and is not rethrown, so
                    // the caller gets no sign that the import stopped.
                    STT.TriD(this.GetType().FullName, ex);
                }
            });

            this._document.Dispatcher2().Invoke(action);
        }

        public void Dispose()
        {
            // After this call the instance holds no document and cannot import again.
            _document = null;
        }
    }
}
