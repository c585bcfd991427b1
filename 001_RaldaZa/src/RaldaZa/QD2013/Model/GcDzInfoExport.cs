/*
 * Writes a document's print settings, calculation rule files, project information and catalog tree
 * into one XML text. ToString builds Root/GcDzInfo and calls the four exporters in a fixed order,
 * each adding its own nodes. The print block goes straight under GcDzInfo, while the other three
 * get wrapper nodes named CalcRuleFile, GcInfos and CatalogInfos. GcDzInfoImport looks up these
 * same element names. Every attribute goes through AddAttribute, so writing a name twice keeps the
 * later value, which the print exporter relies on for NextNo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Holds only the document. Each ToString call builds a new XDocument from the document's
    /// current state, so repeated calls reflect later edits.
    /// </summary>
    public class GcDzInfoExport
    {
        private readonly Document _document;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="document"></param>
        public GcDzInfoExport(Document document)
        {
            _document = document;
        }


        /// <summary>
        /// 增加属性
        /// </summary>
        /// <param name="element"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        private void AddAttribute(XElement element, string name, string value)
        {
            // An existing attribute is overwritten rather than added again, because XElement.Add
            // throws InvalidOperationException for a second attribute with the same name.
            XAttribute attribute = element.Attribute(name);
            if (attribute == null)
            {
                attribute = new XAttribute(name, value);
                element.Add(attribute);
            }
            else
            {
                attribute.Value = value;
            }
        }

        /// <summary>
        /// 增加子节点
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private XElement AddChildElement(XElement parent, string name)
        {
            // A new child is always appended, even when a sibling with the same name already
            // exists.
            var element = new XElement(name);
            parent.Add(element);
            return element;
        }




        /// <summary>
        /// 按分组导出定额信息
        /// </summary>
        /// <returns></returns>
        private void DoExportPrintSet(XElement parent)
        {
            // Apart from NextNo, which is replaced further down, every value on PrintSetData is a
            // constant written the same way for every document, whatever its own print settings
            // hold.
            var printSetNode = AddChildElement(parent, "PrintSet");
            AddAttribute(printSetNode, "Version", "1.0");
            var printSetNodedata = AddChildElement(printSetNode, "PrintSetData");
            AddAttribute(printSetNodedata, "NextNo", "18");
            AddAttribute(printSetNodedata, "ConfigPath", "");
            AddAttribute(printSetNodedata, "ColumnLineMerge", "true");
            AddAttribute(printSetNodedata, "HZLineMerge", "true");
            AddAttribute(printSetNodedata, "PrintPreviewDZMaxWidth", "297");
            AddAttribute(printSetNodedata, "PrintPreviewDZMaxHigh", "210");
            AddAttribute(printSetNodedata, "PrintPreviewCivilMaxWidth", "210");
            AddAttribute(printSetNodedata, "PrintPreviewCivilMaxHigh", "297");
            AddAttribute(printSetNodedata, "Resource",
                "PaperHeight=297,PageHFR=0.99,PrintHFS=5,PageWFR=0.98,PrintWFS=0,LeftMargin=5,PrintHLR=0,PageHLR=1,Area=true,LineCount=true,YewuLine=true,DefaultFont=宋体,FontSzie=小四,Auto1=false,KSPage=1,TopMargin=8");
            AddAttribute(printSetNodedata, "OtherResource", "页码=0,0,,宋体,1,True");
            AddAttribute(printSetNodedata, "LeftMargin", "5");
            AddAttribute(printSetNodedata, "RightMargin", "5");
            AddAttribute(printSetNodedata, "TopMargin", "8");

            AddAttribute(printSetNodedata, "PageNumber", "1");
            AddAttribute(printSetNodedata, "PageNumberInfo", "页码=0,0,,宋体,1,True");
            AddAttribute(printSetNodedata, "CivilDZ", "土建");
            AddAttribute(printSetNodedata, "ToZJF", "true");
            AddAttribute(printSetNodedata, "ShowJGFB", "true");
            AddAttribute(printSetNodedata, "ShowCPFB", "true");
            AddAttribute(printSetNodedata, "ShowFBFB", "false");
            

            // The report node is added before the document's settings are looked at, so it exists
            // even when there is no print information.
            var printSetDataReportNode = AddChildElement(printSetNodedata, "PrintSetDataReport");

            var xePrintSet = _document.PrintSet;

            // This overwrites the constant written above. With no print set the value is "1";
            // otherwise it is Print + 1, so Print 17 gives "18".
            AddAttribute(printSetNodedata, "NextNo", (xePrintSet == null ? 1 : xePrintSet.Print + 1).ToString());
            var xePrintInfo = xePrintSet == null ? null : xePrintSet.PrintInfo;
            // Without PrintInfo the report node stays empty and gets no count attribute.
            if (xePrintInfo != null)
            {
                AddAttribute(printSetDataReportNode, "PrintSetDataReportCount", xePrintInfo.PrintColumnCount.ToString());

                var used = "";
                var itemName = "";
                var no = 1;
                // Each column string must have at least four comma-separated parts. Its fourth
                // part becomes the display flag, so "A,x,y,true" gives "true".
                xePrintInfo.PrintColumn.Foreach((s, i, c) =>
                {
                    used = "true";

                    var columnInfo = s.Split(',');
                    if (columnInfo.Length < 4)
                    {
                        // The exception leaves the XML half built and abandons the whole export.
                        throw new Exception("列属性无效");
                    }
                    used = columnInfo[3];

                    // A ColumnInfo entry matches when its first part equals the first character of
                    // the column string, and its third part becomes the item name. For example,
                    // column "A,x,y,true" with entry "A,k,Total" gives "Total". The callback
                    // returns false once it has a match and true otherwise.
                    xePrintInfo.ColumnInfo.Foreach((s2, i2, c2) =>
                    {
                        var columnNameName = s2.Split(',');
                        if (columnNameName.Length < 3)
                        {
                            // Every ColumnInfo entry visited before a match needs at least three
                            // parts, or the export stops here.
                            throw new Exception("没有找到列名");
                        }
                        if (s[0] + "" == columnNameName[0])
                        {
                            itemName = columnNameName[2];
                            return false;
                        }
                        return true;
                    });

                    // The per-column nodes are numbered from 1 in column order:
                    // PrintSetDataReport_1, PrintSetDataReport_2, and so on.
                    var printDataReportNode = AddChildElement(printSetDataReportNode, "PrintSetDataReport_" + no);
                    // The type attribute holds only the first character of the column string.
                    AddAttribute(printDataReportNode, "PrintSetDataReportType", s[0].ToString());
                    AddAttribute(printDataReportNode, "PrintSetDataReportDisplay", used);
                    AddAttribute(printDataReportNode, "PrintSetDataReportItemName", itemName);
                    AddAttribute(printDataReportNode, "PrintSetDataReportprintFont", "宋体");
                    AddAttribute(printDataReportNode, "PrintSetDataReportprintFontSize", "小四");

                    no++;
                    return true;
                });
            }
        }

        /// <summary>
        /// 按分组导出费用信息
        /// </summary>
        /// <returns></returns>
        private void DoExportCalcRuleFile(XElement parent)
        {
            var calcRuleFileNode = AddChildElement(parent, "CalcRuleFileList");
            var clTables = _document.CalNodes;

            // This rule is required. Without it the export throws after CalcRuleFileList has been
            // added but before any table is written.
            var jjntclf = clTables.CsGzfCalculateUserRuleExpressionItem;
            if (jjntclf == null)
            {
                throw new MException("未找到计价内容计算规则文件");
            }


            // Each table becomes one CalcRuleFile node. Ids are written with the invariant
            // culture, and booleans are lower-cased to "true" or "false" so the import can compare
            // them.
            foreach (var tables in clTables.TablesList)
            {
                var calNode = AddChildElement(calcRuleFileNode, "CalcRuleFile");
                AddAttribute(calNode, "axh", tables.AXH.ToString(CultureInfo.InvariantCulture));
                AddAttribute(calNode, "sid", tables.SID.ToString(CultureInfo.InvariantCulture));
                AddAttribute(calNode, "fid", tables.FID.ToString(CultureInfo.InvariantCulture));
                AddAttribute(calNode, "text", tables.CalText);
                AddAttribute(calNode, "FilePath", tables.FilePath);

                AddAttribute(calNode, "IsDefault", tables.IsDefault().ToString().ToLower());
                AddAttribute(calNode, "IsWorkRule", tables.IsWorkRule.ToString().ToLower());
                AddAttribute(calNode, "IsUserDefine", tables.IsUserDefine.ToString().ToLower());
                AddAttribute(calNode, "IsCalExpression", tables.IsCalExpression.ToString().ToLower());
            }

            // DefalutRuleFile is always added, but it gets attributes only when some table is
            // flagged IsGlfRule. Otherwise it stays an empty element.
            var defalutRuleNode = AddChildElement(parent, "DefalutRuleFile");

            var glfRule = clTables.FirstOrDefault2(p => p.IsGlfRule);

            if (glfRule != null)
            {
                AddAttribute(defalutRuleNode, "axh", glfRule.AXH.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutRuleNode, "sid", glfRule.SID.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutRuleNode, "fid", glfRule.FID.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutRuleNode, "IsWorkRule", glfRule.IsWorkRule.ToString().ToLower());
                AddAttribute(defalutRuleNode, "text", glfRule.CalText);
                AddAttribute(defalutRuleNode, "FilePath", glfRule.FilePath);

                AddAttribute(defalutRuleNode, "IsDefault", glfRule.IsDefault().ToString().ToLower());
                AddAttribute(defalutRuleNode, "IsUserDefine", glfRule.IsUserDefine.ToString().ToLower());
                AddAttribute(defalutRuleNode, "IsHz", glfRule.IsHz.ToString().ToLower());
                AddAttribute(defalutRuleNode, "RealFid", glfRule.RealFid.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutRuleNode, "IsCalExpression", glfRule.IsCalExpression.ToString().ToLower());
            }

            // CsDefalutRuleFile takes the first table that is both a calculation expression and a
            // work rule. The else branch falls back to the required rule checked above, so this
            // node always carries attributes.
            var xzfeeRule = clTables.FirstOrDefault2(p => p.IsCalExpression && p.IsWorkRule);

            var defalutCsRuleNode = AddChildElement(parent, "CsDefalutRuleFile");
            if (xzfeeRule != null)
            {
                AddAttribute(defalutCsRuleNode, "axh", xzfeeRule.AXH.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutCsRuleNode, "sid", xzfeeRule.SID.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutCsRuleNode, "fid", xzfeeRule.FID.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutCsRuleNode, "IsWorkRule", xzfeeRule.IsWorkRule.ToString().ToLower());
                AddAttribute(defalutCsRuleNode, "text", xzfeeRule.CalText);
                AddAttribute(defalutCsRuleNode, "FilePath", xzfeeRule.FilePath);

                AddAttribute(defalutCsRuleNode, "IsDefault", xzfeeRule.IsDefault().ToString().ToLower());
                AddAttribute(defalutCsRuleNode, "IsUserDefine", xzfeeRule.IsUserDefine.ToString().ToLower());
                AddAttribute(defalutCsRuleNode, "IsHz", xzfeeRule.IsHz.ToString().ToLower());
                AddAttribute(defalutCsRuleNode, "RealFid", xzfeeRule.RealFid.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutCsRuleNode, "IsCalExpression", xzfeeRule.IsCalExpression.ToString().ToLower());
            }
            else
            {
                AddAttribute(defalutCsRuleNode, "axh", jjntclf.AXH.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutCsRuleNode, "sid", jjntclf.SID.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutCsRuleNode, "fid", jjntclf.FID.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutCsRuleNode, "IsWorkRule", jjntclf.IsWorkRule.ToString().ToLower());
                AddAttribute(defalutCsRuleNode, "text", jjntclf.CalText);
                AddAttribute(defalutCsRuleNode, "FilePath", jjntclf.FilePath);

                AddAttribute(defalutCsRuleNode, "IsDefault", jjntclf.IsDefault().ToString().ToLower());
                AddAttribute(defalutCsRuleNode, "IsUserDefine", jjntclf.IsUserDefine.ToString().ToLower());
                AddAttribute(defalutCsRuleNode, "IsHz", jjntclf.IsHz.ToString().ToLower());
                AddAttribute(defalutCsRuleNode, "RealFid", jjntclf.RealFid.ToString(CultureInfo.InvariantCulture));
                AddAttribute(defalutCsRuleNode, "IsCalExpression", jjntclf.IsCalExpression.ToString().ToLower());
            }
        }

        /// <summary>
        /// 按分组导出工程信息
        /// </summary>
        /// <returns></returns>
        private void DoExportGcInfos(XElement parent)
        {
            var xmNode = AddChildElement(parent, "GcInfo");
            // The attributes come from the project's top item and its ItemInfo. A null Sgdwdata or
            // BaseInfos throws further down.
            XmItem xmItems = _document.Xmpj.XmItems;
            AddAttribute(xmNode, "id", xmItems.Guid);
            AddAttribute(xmNode, "axh", xmItems.Axh.ToString(CultureInfo.InvariantCulture));


            AddAttribute(xmNode, "bm", xmItems.Code);
            AddAttribute(xmNode, "mc", xmItems.Name);


            var jjbds = xmItems.ItemInfo;
            AddAttribute(xmNode, "zlrq", jjbds.Zlrq);
            AddAttribute(xmNode, "xmjldw", jjbds.Xmjldw);
            AddAttribute(xmNode, "xmjlrq", jjbds.Xmjlrq);
            AddAttribute(xmNode, "xmjlrzh", jjbds.Xmjlrzh);
            AddAttribute(xmNode, "xmzzdw", jjbds.Xmzzdw);
            AddAttribute(xmNode, "xmzzrq", jjbds.Xmzzrq);
            AddAttribute(xmNode, "xmzzrzh", jjbds.Xmzzrzh);
            AddAttribute(xmNode, "zlfzdw", jjbds.Zlfzdw);
            AddAttribute(xmNode, "zlfzrzh", jjbds.Zlfzrzh);
            AddAttribute(xmNode, "tzdx", jjbds.Tzdx);
            AddAttribute(xmNode, "zjdx", jjbds.Zjdx);
            AddAttribute(xmNode, "czmj", jjbds.Czmj);

            AddAttribute(xmNode, "dszy", jjbds.Dszy);

            AddAttribute(xmNode, "sgqyjm", jjbds.Sgqyjm);
            AddAttribute(xmNode, "sgqydm", jjbds.Sgqydm);
            // dm repeats the bm value written above.
            AddAttribute(xmNode, "dm", xmNode.Attribute("bm").Value);
            AddAttribute(xmNode, "axh", xmNode.Attribute("axh").Value);
            AddAttribute(xmNode, "outLineNumber", "");
            // zlbm is written as empty text when ZlbmJcData is null.
            AddAttribute(xmNode, "zlbm", jjbds.ZlbmJcData == null ? "" : jjbds.ZlbmJcData.Zlbm);
            AddAttribute(xmNode, "fzdz", jjbds.Fzdk);
            AddAttribute(xmNode, "fzdkje", DataConvertUtils.toZSFormat(jjbds.Fzdkje));
            AddAttribute(xmNode, "sgdw", jjbds.Sgdwdata.Sgdw);
            AddAttribute(xmNode, "sgdwq", jjbds.Sgdwdata.SgdwJC);
            AddAttribute(xmNode, "sgzzl", jjbds.Sgdwdata.Sgzzl);
            AddAttribute(xmNode, "sgfb", jjbds.Sgdwdata.Sgfb);
            AddAttribute(xmNode, "qyjb", jjbds.Sgdwdata.Qyjb);

            // The entry whose position equals Sgdwdata.Index supplies bw, jx and cl, and the walk
            // stops there. An index outside the list writes none of the three.
            var sgdwInfo = _document.CollectionBaseInfo.QdUintsModel.BaseInfos;
            sgdwInfo.Foreach((quys, k, c) =>
            {
                if (k == jjbds.Sgdwdata.Index)
                {
                    AddAttribute(xmNode, "bw", quys.UnitResPrice);
                    AddAttribute(xmNode, "jx", quys.UnitResMechine);
                    AddAttribute(xmNode, "cl", quys.UnitResMater);
                    return false;
                }
                return true;
            });
        }



        /// <summary>
        /// 按分组导出附录信息
        /// </summary>
        /// <returns></returns>
        private void DoExportCatalogInfos(XElement parent)
        {
            // Catalogs are visited through FyData.Foreach starting at RootCatalog. Each visit
            // appends one CatalogInfo under parent in visit order, and the import reads them back
            // in that order.
            var xe = _document.ViewModel.DzCatalogViewModel.FyData;

            var jd = 0;
            var actionfun = new Action<GcCatalog, string>((catalog, axh) =>
            {
                var catalogInfoNode = AddChildElement(parent, "CatalogInfo");
                AddAttribute(catalogInfoNode, "axh", catalog.AXH);
                // The pre-increment numbers xh from 1: the first catalog visited gets "1", the
                // second "2".
                AddAttribute(catalogInfoNode, "xh", (++jd).ToString());
                AddAttribute(catalogInfoNode, "bm", catalog.ItemBM);
                AddAttribute(catalogInfoNode, "mc", catalog.ItemName);
                AddAttribute(catalogInfoNode, "type", ((int)catalog.XXLXType).ToString());
                AddAttribute(catalogInfoNode, "dw", catalog.ItemUnits);
                AddAttribute(catalogInfoNode, "gs", catalog.ItemCalNumber);
                AddAttribute(catalogInfoNode, "sl", catalog.ItemNumber.ToString());
                AddAttribute(catalogInfoNode, "fxbl", catalog.ItemPercent.ToString());
                AddAttribute(catalogInfoNode, "zcf", catalog.IsZcf ? "true" : "false");
                AddAttribute(catalogInfoNode, "bhsf", catalog.IsBhsf ? "true" : "false");
                AddAttribute(catalogInfoNode, "fl", DataConvertUtils.toZSFormat(catalog.GprFl));
                AddAttribute(catalogInfoNode, "sl2", DataConvertUtils.toZSFormat(catalog.GprSl));
                AddAttribute(catalogInfoNode, "jg", DataConvertUtils.toZSFormat(catalog.GprJg));
                AddAttribute(catalogInfoNode, "je", DataConvertUtils.toZSFormat(catalog.GprJe));
                AddAttribute(catalogInfoNode, "ismx", catalog.IsDetailItem ? "true" : "false");
                AddAttribute(catalogInfoNode, "hjcfce", DataConvertUtils.toZSFormat(catalog.HjcfFormula));
                AddAttribute(catalogInfoNode, "j_staff", DataConvertUtils.toZSFormat(catalog.LabourFormula));
                AddAttribute(catalogInfoNode, "j_machine", DataConvertUtils.toZSFormat(catalog.MachineFormula));
                AddAttribute(catalogInfoNode, "j_mate", DataConvertUtils.toZSFormat(catalog.MaterialFormula));
                AddAttribute(catalogInfoNode, "other_fee", DataConvertUtils.toZSFormat(catalog.CostFormula));

                // Links to other catalogs are written as their axh rather than as nested nodes,
                // and the import turns them back into catalogs through a lookup by axh.
                if (catalog.Next != null)
                {
                    AddAttribute(catalogInfoNode, "next", catalog.Next.GetAxh());
                }
                if (catalog.UnitId != null && catalog.UnitId.Count > 0)
                {
                    // Each unit id becomes its own attribute, guid0, guid1 and so on, in list
                    // order.
                    catalog.UnitId.Foreach((s, i, c) =>
                    {
                        AddAttribute(catalogInfoNode, "guid" + i, s);
                        return true;
                    });
                }

                // Children are written as a count plus one attribute per child. Two children give
                // countid "2", catalogId0 and catalogId1, each holding that child's axh.
                if (catalog.ChildCatalog != null)
                {
                    var xe2 = new Action<IEnumerable<GcCatalog>, string>((o, o2) =>
                    {
                        AddAttribute(catalogInfoNode, "countid", o.Count().ToString());
                        var jd2 = 0;
                        foreach (var childCatalog in o)
                        {
                            AddAttribute(catalogInfoNode, "catalogId" + jd2, childCatalog.GetAxh());
                            jd2++;
                        }
                    });

                    xe2(catalog.ChildCatalog, "");
                }
            });

            xe.Foreach(actionfun, _document.ViewModel.RootCatalog);
        }

        /// <summary>
        /// 导出为xml文本
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The section order written here is PrintSet, CalcRuleFile, GcInfos, then
            // CatalogInfos, and the import applies sections in the order it finds them.
            var doc = new XDocument(new XElement("Root"));
            var gcDzInfoNode = AddChildElement(doc.Root, "GcDzInfo");
            DoExportPrintSet(gcDzInfoNode);
            DoExportCalcRuleFile(AddChildElement(gcDzInfoNode, "CalcRuleFile"));
            DoExportGcInfos(AddChildElement(gcDzInfoNode, "GcInfos"));
            DoExportCatalogInfos(AddChildElement(gcDzInfoNode, "CatalogInfos"));
            // XDocument.ToString returns indented XML without the XML declaration.
            return doc.ToString();
        }
    }
}
