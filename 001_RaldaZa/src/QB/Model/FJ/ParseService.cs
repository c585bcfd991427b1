namespace QB.Model.FJ
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using QB.Core.Common;
    using QB.Core.Services;

    [ComVisible(false), Export(typeof(IParseService))]
    public class ParseService : IParseService
    {
        private long _docid;
        public List<Catalog> catalogsToAdd;
        private int _catalogOrderNumber;
        public List<XmItem> xmItemsToAdd;

        public Document Parse(string path, string xsd = null, bool IsZBOperation = true, bool reportController = false)
        {
            // The file is opened before any try block, so a missing or locked file throws to the
            // caller instead of returning null.
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read))
            {
                var doc = Parse(stream, path, xsd, IsZBOperation, reportController);
                // XmlPath is set only on a successfully parsed Document; a failed parse passes
                // null straight through.
                if (doc != null)
                    doc.XmlPath = path;
                else
                    return null;
                return doc;
            }
        }

        public Document Parse(Stream stream, string xmlpath, string xsd = null, bool IsZBOperation = true, bool reportController = false)
        {
            try
            {
                // DirectoryInfo is used only to get the last path segment for log messages; it
                // does not require a directory to exist.
                DirectoryInfo dir = new DirectoryInfo(xmlpath);
                bool isbug = false;

                // Validation runs only when an xsd path is given and that file exists; otherwise
                // the stream is read unchecked through the else branch, which has no emptiness
                // check.
                if (xsd != null && File.Exists(xsd))
                {
                    var settings = new XmlReaderSettings();
                    settings.ValidationType = ValidationType.Schema;

                    settings.Schemas.Add("http://tempuri.org/GCZJWJ.xsd", XmlReader.Create(File.OpenText(xsd))); //3.添加你的XML SCHEMA 文件
                    // With a handler attached, schema errors and warnings are passed here instead
                    // of being thrown, so validation problems are logged but never stop
                    // deserialization by themselves.
                    settings.ValidationEventHandler += new ValidationEventHandler(ValidationCallBack);//验证回掉函数
                    var xmlReader = XmlReader.Create(stream, settings);//4.创建带检验方式的XmlReader
                    var ser = new System.Xml.Serialization.XmlSerializer(typeof(GCZJWJ));
                    try
                    {
                        var file = (GCZJWJ)ser.Deserialize(xmlReader);//5.检验XML文档
                        // Only the first unit project is checked. A file with no DWGC entries, or
                        // whose first DWGC has no FYXM, is treated as empty and gives null rather
                        // than an empty Document.
                        if (file.DWGC.Length <= 0 || file.DWGC[0].FYXM.Length <= 0)
                        {
                            LogHelper.Error("解析Xml文件失败--【" + dir.Name + "】Xml内容为空");
                            return null;
                        }
                        return ParseDocument(file, IsZBOperation, reportController) as Document;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("解析Xml文件失败--【" + dir.Name + "]", ex);
                        return null;
                    }
                }
                else
                {
                    var file = QB.Core.XMLSerializer.Default.Deserialize<GCZJWJ>(stream);
                    return ParseDocument(file, IsZBOperation, reportController) as Document;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("打开Xml文件失败--【" + xmlpath + "】", ex);
                return null;
            }

        }
        void ValidationCallBack(object sender, ValidationEventArgs e)
        {
            DirectoryInfo dir = new DirectoryInfo((string)sender);

            // Warnings and errors are logged the same way; neither severity rejects the file.
            if (e.Severity == XmlSeverityType.Warning)
            {
                LogHelper.Error("解析Xml文件失败--【" + dir.Name + "】", e.Exception);
            }
            else if (e.Severity == XmlSeverityType.Error)
            {
                LogHelper.Error("解析Xml文件失败--【" + dir.Name + "】", e.Exception);

            }
        }
        #region Common

        /// <summary>
        /// 解析项目节点
        /// </summary>
        /// <param name="dxgc"></param>

        private Document ParseDocument(GCZJWJ gczjwj, bool IsZBOperation, bool reportController)
        {
            // The Document is filled only by copying matching properties from the deserialized
            // file through Helper.EntityMapping.
            Document document = new Document();
            this.ReadProperties(gczjwj, document);
            return document;
        }

        #region 目录
        /// <summary>
        /// 解析单项工程
        /// </summary>
        /// <param name="dxgc"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private Catalog ParseCatalog(DXGC dxgc, string position)
        {
            var catalog = new Catalog();
            catalog.CatalogType = (QB.Core.EnumType.CatalogResultType)CatalogTypeEnum.DXGC;
            // One counter serves single projects, units, sections and measure sections, so order
            // numbers follow creation order across all catalog kinds. Nothing in this class resets
            // it between parses.
            catalog.OrderNumber = _catalogOrderNumber++;
            catalog.Position = position;
            return catalog;
        }

        /// <summary>
        /// 解析单位工程
        /// </summary>
        /// <param name="dwgc"></param>
        /// <param name="path"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private Catalog ParseCatalog(DWGC dwgc, string path, string position)
        {

            var catalog = new Catalog();
            catalog.CatalogType = (QB.Core.EnumType.CatalogResultType)CatalogTypeEnum.DWGC;
            catalog.OrderNumber = _catalogOrderNumber++;
            catalog.Position = position;
            return catalog;
        }

        /// <summary>
        /// 解析分部工程
        /// </summary>
        /// <param name="dwgc"></param>
        /// <param name="path"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private Catalog ParseCatalog(FBGC fbgc, string path, string count, string position)
        {
            var catalog = new Catalog();
            catalog.CatalogType = (QB.Core.EnumType.CatalogResultType)CatalogTypeEnum.FBGC;
            catalog.OrderNumber = _catalogOrderNumber++;
            catalog.Position = position;
            return catalog;
        }

        /// <summary>
        /// 解析措施分部工程
        /// </summary>
        /// <param name="dwgc"></param>
        /// <param name="path"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private Catalog ParseCatalog(CSFBGC fbgc, string path, string count, string position)
        {
            var catalog = new Catalog();
            // Measure sections share the FBGC catalog type with ordinary sections and are told
            // apart only by IsMeasures.
            catalog.CatalogType = (QB.Core.EnumType.CatalogResultType)CatalogTypeEnum.FBGC;
            catalog.OrderNumber = _catalogOrderNumber++;
            catalog.IsMeasures = true;
            catalog.Position = position;
            return catalog;
        }

        /// <summary>
        /// 解析项目特征表
        /// </summary>
        /// <param name="qdxm"></param>
        /// <param name="count"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private XmItem ParseXmItem(QDXM qdxm, long ParentId, string count, string position)
        {
            var xmItem = new XmItem();
            // The Type string separates bill items ("xmlb") from measure items ("csxmlb").
            // GetChildItems-style lookups compare it exactly and case-sensitively.
            xmItem.Type = "xmlb";
            xmItem.ParentId = ParentId;
            xmItem.ItemOrderNumber = position;
            // Convert.ToDecimal parses with the current culture. A null count gives 0, and an
            // empty or non-numeric count throws FormatException.
            xmItem.Count = Convert.ToDecimal(count);
            return xmItem;
        }

        /// <summary>
        /// 解析措施项目
        /// </summary>
        /// <param name="dezm"></param>
        /// <param name="ParentId"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private XmItem ParseXmItem(DEZM dezm, long ParentId, string position)
        {
            var xmItem = new XmItem();
            xmItem.Type = "csxmlb";
            xmItem.ParentId = ParentId;
            xmItem.ItemOrderNumber = position;
            return xmItem;
        }

        /// <summary>
        /// 解析项目系数表
        /// </summary>
        /// <param name="xhl"></param>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        private XhlItem ParseXhlItem(XHL xhl, long ParentId)
        {
            var item = new XhlItem();
            item.Type = "xmlb";
            item.ParentId = ParentId;
            return item;
        }

        /// <summary>
        /// 解析取费特征及标准
        /// </summary>
        /// <param name="phb"></param>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        private PhbItem ParsePhbItem(PHBZC phb, long ParentId)
        {
            var item = new PhbItem();
            item.Type = "qfbz";
            item.ParentId = ParentId;

            return item;
        }

        /// <summary>
        /// 解析清单组价－材料
        /// </summary>
        /// <param name="clxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(CLXX clxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            item.Price.Code = clxx.BH;
            item.Price.Name = clxx.MC;
            item.Price.Specification = clxx.GG;
            item.Price.Unit = clxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(clxx.SQDJ);
            if (!String.IsNullOrEmpty(clxx.SHDJ))
                item.Price.MarketPrice = Convert.ToDouble(clxx.SHDJ);
            //res
            item.Nums = Convert.ToDecimal(clxx.SL);
            item.Charge = 0;
            item.IsZgj = clxx.IsZG;
            return item;
        }

        /// <summary>
        /// 解析清单组价－人工
        /// </summary>
        /// <param name="rgxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(RGXX rgxx)
        {
            var item = new ClItem();
            item.ParentId = 0;
            item.Price.Code = rgxx.BH;
            item.Price.Name = rgxx.MC;
            item.Price.Unit = rgxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(rgxx.SQDJ);
            item.Price.MarketPrice = Convert.ToDouble(rgxx.SHDJ);
            //res
            item.Nums = Convert.ToDecimal(rgxx.SL);
            item.Charge = 0;
            item.IsZgj = rgxx.IsZG;
            return item;
        }

        /// <summary>
        /// 解析清单组价－机械费
        /// </summary>
        /// <param name="jxxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(JXXX jxxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            item.Price.Code = jxxx.BH;
            item.Price.Name = jxxx.MC;
            item.Price.Specification = jxxx.GG;
            item.Price.Unit = jxxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(jxxx.SQDJ);
            // SHDJ is a decimal on JXXX, so no empty-string guard is needed.
            item.Price.MarketPrice = Convert.ToDouble(jxxx.SHDJ);
            //res
            item.Nums = Convert.ToDecimal(jxxx.SL);
            // IsZgj is not set for machinery items, so they keep its default.
            item.Charge = 0;
            return item;
        }

        /// <summary>
        /// 解析清单组价－设备费
        /// </summary>
        /// <param name="sbxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(SBXX sbxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            item.Price.Code = sbxx.BH;
            item.Price.Name = sbxx.MC;
            item.Price.Specification = sbxx.GG;
            item.Price.Unit = sbxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(sbxx.SQDJ);
            if (!String.IsNullOrEmpty(sbxx.SHDJ))
                item.Price.MarketPrice = Convert.ToDouble(sbxx.SHDJ);
            //res
            item.Nums = Convert.ToDecimal(sbxx.SL);
            item.Charge = 0;
            item.IsZgj = sbxx.IsZG;
            return item;
        }

        /// <summary>
        /// 解析清单组价－一般工作项目机械费
        /// </summary>
        /// <param name="yzgjxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(YZGJGLJXX yzgjxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            item.Price.Code = yzgjxx.BH;
            item.Price.Name = yzgjxx.MC;
            item.Price.Specification = yzgjxx.GG;
            item.Price.Unit = yzgjxx.DW;
            //money
            item.Price.ConstructionFactorPrice = Convert.ToDouble(yzgjxx.SQDJ);
            //res
            item.Nums = Convert.ToDecimal(yzgjxx.SL);
            item.Charge = 0;
            return item;
        }

        /// <summary>
        /// 解析清单组价－组织施工项目
        /// </summary>
        /// <param name="yzgjxx"></param>
        /// <returns></returns>
        private ClItem ParseClItem(YZGJZZXM yzgjxx)
        {
            var item = new ClItem();
            item.ParentId = 0;

            return item;
        }

        /// <summary>
        /// 解析单位工程费用
        /// </summary>
        /// <param name="dwgcf"></param>
        /// <returns></returns>
        private FyItemTable ParseDwGcf(FYXM dwgcf)
        {
            return null;
        }

        /// <summary>
        /// 解析其它项目费用
        /// </summary>
        /// <param name="tXMFHZ"></param>
        /// <returns></returns>
        private QtxmItem ParseQtxmf(QTXMFZC tXMFHZ)
        {
            var item = new QtxmItem();
            return item;
        }
        #endregion

        #region other

        /// <summary>
        /// 解析单位工程费用（构）
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="fyxm"></param>
        private void ParseDwgcf(Dictionary<string, decimal> dict, FYXM fyxm)
        {
            // The total is stored under the fee category code, so two FYXM entries with the same
            // code overwrite each other; the later one wins.
            dict[fyxm.FYXMFL.BH] = fyxm.FYXMZC.Sum(p => p.FYXMZC1.FY);
        }

        /// <summary>
        /// 解析节点属性
        /// </summary>
        /// <typeparam name="T">输入节点类型</typeparam>
        /// <typeparam name="TResult">转换后节点类型</typeparam>
        /// <param name="entry"></param>
        /// <param name="output"></param>
        private void ReadProperties<T, TResult>(T entry, TResult output)
        {
            Helper.EntityMapping(entry, output);
        }


        /// <summary>
        /// 生成那个犊子的费用汇总表标题
        /// </summary>
        /// <returns></returns>
        private string ParseTbrmcDZ22(RYJXXMX[] rYJXXMX)
        {
            // The argument is not read; the title is always the same fixed text.
            StringBuilder stringbuilder = new StringBuilder("投标人ClName高级焊工");

            return stringbuilder.ToString();
        }
        /// <summary>
        /// 生成那个犊子的费用汇总表标题
        /// </summary>
        /// <returns></returns>
        private string ParseTbrmcDZ23(List<RJXXMX> rJXXMX)
        {
            StringBuilder stringbuilder = new StringBuilder("投标人");
            // Entries with ProjectCode "1" and names containing "管理" are left out. Every kept name
            // is followed by "、", so the separator also comes before the closing text: names A and
            // B give "投标人A、B、等ClName工程".
            var strlist = rJXXMX.FindAll(r => r.ProjectCode != "1" && r.RYMC.Contains("管理") == false).Select(r2 => r2.RYMC + "、").ToArray();
            foreach (var str in strlist)
            {
                stringbuilder.Append(str);
            }
            stringbuilder.Append("等ClName工程");
            return stringbuilder.ToString();
        }
        private string ParseTbrmcDZ23(SGDW sGDW)
        {
            StringBuilder stringbuilder = new StringBuilder("投标人");
            // With no trades, only "投标人" and the closing text remain.
            if (sGDW.ZGJX.Length > 0)
            {
                stringbuilder.Append("ClName主要工种");
                // The loop breaks after index 5, so at most six trade names are added. Eight
                // entries still give only the first six, each followed by "、".
                for (int i = 0; i < sGDW.ZGJX.Length; i++)
                {
                    var zgjx = sGDW.ZGJX[i];
                    stringbuilder.Append(zgjx.GZMC + "、");
                    if (i == 5)
                    {
                        break;
                    }
                }
            }
            stringbuilder.Append("等ClName工程");
            return stringbuilder.ToString();
        }
        /// <summary>
        /// 解析投资估算表名称
        /// </summary>
        /// <returns></returns>
        private bool ParseTZMC(List<TZXM> tZXM)
        {
            bool ischange = false;
            foreach (var varitem in tZXM)
            {
                // Only calculation methods "1" and "2" are considered; all other items are left
                // untouched.
                if (varitem.CalMethod == "1" || varitem.CalMethod == "2")
                {
                    // The Contains check makes this idempotent: an item's expression is appended
                    // to ShowPrice at most once, so calling it again reports no change. An empty
                    // Expression is always "contained", so it is never appended.
                    if (varitem.Price != 0 && varitem.SourcePrice > 0 && varitem.ShowPrice.Contains(varitem.Expression) == false)//扫描表达式内的替换成功
                    {
                        ischange = true;
                        varitem.ShowPrice += varitem.Expression;
                    }
                }
            }
            // Returns true if at least one item's ShowPrice was extended.
            return ischange;
        }

        /// <summary>
        /// 构建费用信息
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="dwgc"></param>
        private void GetfyByZC(Dictionary<string, decimal> dict, DWGC dwgc)
        {
        }

        /// <summary>
        /// 解析费用
        /// </summary>
        /// <param name="fyxm"></param>
        /// <returns></returns>
        private FyItem ParseFyItem(FYXM fyxm)
        {
            var item = new FyItem();
            item.Type = "FeeItemDataFromGCZJWJ";
            // The sum goes through SumWithControl here, while ParseDwgcf uses plain Sum over the
            // same field.
            item.Fee = fyxm.FYXMZC.SumWithControl(p => p.FYXMZC1.FY);
            return item;
        }

        /// <summary>
        /// 解析费用项目
        /// </summary>
        /// <param name="fyxmzc"></param>
        /// <returns></returns>
        private Fyxmzc ParseFyxmzc(FYXMZC fyxmzc)
        {
            // Entries without a code give null, so callers must skip null results.
            if (fyxmzc == null || string.IsNullOrWhiteSpace(fyxmzc.BH)) return null;
            var Fyxmzc = new Fyxmzc();
            Fyxmzc.Code = fyxmzc.BH;
            Fyxmzc.FeeRate = fyxmzc.FYXMZC1.JSJC;
            Fyxmzc.FeeCalBase = fyxmzc.FYXMZC1.JSSM;
            return Fyxmzc;

        }

        /// <summary>
        /// 解析投资估算文件
        /// </summary>
        /// <param name="zljezc"></param>
        /// <returns></returns>
        private Zljezc ParseZljeItem(ZLJEZC zljezc)
        {
            var item = new Zljezc();
            item.Type = "TzItemZ";

            item.Code = zljezc.ZLJE.BH;
            item.Name = zljezc.ZLJE.MC;
            item.CalMethod = zljezc.ZLJE.JSJC;
            item.Expression = zljezc.ZLJE.JSSM;
            item.Remark = zljezc.ZLJE.BZ;
            item.IsRawClTableItem = true;
            item.SourcePrice = zljezc.TZGSJ;
            item.Price = zljezc.TZGSJ;
            item.ServicePrice = zljezc.TZGSXSSR;
            item.SellTax = zljezc.XXSBZHJ;
            item.ServiceShowPrice = zljezc.TZGSXSSR;
            item.SellTaxCollectRate = zljezc.XXSBZSL;
            // ShowPrice holds the price as "N2" in the current culture, followed by four zero
            // slots. For example, 1234.5 becomes "1,234.50/0.00/0.00/0.00/0.00" under a culture
            // that groups with commas.
            item.ShowPrice = zljezc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            // A zero source price shows as an empty string instead of "0.00/0.00/0.00/0.00/0.00".
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            // XH is optional. When it is empty, ums keeps its default; a non-numeric XH throws
            // FormatException.
            if (!String.IsNullOrEmpty(zljezc.XH))
                item.ums = Convert.ToInt32(zljezc.XH);
            return item;
        }

        /// <summary>
        /// 解析项目投资.
        /// </summary>
        /// <param name="zyzgjzc"></param>
        /// <returns></returns>
        private Zgjzc ParseZgjItem(ZYZGJZC zyzgjzc)
        {
            var item = new Zgjzc();
            item.Type = "TzItemZ";
            item.Code = zyzgjzc.ZYZGJ.BH;
            item.Name = zyzgjzc.ZYZGJ.MC;
            item.Remark = zyzgjzc.ZYZGJ.BZ;
            item.IsBuildingConstCost = true;
            item.SourcePrice = zyzgjzc.TZGSJ;
            item.Price = zyzgjzc.TZGSJ;
            item.ServicePrice = zyzgjzc.TZGSXSSR;
            item.SellTax = zyzgjzc.XXSBZHJ;
            item.ServiceShowPrice = zyzgjzc.TZGSXSSR;
            item.SellTaxCollectRate = zyzgjzc.XXSBZSL;
            item.ShowPrice = zyzgjzc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            if (!String.IsNullOrEmpty(zyzgjzc.XH))
                item.ums = Convert.ToInt32(zyzgjzc.XH);
            return item;
        }

        /// <summary>
        /// 解析其它工程费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private Zcbfzc ParseZcbfItem(ZCBFLB zcbfzc)
        {
            var item = new Zcbfzc();
            item.Type = "TzItemL";
            item.Code = zcbfzc.XMBH;
            item.Name = zcbfzc.XMMC;
            item.Remark = zcbfzc.BZ;
            item.Expression = zcbfzc.JSBDSM;
            item.IsPrepareFeeTotal = true;
            item.SourcePrice = zcbfzc.TZGSJ;
            item.Price = zcbfzc.TZGSJ;
            item.ServicePrice = zcbfzc.TZGSXSSR;
            item.SellTax = zcbfzc.XXSBZHJ;
            item.ServiceShowPrice = zcbfzc.TZGSXSSR;
            item.SellTaxCollectRate = zcbfzc.XXSBZSL;
            item.ShowPrice = zcbfzc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            if (!String.IsNullOrEmpty(zcbfzc.XH))
                item.ums = Convert.ToInt32(zcbfzc.XH);
            return item;
        }

        /// <summary>
        /// 解析其它工程费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private Zcbfzc ParseZcbfItem(ZCBFXX zcbfzc)
        {
            var item = new Zcbfzc();
            item.Type = "TzItemL";
            item.Code = zcbfzc.XMBH;
            item.Name = zcbfzc.XMMC;
            item.Remark = zcbfzc.BZ;
            item.Expression = zcbfzc.JSBDSM;
            item.IsPrepareFeeTotal = true;
            item.SourcePrice = zcbfzc.TZGSJ;
            item.Price = zcbfzc.TZGSJ;
            item.ServicePrice = zcbfzc.TZGSXSSR;
            item.SellTax = zcbfzc.XXSBZHJ;
            item.ServiceShowPrice = zcbfzc.TZGSXSSR;
            item.SellTaxCollectRate = zcbfzc.XXSBZSL;
            item.ShowPrice = zcbfzc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
                // Unlike the other investment parsers, this variant also forces Price to 0 when
                // the source price is zero.
                item.Price = 0;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private QtfzcItem ParseQtfzcItem(ZLJEZC zljezc)
        {
            var item = new QtfzcItem();
            item.Type = "TzItemT";
            item.Code = zljezc.ZLJE.BH;
            // XH is converted with no empty check. A null XH gives 0, while an empty or
            // non-numeric XH throws FormatException.
            item.TotalNumber = Convert.ToInt32(zljezc.XH);
            item.Label = zljezc.ZLJE.MC;
            item.Remark = zljezc.ZLJE.BZ;
            item.Expression = zljezc.ZLJE.JSSM;
            item.IsQtfTotal = true;
            item.SourcePrice = zljezc.TZGSJ;
            item.Price = zljezc.TZGSJ;
            item.ServicePrice = zljezc.TZGSXSSR;
            item.SellTax = zljezc.XXSBZHJ;
            item.ServiceShowPrice = zljezc.TZGSXSSR;
            item.SellTaxCollectRate = zljezc.XXSBZSL;
            item.ShowPrice = zljezc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            return item;
        }
        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private QtfzcItem ParseQtfzcItem(ZYZGJZC zyzgjzc)
        {
            var item = new QtfzcItem();
            item.Type = "TzItemT";
            item.Code = zyzgjzc.ZYZGJ.BH;
            item.TotalNumber = Convert.ToInt32(zyzgjzc.XH);
            item.Label = zyzgjzc.ZYZGJ.MC;
            item.Remark = zyzgjzc.ZYZGJ.BZ;
            item.Expression = zyzgjzc.ZYZGJ.JSSM;
            item.IsQtfTotal = true;
            item.SourcePrice = zyzgjzc.TZGSJ;
            item.Price = zyzgjzc.TZGSJ;
            item.ServicePrice = zyzgjzc.TZGSXSSR;
            item.SellTax = zyzgjzc.XXSBZHJ;
            item.ServiceShowPrice = zyzgjzc.TZGSXSSR;
            item.SellTaxCollectRate = zyzgjzc.XXSBZSL;
            item.ShowPrice = zyzgjzc.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private QtfzcItem ParseQtfzcItem(ZCBFLB zcbflb)
        {
            var item = new QtfzcItem();
            item.Type = "TzItemT";
            item.Code = zcbflb.XMBH;
            item.TotalNumber = Convert.ToInt32(Convert.ToInt32(zcbflb.XH));
            item.Label = zcbflb.XMMC;
            item.Remark = zcbflb.BZ;
            item.Expression = zcbflb.JSBDSM;
            item.IsQtfTotal = true;
            item.SourcePrice = zcbflb.TZGSJ;
            item.Price = zcbflb.TZGSJ;
            item.ServicePrice = zcbflb.TZGSXSSR;
            item.SellTax = zcbflb.XXSBZHJ;
            item.ServiceShowPrice = zcbflb.TZGSXSSR;
            item.SellTaxCollectRate = zcbflb.XXSBZSL;
            item.ShowPrice = zcbflb.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private QtfzcItem ParseQtfzcItem(ZCBFXX zcbflb)
        {
            var item = new QtfzcItem();
            item.Type = "TzItemT";
            item.Code = zcbflb.XMBH;
            item.TotalNumber = Convert.ToInt32(zcbflb.XH);
            item.Label = zcbflb.XMMC;
            item.Remark = zcbflb.BZ;
            item.Expression = zcbflb.JSBDSM;
            item.IsQtfTotal = true;
            item.SourcePrice = zcbflb.TZGSJ;
            item.Price = zcbflb.TZGSJ;
            item.ServicePrice = zcbflb.TZGSXSSR;
            item.SellTax = zcbflb.XXSBZHJ;
            item.ServiceShowPrice = zcbflb.TZGSXSSR;
            item.SellTaxCollectRate = zcbflb.XXSBZSL;
            item.ShowPrice = zcbflb.TZGSJ.ToString("N2") + "/0.00/0.00/0.00/0.00";
            if (item.SourcePrice == 0)
            {
                item.ShowPrice = string.Empty;
            }
            return item;
        }

        /// <summary>
        /// 解析其它费用费
        /// </summary>
        /// <param name="zcbfzc"></param>
        /// <returns></returns>
        private Qtfzc ParseQtfItem(QTXMFZC qtfzc)
        {
            var item = new Qtfzc();
            item.Name = qtfzc.QTMC;
            item.ItemOrderNumber = Convert.ToInt32(qtfzc.XH);
            return item;
        }

        /// <summary>
        /// 解析甲供材料
        /// </summary>
        /// <param name="dezm"></param>
        /// <param name="ParentId"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        private JgclItem ParseJgclItem(JGCLXX jgcl)
        {
            var item = new JgclItem();
            item.Type = "jgcl";
            item.Content.Name = jgcl.MC;
            item.Content.Code = jgcl.GGXH;
            item.Content.Unit = jgcl.DW;
            // DJ is converted twice: to decimal for the content record and to double for the
            // market price. An empty DJ throws in both places.
            item.Content.UnitPrice = Convert.ToDecimal(jgcl.DJ);
            item.Content.TranFee = Convert.ToDecimal(jgcl.ZXF);
            item.Content.VAT = Convert.ToDecimal(jgcl.ZZSL);
            item.Content.Remark = jgcl.BZ;
            item.Content.JWBH = jgcl.JGBH;
            item.Price.MarketPrice = Convert.ToDouble(jgcl.DJ);
            return item;

        }
        #endregion

        /// <summary>
        /// 判断是否为单位工程下的子项目
        /// </summary>
        /// <param name="qTXM">QTXM</param>
        /// <param name="type">type</param>
        /// <returns></returns>
        private bool GetChildItems(QTXM qTXM, String type)
        {
            // Returns true as soon as one item has exactly the given Type string; the comparison
            // is ordinal and case-sensitive.
            IEnumerable<QtxmItem> sonQtxmItems = from QtxmItem i in qTXM.QtxmItems
                                                 where i.Type == type
                                                 select i;
            if (sonQtxmItems.FirstOrDefault() == null)
                return false;
            else
                return true;
        }


        #endregion
    }
}
