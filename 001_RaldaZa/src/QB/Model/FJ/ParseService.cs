/*
 * Deserializes a GCZJWJ XML file, optionally checked against an XSD schema first, and converts it
 * into a Document whose root catalog holds the unit projects, their sections, bill items with
 * their rations, fee rows and main materials. Parse(path) opens the file and hands the stream to
 * Parse(stream), which deserializes it and passes the object graph to ParseDocument; that method
 * walks the arrays in file order and calls the ParseCatalog, ParseXmItem, ParseClItem and
 * AddFyItems builders. All builders share the instance counter _catalogOrderNumber. Any exception
 * while reading or deserializing is logged and turned into a null result, so callers must check
 * for null. The class is exported through MEF as IParseService.
 */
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
    public partial class ParseService : IParseService
    {
        private long _docid;
        public List<Catalog> catalogsToAdd;
        /// <summary>
        /// Running sequence number given to each catalog built by any ParseCatalog overload; it is
        /// only ever incremented in this file, so numbers keep rising across every document parsed
        /// by the same instance.
        /// </summary>
        private int _catalogOrderNumber;
        public List<XmItem> xmItemsToAdd;

        /// <summary>
        /// Opens the file read-only and disposes it when parsing ends; callers get null rather than
        /// an exception when parsing fails.
        /// </summary>
        public Document Parse(string path, string xsd = null, bool IsZBOperation = true, bool reportController = false)
        {
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read))
            {
                // XmlPath is set only on a successful result, so a returned Document always
                // carries the path it was read from.
                var doc = Parse(stream, path, xsd, IsZBOperation, reportController);
                if (doc != null)
                    doc.XmlPath = path;
                else
                    return null;
                return doc;
            }
        }

        /// <summary>
        /// xmlpath is used only for log messages and as the validation callback's sender; the data
        /// itself always comes from stream.
        /// </summary>
        public Document Parse(Stream stream, string xmlpath, string xsd = null, bool IsZBOperation = true, bool reportController = false)
        {
            try
            {
                // Built only so that its Name, the last segment of the path such as "a.xml", can
                // be used in log messages.
                DirectoryInfo dir = new DirectoryInfo(xmlpath);
                bool isbug = false;

                // Schema validation happens only when an xsd path is given and that file exists;
                // otherwise the stream is deserialized without checks.
                if (xsd != null && File.Exists(xsd))
                {
                    var settings = new XmlReaderSettings();
                    settings.ValidationType = ValidationType.Schema;

                    settings.Schemas.Add("http://tempuri.org/GCZJWJ.xsd", XmlReader.Create(File.OpenText(xsd))); //3.添加你的XML SCHEMA 文件
                    // With a handler attached, schema violations are reported to
                    // ValidationCallBack instead of being thrown, so validation only logs and
                    // deserialization carries on.
                    settings.ValidationEventHandler += (s, e) => ValidationCallBack(xmlpath, e);//验证回掉函数
                    var xmlReader = XmlReader.Create(stream, settings);//4.创建带检验方式的XmlReader
                    var ser = new System.Xml.Serialization.XmlSerializer(typeof(GCZJWJ));
                    try
                    {
                        var file = (GCZJWJ)ser.Deserialize(xmlReader);//5.检验XML文档
                        // A file with no unit projects, or whose first unit has no fee rows, is
                        // rejected as empty; a missing DWGC array throws here instead and is
                        // caught below, so it also yields null.
                        if (file.DWGC.Length <= 0 || file.DWGC[0].FYXM.Length <= 0)
                        {
                            LogHelper.Error("解析Xml文件失败--【" + dir.Name + "】Xml内容为空");
                            return null;
                        }
                        return ParseDocument(file, IsZBOperation, reportController);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("解析Xml文件失败--【" + dir.Name + "]", ex);
                        return null;
                    }
                }
                else
                {
                    // This branch has no emptiness check; a file without DWGC still parses, and
                    // ParseDocument treats the missing array as empty.
                    var file = QB.Core.XMLSerializer.Default.Deserialize<GCZJWJ>(stream);
                    return ParseDocument(file, IsZBOperation, reportController);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("打开Xml文件失败--【" + xmlpath + "】", ex);
                return null;
            }

        }
        /// <summary>
        /// sender is the xmlpath string passed by the lambda above, not the XmlReader; warnings and
        /// errors are logged the same way and neither stops the parse.
        /// </summary>
        void ValidationCallBack(object sender, ValidationEventArgs e)
        {
            DirectoryInfo dir = new DirectoryInfo((string)sender);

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
            Document document = new Document();
            // Copies matching top-level properties onto the document before the catalog tree is
            // built.
            this.ReadProperties(gczjwj, document);
            // The catalog tree: the project, its unit projects (DWGC), their sections (FBGC) and
            // the bill items (QDXM) of each section, numbered in file order.
            Catalog root = new Catalog { MC = gczjwj.GCMC, BH = gczjwj.GCBH, Path = gczjwj.GCMC, Document = document, Catalogs = new List<Catalog>(), XmItems = new List<XmItem>() };
            // Missing arrays in the XML come through as null and are treated as empty throughout
            // this method.
            DWGC[] dwgcs = gczjwj.DWGC ?? new DWGC[0];
            for (int i = 0; i < dwgcs.Length; i++)
            {
                DWGC dwgc = dwgcs[i];
                string dwPath = dwgc.DWGCMC;
                // Position is the 1-based index among units, so the second DWGC gets "2".
                Catalog dw = ParseCatalog(dwgc, dwPath, (i + 1).ToString());
                dw.BH = dwgc.BH;
                dw.MC = dwgc.DWGCMC;
                dw.Path = dwPath;
                dw.Owner = root;
                dw.Document = document;
                dw.Catalogs = new List<Catalog>();
                dw.XmItems = new List<XmItem>();
                root.Catalogs.Add(dw);
                // Section paths join names with "/", e.g. unit "A" and section "B" give "A/B".
                FBGC[] fbgcs = dwgc.FBGC ?? new FBGC[0];
                for (int j = 0; j < fbgcs.Length; j++)
                {
                    FBGC fbgc = fbgcs[j];
                    string fbPath = dwPath + "/" + fbgc.FBGCMC;
                    // Items can hold several element types; only QDXM entries become bill items,
                    // and their count is what is passed as the section's count.
                    QDXM[] qdxms = (fbgc.Items ?? new object[0]).OfType<QDXM>().ToArray();
                    Catalog fb = ParseCatalog(fbgc, fbPath, qdxms.Length.ToString(), (j + 1).ToString());
                    fb.MC = fbgc.FBGCMC;
                    fb.Path = fbPath;
                    fb.GCHJ = fbgc.FBGCFHJ;
                    fb.Owner = dw;
                    fb.Document = document;
                    fb.Catalogs = new List<Catalog>();
                    fb.XmItems = new List<XmItem>();
                    dw.Catalogs.Add(fb);
                    for (int k = 0; k < qdxms.Length; k++)
                    {
                        QDXM qdxm = qdxms[k];
                        // The parent is the section catalog's Id; Count is GCSL turned into a
                        // string and parsed back to a decimal, and ItemOrderNumber is the 1-based
                        // index within the section.
                        XmItem xmItem = ParseXmItem(qdxm, fb.Id, Convert.ToString(qdxm.GCSL), (k + 1).ToString());
                        // Mapping runs first so the explicit SL and DJ assignments below take
                        // precedence over anything it copied for those properties.
                        this.ReadProperties(qdxm, xmItem);
                        xmItem.SL = qdxm.GCSL;
                        xmItem.DJ = qdxm.ZHDJ;
                        xmItem.Catalog = fb;
                        xmItem.CatalogPath = fbPath;
                        // The item's rations (DEZM), under it in file order.
                        xmItem.XmItems = new List<XmItem>();
                        DEZM[] dezms = qdxm.DEZM ?? new DEZM[0];
                        for (int m = 0; m < dezms.Length; m++)
                        {
                            // Each ration is parented to the bill item's Id and numbered 1, 2, …
                            // within that item.
                            XmItem de = ParseXmItem(dezms[m], xmItem.Id, (m + 1).ToString());
                            de.BH = dezms[m].DEBM;
                            de.MC = dezms[m].DEMC;
                            de.DW = dezms[m].JLDW;
                            de.SL = dezms[m].GCSL;
                            de.DJ = dezms[m].ZHDJ;
                            de.HJ = dezms[m].HJ;
                            xmItem.AddXmItem(de);
                        }
                        fb.XmItems.Add(xmItem);
                    }
                }
                // The unit's fee rows (单位工程费用/FYXM), sub-rows after their row.
                dw.Fyitems = new List<FyItemTable>();
                // Rows come out flattened in pre-order, e.g. row 1 with children 1.1 and 1.2
                // followed by row 2 gives 1, 1.1, 1.2, 2.
                AddFyItems(dw.Fyitems, dwgc.FYXM);
                // The unit's main materials (主要材料设备/ZYCL): its ClItems, each priced at its
                // reviewed price where one is given, else at its submitted one.
                dw.ClItems = new List<ClItem>();
                // A unit without a ZYCLSB element, or with one that has no ZYCL entries, simply
                // gets an empty ClItems list.
                CLXX[] clxxs = (dwgc.ZYCLSB == null ? null : dwgc.ZYCLSB.ZYCL) ?? new CLXX[0];
                foreach (CLXX clxx in clxxs)
                {
                    ClItem clItem = ParseClItem(clxx);
                    clItem.CatalogId = dw.Id;
                    clItem.DWGCMC = dw.MC;
                    // A reviewed price of 0 counts as absent: SQDJ 12.5 with SHDJ 0 gives DJ 12.5,
                    // while SHDJ 11 gives DJ 11.
                    clItem.DJ = clItem.SHDJ != 0 ? clItem.SHDJ : clItem.SQDJ;
                    dw.ClItems.Add(clItem);
                }
            }
            // The root is handed to the document only after the whole tree below it is filled in.
            document.SetRootCatalog(root);
            return document;
        }

        /// <summary>
        /// Reads an exchange file (or any element of it) from path.
        /// </summary>
        public static T ReadFromDocument<T>(string path)
        {
            // Generic counterpart of Parse with no validation, logging or tree building;
            // exceptions reach the caller.
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read))
            {
                return QB.Core.XMLSerializer.Default.Deserialize<T>(stream);
            }
        }

        /// <summary>
        /// Writes root to path as an exchange file, replacing the file there.
        /// </summary>
        public static void WriteToDocument<T>(T root, string path)
        {
            // File.Create truncates an existing file, so the old content is lost even if
            // serialization then fails.
            using (FileStream stream = File.Create(path))
            {
                QB.Core.XMLSerializer.Default.Serialize(root, stream);
            }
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
            // Post-increment: the first catalog built by a fresh instance gets 0, the next 1.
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

            // path is not read here; ParseDocument sets Path, BH, MC, Owner and the child lists on
            // the returned catalog itself.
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
            // path and count are not read; the caller fills in name, path, total and owner.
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
            // Same as the FBGC builder, except that the catalog is flagged as a measures section.
            var catalog = new Catalog();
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
            // count must parse as a decimal, otherwise Convert.ToDecimal throws and the whole
            // parse returns null.
            var xmItem = new XmItem();
            xmItem.Type = "xmlb";
            xmItem.ParentId = ParentId;
            xmItem.ItemOrderNumber = position;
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
            // Ration items carry no Count; their quantities are set by the caller.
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
            // Only sets type and parent; no data is copied from xhl.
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
            // Only sets type and parent; no data is copied from phb.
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
            // ParentId 0 and JE 0 are placeholders; ParseDocument links the item to its unit
            // through CatalogId instead.
            var item = new ClItem();
            item.ParentId = 0;

            item.BH = clxx.BH;
            item.MC = clxx.MC;
            item.GG = clxx.GG;
            item.DW = clxx.DW;
            //money
            item.SQDJ = Convert.ToDecimal(clxx.SQDJ);
            // SHDJ is optional; when absent it keeps its initial value, which ParseDocument then
            // treats as "no reviewed price".
            if (!String.IsNullOrEmpty(clxx.SHDJ))
                item.SHDJ = Convert.ToDecimal(clxx.SHDJ);
            //res
            item.SL = Convert.ToDecimal(clxx.SL);
            item.JE = 0;
            item.IsZgj = clxx.IsZG;
            return item;
        }

        #endregion

        #region other

        /// <summary>
        /// 解析节点属性
        /// </summary>
        /// <typeparam name="T">输入节点类型</typeparam>
        /// <typeparam name="TResult">转换后节点类型</typeparam>
        /// <param name="entry"></param>
        /// <param name="output"></param>
        private void ReadProperties<T, TResult>(T entry, TResult output)
        {
            // Property copying between the two types is left to Helper.EntityMapping; this wrapper
            // only fixes the argument order.
            Helper.EntityMapping(entry, output);
        }


        /// <summary>
        /// Recurses into each row's FYXM1 sub-rows right after adding the row itself, so children
        /// always follow their parent in rows.
        /// </summary>
        private static void AddFyItems(List<FyItemTable> rows, FYXM[] fyxms)
        {
            foreach (FYXM fyxm in fyxms ?? new FYXM[0])
            {
                rows.Add(new FyItemTable { XH = fyxm.XH, XMMC = fyxm.XMMC, JE = fyxm.JE, JSBF = fyxm.JSBF });
                AddFyItems(rows, fyxm.FYXM1);
            }
        }

        /// <summary>
        /// 构建费用信息
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="dwgc"></param>
        private void GetfyByZC(Dictionary<string, decimal> dict, DWGC dwgc)
        {
        }

        #endregion


        #endregion
        /// <summary>
        /// IF NOT EXISTS makes the statement harmless to run again; Name is the key, so one row is
        /// stored per template name.
        /// </summary>
        public string GenerateTemplateSql()
        {
            return "CREATE TABLE IF NOT EXISTS Template (Name TEXT PRIMARY KEY, Xml TEXT)";
        }
    }
}
