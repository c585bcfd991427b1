/*
 * Keeps a cost template as LINQ to XML trees and writes them to disk, with a second set of edit
 * methods built on an XmlDocument. The constructor fills the static rootE and path. Most edits
 * then end in Save, which either writes rootE to path or adds a marker element, and then always
 * runs Refresh. Several insert methods instead load the CostTemplate.xmlt file under one.AppPath
 * into a local tree, change it, save it, and then call Save on the static state. Lookups match
 * elements by the value of their first attribute rather than by element name.
 */
using RaldaZa.QD2013.Data.Core.Primitives.IO;
using RaldaZa.QD2013.Data.Core.Template.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// All instances share rootE and path because both are static, so the most recently constructed
    /// instance decides which tree and file every instance edits. XmlDoc is per-instance state that
    /// only CreateCostTemplate, Add and Insert(List, XmlElement) read. It must be assigned before
    /// those run, because CreateCostTemplate imports into it.
    /// </summary>
    public class CostRationTemplateBll
    {
        /// <summary>
        /// 成本定额xml对象集合
        /// </summary>
        private XmlDocument xmlDoc;
        /// <summary>
        /// 成本定额xml对象集合
        /// </summary>
        public XmlDocument XmlDoc
        {
            get { return xmlDoc; }
            set { xmlDoc = value; }
        }
        /// <summary>
        /// This is the shared tree that most methods query and that Save and Refresh write to path;
        /// every constructor call replaces it.
        /// </summary>
        private static XElement rootE;
        /// <summary>
        /// Save and Refresh load from or write to this file. Its file name without extension also
        /// prefixes the IDs built in Insert(columns) and Insert(parentId, columns).
        /// </summary>
        private static string path;
        /// <summary>
        /// 初始化数据
        /// </summary>
        public CostRationTemplateBll(string fpath)
        {
            path = fpath;
            DirectoryInfo theFolder = new DirectoryInfo(Path.GetDirectoryName(path));
            //遍历文件
            foreach (FileInfo NextFile in theFolder.GetFiles())
            {
                // The match is an exact, case-sensitive string compare against FileInfo.FullName,
                // so path must be passed in the same absolute form. A relative or differently
                // cased path finds no file, and the default tree is used instead.
                if (NextFile.FullName == path)
                {

                    // An existing file is loaded into rootE, and the constructor returns before
                    // any default tree is built.
                    rootE = XElement.Load(path);
                    return;
                }
            }
            // Without a match the default tree exists only in memory until Save, Refresh or
            // ImportTemplate writes rootE to path.
            rootE = CreateCostRationTemplate();
        }
        /// <summary>
        /// 创建成本定额模板对象
        /// </summary>
        /// <returns></returns>
        private XElement CreateCostRationTemplate()
        {
            // Builds a Template root with a temp_show child and a sibling Node child, each with
            // its own fresh GUID ID. In both children the first attribute is 序号, and that matters
            // because the lookups in this class compare FirstAttribute.Value.
            XElement xmlElement = new XElement("Template",
                new XElement("temp_show",
            new XAttribute("序号", ""),
            new XAttribute("ID", Guid.NewGuid().ToString()),
            new XAttribute("编号", "定额-子目"),
            new XAttribute("显示前缀", "G{*}.T{row_id4}."),
            new XAttribute("显示后缀", ""),
            new XAttribute("显示次序", "010"),
            new XAttribute("名称", ""),
            new XAttribute("计算基础", ""),
            new XAttribute("费率", ""),
            new XAttribute("级数", ""),
            new XAttribute("计算公式", ""),
            new XAttribute("金额", ""),
            new XAttribute("计算格式", ""),
            new XAttribute("备注", ""),
            new XAttribute("隐藏行", ""),
            new XAttribute("计算值公式", ""),
            new XAttribute("隐藏列", ""),
            new XAttribute("母节点", false),
            new XAttribute("数据集", "定额-子目"),
            new XAttribute("Text", "定额-子目"),
              new XAttribute("ImageIndex", 3)),
               new XElement("Node",
            new XAttribute("序号", ""),
            new XAttribute("基数纵坐标", "ROW1，ROW2"),
            new XAttribute("基数横坐标", "COL1，COL2"),
            new XAttribute("可汇总值", false),
            new XAttribute("ID", Guid.NewGuid().ToString()),
            new XAttribute("类型", "ROW1"),
            new XAttribute("ImageIndex", 4)));
            System.Xml.Linq.XAttribute item = new System.Xml.Linq.XAttribute("项目", "定额-子目 默认模板");
            System.Xml.Linq.XAttribute AppPath = new System.Xml.Linq.XAttribute("Text", "定额-子目 默认模板");
            System.Xml.Linq.XAttribute Image = new System.Xml.Linq.XAttribute("ImageIndex", 0);
            // These three attributes go on the Template root itself, after its children were
            // built. The root's ImageIndex is 0, while its children use 3 and 4.
            xmlElement.Add(item, AppPath, Image);
            return xmlElement;
        }
        /// <summary>
        /// 有效性测试
        /// </summary>
        /// <returns></returns>
        public bool IsValidate()
        {
            try
            {
                // The file is read fresh into a local rootE that shadows the static field, so the
                // answer reflects what is on disk, not the tree in memory.
                XElement rootE = XElement.Load(one.AppPath + @"\Setting\CostTemplate.xmlt");
                // Returns true when the single element whose first attribute value is temp_show
                // has at least one child element.
                return (from item in rootE.Elements()
                        where item.FirstAttribute.Value == "temp_show"
                        select item).SingleOrDefault<XElement>()
                                     .Elements()
                                     .Count() > 0;
            }
            catch
            {
                // Any failure is reported as true rather than false. That includes a missing file,
                // no matching element (null from SingleOrDefault), or two matches.
                return true;
            }
        }
        /// <summary>
        /// Builds a temp_show row with a child Node in a throwaway XmlDocument loaded from the
        /// CostTemplate.xmlt file. It returns a deep copy imported into XmlDoc that is not yet
        /// attached anywhere. Attributes is read by position and needs at least 34 entries, because
        /// index 33 is the highest used; a shorter list throws ArgumentOutOfRangeException. Index 1
        /// feeds 编号, 数据集 and Text alike.
        /// </summary>
        private XmlElement CreateCostTemplate(List<string> Attributes)
        {
            // This local xmlDoc shadows the field of the same name. The nodes below are created in
            // it and belong to it until they are imported into XmlDoc.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(one.AppPath + @"\Setting\CostTemplate.xmlt");
            XmlElement xmlElement = xmlDoc.CreateElement("temp_show");
            xmlElement.SetAttribute("序号", "");
            xmlElement.SetAttribute("ID", Guid.NewGuid().ToString());
            xmlElement.SetAttribute("编号", Attributes[1]);
            // Example: Attributes[6] = "010" and Attributes[8] = "3" give 显示前缀 "G{010}.T{3}.".
            // Index 6 also becomes 显示次序.
            xmlElement.SetAttribute("显示前缀", "G{" + Attributes[6] + "}.T{" + Attributes[8] + "}.");
            // A value of "0" gives just "."; any other value is appended after a dot, so "2" gives
            // ".2".
            xmlElement.SetAttribute("显示后缀", Attributes[5] == "0" ? "." : "." + Attributes[5]);
            xmlElement.SetAttribute("显示次序", Attributes[6]);
            xmlElement.SetAttribute("名称", Attributes[3]);
            xmlElement.SetAttribute("计算基础", Attributes[22]);
            xmlElement.SetAttribute("费率", Attributes[16]);
            xmlElement.SetAttribute("级数", Attributes[17]);
            xmlElement.SetAttribute("计算公式", Attributes[27]);
            xmlElement.SetAttribute("金额", Attributes[12]);
            // 计算格式 is fixed to F2 here, while the LINQ-based inserts use F4.
            xmlElement.SetAttribute("计算格式", "F2");
            xmlElement.SetAttribute("备注", Attributes[19]);
            xmlElement.SetAttribute("隐藏行", "");
            xmlElement.SetAttribute("计算值公式", Attributes[33]);
            xmlElement.SetAttribute("隐藏列", "");
            // Only the exact string "True" yields "true"; "true" or "1" both give "false".
            xmlElement.SetAttribute("母节点", Attributes[11] == "True" ? "true" : "false");
            xmlElement.SetAttribute("数据集", Attributes[1]);
            xmlElement.SetAttribute("Text", Attributes[1]);
            xmlElement.SetAttribute("ImageIndex", "3");

            // The Node child has the same fixed 基数纵坐标 and 基数横坐标 values and a fresh GUID, matching
            // the shape of the LINQ-built rows.
            XmlElement xmlNodeElement = xmlDoc.CreateElement("Node");
            xmlNodeElement.SetAttribute("序号", "");
            xmlNodeElement.SetAttribute("基数纵坐标", "ROW1，ROW2");
            xmlNodeElement.SetAttribute("基数横坐标", "COL1，COL2");
            xmlNodeElement.SetAttribute("可汇总值", "false");
            xmlNodeElement.SetAttribute("ID", Guid.NewGuid().ToString());
            xmlNodeElement.SetAttribute("类型", "ROW1");

            // ImageIndex is created as a separate XmlAttribute and appended, which places it last
            // on Node, after 类型.
            XmlAttribute Image = xmlDoc.CreateAttribute("ImageIndex");
            Image.Value = "4";

            xmlNodeElement.Attributes.Append(Image);

            xmlElement.AppendChild(xmlNodeElement);
            // ImportNode with deep set to true is needed because nodes created in the local
            // document cannot be inserted into XmlDoc. Calling it while XmlDoc is unset throws
            // NullReferenceException.
            return (XmlElement)XmlDoc.ImportNode(xmlElement, true);
        }
        /// <summary>
        /// 顶级
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public XmlElement Add(List<string> attributes)
        {
            // The new row is appended under the document's Template/result path. SelectSingleNode
            // returns null when the root is not Template or has no direct result child, and the
            // AppendChild call then throws.
            XmlElement xmlElement = this.CreateCostTemplate(attributes);
            XmlNode xmlResultNode = XmlDoc.SelectSingleNode("Template/result");
            XmlNode xmlNode = xmlResultNode.AppendChild(xmlElement);
            // Save works on the static rootE and path; nothing in this class writes XmlDoc.
            this.Save();
            return xmlElement;
        }
        /// <summary>
        /// 根据父id得到父节点元素
        /// </summary>
        /// <param name="attributes"></param>
        /// <param name="parentElement"></param>
        /// <returns></returns>
        public XmlElement AddByParentId(List<string> attributes, XmlElement parentElement)
        {
            XmlElement xmlElement = this.CreateCostTemplate(attributes);
            // GetElementsByTagName counts result elements at any depth below parentElement.
            // SelectSingleNode("result") in the first branch takes only a direct child, so a
            // result that exists only deeper yields null there.
            var xelist = parentElement.GetElementsByTagName("result");

            if (xelist.Count > 0)
            {
                XmlNode xmlResultNode = parentElement.SelectSingleNode("result");
                XmlNode xmlNode = xmlResultNode.AppendChild(xmlElement);
                this.Save();
            }
            else
            {
                // Without a result, one is created with TemplateID 1 and appended as the last
                // child of parentElement. parentElement must belong to XmlDoc, because xmlElement
                // was imported there and AppendChild rejects nodes from another document.
                XmlElement xmlResultNode = parentElement.OwnerDocument.CreateElement("result");
                xmlResultNode.SetAttribute("TemplateID", "1");
                parentElement.AppendChild(xmlResultNode);

                XmlNode xmlNode = xmlResultNode.AppendChild(xmlElement);
                this.Save();

            }
            // The returned element is the live node now in the tree, so later edits to it change
            // the document.
            return xmlElement;

        }
        /// <summary>
        /// 根据id得到父节点元素
        /// </summary>
        /// <param name="attributes"></param>
        /// <param name="selectElement"></param>
        /// <returns></returns>
        public XmlElement Insert(List<string> attributes, XmlElement selectElement)
        {
            // CreateCostTemplate runs before anything is checked, so the CostTemplate.xmlt file
            // and XmlDoc must be available on every call.
            XmlElement xmlElement = this.CreateCostTemplate(attributes);
            var xelist = selectElement.GetElementsByTagName("result");

            if (xelist.Count > 0)
            {

                XmlNode xmlResultNode = selectElement.SelectSingleNode("result");
                // Inserting before the first child puts the new row at the top of an existing
                // result. On an empty result FirstChild is null, and InsertBefore then appends.
                XmlNode xmlNode = xmlResultNode.InsertBefore(xmlElement, xmlResultNode.FirstChild);
                this.Save();
            }
            else
            {
                // Here the container is created through XmlDoc rather than through the element's
                // OwnerDocument, so selectElement must be in XmlDoc for both AppendChild calls to
                // succeed.
                XmlElement xmlResultNode = XmlDoc.CreateElement("result");
                xmlResultNode.SetAttribute("TemplateID", "1");
                selectElement.AppendChild(xmlResultNode);

                XmlNode xmlNode = xmlResultNode.AppendChild(xmlElement);
                this.Save();

            }
            return xmlElement;

        }
        /// <summary>
        /// 从模板中删除指定节点
        /// </summary>
        /// <param name="selectElement"></param>
        /// <returns></returns>
        public bool Delete(XmlElement selectElement)
        {

            // RemoveChild needs a parent; a detached element has a null ParentNode and throws. The
            // method returns true whenever no exception occurs.
            XmlNode xmlNode = selectElement.ParentNode.RemoveChild(selectElement);
            this.Save();
            return true;

        }
        /// <summary>
        /// 粘贴，从模板中的粘贴节点（selectElement）后面添加pasteElement节点
        /// </summary>
        /// <param name="pasteElement"></param>
        /// <param name="selectElement"></param>
        /// <returns></returns>
        public XmlElement Paste(XmlElement pasteElement, XmlElement selectElement)
        {

            // InsertAfter places pasteElement as the next sibling of selectElement. If
            // pasteElement is already in the same document it is moved, not copied, so the caller
            // must clone it to keep the original in place.
            XmlNode xmlNode = selectElement.ParentNode.InsertAfter(pasteElement, selectElement);
            this.Save();
            return pasteElement;

        }
        /// <summary>
        /// 准备添加一个成本节点
        /// </summary>
        public string Insert()
        {
            // An empty dictionary has no ID key, so the new row gets a fresh GUID.
            return this.Insert(new Dictionary<string, string>());
        }
        /// <summary>
        /// 添加一个成本节点
        /// </summary>
        /// <param name="columns">插入的值</param>
        public string Insert(Dictionary<string, string> columns)
        {
            // Looks in the static rootE for the one direct child whose first attribute value is
            // temp_show; two such children make SingleOrDefault throw.
            XElement fp = (from item in rootE.Elements()
                           where item.FirstAttribute.Value == "temp_show"
                           select item).SingleOrDefault<XElement>();
            // A caller-supplied ID wins. The default dictionary comparer is case-sensitive, so a
            // key spelled "id" is ignored.
            string codeid = columns.ContainsKey("ID") ? columns["ID"] : Guid.NewGuid().ToString();
            // The stored ID is the static path's file name without extension plus codeid. For a
            // path ending in Cost.xml and codeid abc the ID is Costabc, while the method returns
            // only abc. The row carries its own empty result, so children can later be added under
            // it.
            XElement newnode = new XElement("temp_show",
              new XAttribute("序号", ""), new XAttribute("编号", "NewItem"),
              new XAttribute("ID", Path.GetFileNameWithoutExtension(path) + codeid),
              new XAttribute("显示前缀", "T{row_id4}."),
              new XAttribute("显示后缀", ""),
              new XAttribute("显示次序", "010"),
              new XAttribute("名称", ""),
              new XAttribute("计算基础", "PP1.T4"),
              new XAttribute("费率", ""),
              new XAttribute("级数", "0"),
              new XAttribute("计算值公式", " [&0.{}&] "),
              new XAttribute("公式", ""),
              new XAttribute("金额", "{(0.T4..-0.T4)}"),
              new XAttribute("计算格式", "F4"),
              new XAttribute("备注", ""),
              new XAttribute("隐藏行", ""),
              new XAttribute("隐藏列", ""),
               new XAttribute("ImageIndex", 4),
                   new XAttribute("母节点", true),
              new XAttribute("数据集", "Core"),
              new XAttribute("Text", "Core"),
              new XElement("Node", new XAttribute("序号", ""),
                                new XAttribute("基数纵坐标", "ROW1，ROW2"),
                                new XAttribute("基数横坐标", "COL1，COL2"),
                                new XAttribute("可汇总值", false),
                                new XAttribute("ID", Guid.NewGuid().ToString()),
                                new XAttribute("类型", "ROW1"),
                                new XAttribute("ImageIndex", 4)), new XElement("result", new XAttribute("TemplateID", "1")));
            // The container is found by element name, unlike the first-attribute lookup used for
            // fp. It is created once and reused by later inserts.
            if (fp.Element("result") == null)
                fp.Add(new XElement("result", new XAttribute("TemplateID", "1")));
            fp.Element("result").Add(newnode);
            // Save runs after the in-memory add. Depending on rootE, it either writes the file or
            // only adds a temp_show_index marker, and then it runs Refresh.
            this.Save();
            // Returns the new node's codeid, and throws if fp is null.
            return codeid;
        }
        /// <summary>
        /// Forwards to the two-argument overload with no columns, so the new row gets a fresh GUID.
        /// </summary>
        public string InsertAt(string id)
        {
            return this.InsertAt(id, new Dictionary<string, string>());
        }
        public string InsertAt(string id, Dictionary<string, string> columns)
        {

            // This local path shadows the static one, so the ID prefix below is "CostTemplate".
            // This file's contents are loaded into a local tree, which is written back below.
            string path = one.AppPath + @"\Setting\CostTemplate.xmlt";

            XElement rootE = XElement.Load(path);
            // fp is the direct child whose first attribute value is temp_show, and results is fp's
            // child whose first attribute value is result. Both are found by attribute value, not
            // element name, and a child with no attributes makes the lambda throw on
            // FirstAttribute.
            XElement fp = (from item in rootE.Elements()
                           where item.FirstAttribute.Value == "temp_show"
                           select item).SingleOrDefault<XElement>();
            XElement results = fp.Elements()
                                 .SingleOrDefault<XElement>(a => a.FirstAttribute.Value == "result");
            XElement el = results.Elements()
                                 .SingleOrDefault<XElement>(a =>
                                                             {
                                                                 XAttribute attribute = a.Attribute("ID");
                                                                 return attribute != null && attribute.Value == id;
                                                             });
            string codeid = columns.ContainsKey("ID") ? columns["ID"] : Guid.NewGuid().ToString();
            // Unlike Insert(columns), this row has no nested result element; InsertChild creates
            // one the first time it adds a child under it.
            XElement newnode = new XElement("temp_show",
               new XAttribute("序号", ""), new XAttribute("编号", "NewItem"),
              new XAttribute("ID", Path.GetFileNameWithoutExtension(path) + codeid),
              new XAttribute("显示前缀", "T{row_id4}."),
              new XAttribute("显示后缀", ""),
              new XAttribute("显示次序", "010"),
              new XAttribute("名称", ""),
              new XAttribute("计算基础", "PP1.T4"),
              new XAttribute("费率", ""),
              new XAttribute("级数", "0"),
              new XAttribute("计算值公式", " [&0.{}&] "),
              new XAttribute("公式", ""),
              new XAttribute("金额", "{(0.T4..-0.T4)}"),
              new XAttribute("计算格式", "F4"),
              new XAttribute("备注", ""),
              new XAttribute("隐藏行", ""),
              new XAttribute("隐藏列", ""),
               new XAttribute("数据集", "Core"),
              new XAttribute("母节点", true),
              new XAttribute("Text", "Core"),
                new XAttribute("ImageIndex", 4),
              new XElement("Node", new XAttribute("序号", ""),
                                new XAttribute("基数纵坐标", "ROW1，ROW2"),
                                new XAttribute("基数横坐标", "COL1，COL2"),
                                new XAttribute("可汇总值", false),
                                new XAttribute("ID", Guid.NewGuid().ToString()),
                                new XAttribute("类型", "ROW1"),
                             new XAttribute("ImageIndex", 4)));
            // AddFirst puts the new row before every existing row in results.
            results.AddFirst(newnode);
            // This writes the local tree to the CostTemplate.xmlt path. The this.Save call that
            // follows acts on the static rootE and path, not on this tree.
            rootE.Save(path);
            this.Save();
            return codeid;
        }
        /// <summary>
        /// Forwards with no columns, so the new row gets a fresh GUID.
        /// </summary>
        public string InsertAfter(string id)
        {
            return this.InsertAfter(id, new Dictionary<string, string>());
        }
        public string InsertAfter(string id, Dictionary<string, string> columns)
        {
            // Uses the same file and the same local shadowing of path and rootE as InsertAt.
            string path = one.AppPath + @"\Setting\CostTemplate.xmlt";

            XElement rootE = XElement.Load(path);
            XElement fp = (from item in rootE.Elements()
                           where item.FirstAttribute.Value == "temp_show"
                           select item).SingleOrDefault<XElement>();
            XElement results = fp.Elements()
                                 .SingleOrDefault<XElement>(a => a.FirstAttribute.Value == "result");
            // el is the row in results whose ID attribute equals id. Rows without an ID are
            // skipped by the null check, and two rows with the same ID make SingleOrDefault throw.
            XElement el = results.Elements()
                                 .SingleOrDefault<XElement>(a =>
                                                             {
                                                                 XAttribute attribute = a.Attribute("ID");
                                                                 return attribute != null && attribute.Value == id;
                                                             });
            string codeid = columns.ContainsKey("ID") ? columns["ID"] : Guid.NewGuid().ToString();

            // The stored ID and the returned codeid differ by the local file name prefix. A later
            // search by ID needs the prefixed form.
            XElement newnode = new XElement("temp_show",
                       new XAttribute("序号", ""), new XAttribute("编号", "NewItem"),
                        new XAttribute("ID", Path.GetFileNameWithoutExtension(path) + codeid),
                        new XAttribute("显示前缀", "T{row_id4}."),
                        new XAttribute("显示后缀", ""),
                        new XAttribute("显示次序", "010"),
                        new XAttribute("名称", ""),
                        new XAttribute("计算基础", "PP1.T4"),
                        new XAttribute("费率", ""),
                        new XAttribute("级数", "0"),
                        new XAttribute("计算值公式", " [&0.{}&] "),
                        new XAttribute("公式", ""),
                        new XAttribute("金额", "{(0.T4..-0.T4)}"),
                        new XAttribute("计算格式", "F4"),
                        new XAttribute("备注", ""),
                        new XAttribute("隐藏行", ""),
                        new XAttribute("隐藏列", ""),
                         new XAttribute("ImageIndex", 4),
                         new XAttribute("母节点", true),
                        new XAttribute("Text", "Core"),
                        new XAttribute("数据集", "Core"),
                        new XElement("Node", new XAttribute("序号", ""),
                                          new XAttribute("基数纵坐标", "ROW1，ROW2"),
                                          new XAttribute("基数横坐标", "COL1，COL2"),
                                          new XAttribute("可汇总值", false),
                                          new XAttribute("ID", Guid.NewGuid().ToString()),
                                          new XAttribute("类型", "ROW1"),
                                          new XAttribute("ImageIndex", 4)));
            // With a match, the new node becomes that node's next sibling. Without one, it becomes
            // the last child of the results element.
            if (el != null)
                el.AddAfterSelf(newnode);
            else
                results.Add(newnode);
            // The local tree is written before Save runs on the static state.
            rootE.Save(path);
            this.Save();
            return codeid;
        }
        /// <summary>
        /// Forwards with no columns, so the new row gets a fresh GUID.
        /// </summary>
        public string Insert(string parentId)
        {
            return this.Insert(parentId, new Dictionary<string, string>());
        }
        public string Insert(string parentId, Dictionary<string, string> columns)
        {
            // Works on the static rootE, unlike InsertChild, which reads the file.
            XElement fpath = (from item in rootE.Elements()
                              where item.FirstAttribute.Value == "temp_show"
                              select item).SingleOrDefault<XElement>();
            // fp is a row inside any child of fpath whose first attribute value is result, matched
            // by its ID. A row there with no ID attribute makes .Value throw. No match leaves fp
            // null, and the next line then throws.
            XElement fp = (from item in fpath.Elements()
                           where item.FirstAttribute.Value == "result"
                           from it in item.Elements()
                           where it.Attribute("ID").Value == parentId
                           select it).SingleOrDefault<XElement>();
            string codeid = columns.ContainsKey("ID") ? columns["ID"] : Guid.NewGuid().ToString();

            // The parent's result is found by element name and created with TemplateID 1 on first
            // use, so repeated calls append siblings in order. Unlike the other inserts, this row
            // stores " [&0.{}&] " in 公式 and leaves 计算值公式 empty.
            if (fp.Element("result") == null)
                fp.Add(new XElement("result", new XAttribute("TemplateID", "1")));
            (fp.Element("result")).Add(new XElement("temp_show",
                new XAttribute("序号", ""),
                new XAttribute("ID", Path.GetFileNameWithoutExtension(path) + codeid),
                new XAttribute("编号", "NewItem"),
                new XAttribute("显示前缀", "T{row_id4}."),
                new XAttribute("显示后缀", ""),
                new XAttribute("显示次序", "010"),
                new XAttribute("名称", ""),
                new XAttribute("计算基础", "PP1.T4"),
                new XAttribute("费率", ""),
                new XAttribute("级数", "0"),
                new XAttribute("公式", " [&0.{}&] "),
                new XAttribute("计算值公式", ""),
                new XAttribute("金额", "{(0.T4..-0.T4)}"),
                new XAttribute("计算格式", "F4"),
                new XAttribute("备注", ""),
                new XAttribute("隐藏行", ""),
                new XAttribute("隐藏列", ""),
                new XAttribute("Text", "Core"),
                 new XAttribute("ImageIndex", 4),
                                new XAttribute("母节点", true),
                                new XAttribute("数据集", "Core"),
                new XElement("Node",
                    new XAttribute("序号", ""),
                    new XAttribute("基数纵坐标", "ROW1，ROW2"),
                    new XAttribute("基数横坐标", "COL1，COL2"),
                    new XAttribute("可汇总值", false),
                    new XAttribute("ID", Guid.NewGuid().ToString()),
                    new XAttribute("类型", "ROW1"),
                    new XAttribute("ImageIndex", 4)), new XElement("result", new XAttribute("TemplateID", "1")
                    )));
            this.Save();
            // The return value is the last attribute of the parent fp, not codeid. For a parent
            // built by Insert(columns) or InsertAfter that is Core. For one built by InsertAt it
            // is ImageIndex, giving 4, unless attributes were added to the parent since.
            return fp.LastAttribute.Value;
        }
        /// <summary>
        /// Forwards with no columns, so the new child gets a fresh GUID.
        /// </summary>
        public string InsertChild(string id)
        {
            return this.InsertChild(id, new Dictionary<string, string>());
        }
        public string InsertChild(string id, Dictionary<string, string> columns)
        {
            // path and rootE are local and loaded from the CostTemplate.xmlt file, so the static
            // tree is not changed here. The row lookup mirrors Insert(parentId, columns).
            string path = one.AppPath + @"\Setting\CostTemplate.xmlt";
            XElement rootE = XElement.Load(path);
            XElement fpath = (from item in rootE.Elements()
                              where item.FirstAttribute.Value == "temp_show"
                              select item).SingleOrDefault<XElement>();
            XElement fp = (from item in fpath.Elements()
                           where item.FirstAttribute.Value == "result"
                           from it in item.Elements()
                           where it.Attribute("ID").Value == id
                           select it).SingleOrDefault<XElement>();
            string codeid = columns.ContainsKey("ID") ? columns["ID"] : Guid.NewGuid().ToString();

            // The new child is a leaf: 母节点 is false, ImageIndex is 9 and it has no nested result,
            // unlike the rows made by Insert(parentId, columns).
            if (fp.Element("result") == null)
                fp.Add(new XElement("result", new XAttribute("TemplateID", "1")));
            (fp.Element("result")).Add(new XElement("temp_show",
                            new XAttribute("序号", ""),
                             new XAttribute("ID", Path.GetFileNameWithoutExtension(path) + codeid),
                             new XAttribute("编号", "NewItem"),
                            new XAttribute("显示前缀", "T{row_id4}."),
                            new XAttribute("显示后缀", ""),
                            new XAttribute("显示次序", "010"),
                            new XAttribute("名称", ""),
                            new XAttribute("计算基础", "PP1.T4"),
                            new XAttribute("费率", ""),
                            new XAttribute("级数", "0"),
                            new XAttribute("计算值公式", " [&0.{}&] "),
                            new XAttribute("公式", ""),
                            new XAttribute("金额", "{(0.T4..-0.T4)}"),
                            new XAttribute("计算格式", "F4"),
                            new XAttribute("备注", ""),
                            new XAttribute("隐藏行", ""),
                            new XAttribute("隐藏列", ""),
                            new XAttribute("数据集", "Core"),
                            new XAttribute("母节点", false),
                            new XAttribute("Text", "Core"),
                             new XAttribute("ImageIndex", 9),
                new XElement("Node",
                             new XAttribute("序号", ""), new XAttribute("基数纵坐标", "ROW1，ROW2"),
                                new XAttribute("基数横坐标", "COL1，COL2"),
                                new XAttribute("可汇总值", false),
                                new XAttribute("ID", Guid.NewGuid().ToString()),
                                new XAttribute("类型", "ROW1"),
                                new XAttribute("ImageIndex", 4))));
            // The local tree is written first, and then Save acts on the static state. As in
            // Insert(parentId, columns), the return value is the parent's last attribute.
            rootE.Save(path);
            this.Save();
            return fp.LastAttribute.Value;
        }
        /// <summary>
        /// Sets one attribute on the element in the static rootE whose first attribute value is id,
        /// saves, and then applies follow-up changes chosen by fieldValue. Several branches read
        /// from element, an XML fragment parsed from the layout attribute of the first descendant
        /// whose name attribute starts with 编制说明. Every descendant of rootE must carry a name
        /// attribute, or that first query throws.
        /// </summary>
        public void Update(string fieldName, string fieldValue, string id)
        {
            var text1 = ((from item in CostRationTemplateBll.rootE.Descendants()

                          where item.Attribute("name").Value.StartsWith("编制说明")

                          select item.Attribute("layout").Value
                            )).Distinct().FirstOrDefault();

            // ele is searched among all descendants of the static tree. SingleOrDefault throws
            // when two elements share that first attribute value, and a null ele makes the update
            // below throw.
            XElement ele = (from item in CostRationTemplateBll.rootE.Descendants()
                            where item.FirstAttribute.Value == id
                            select item).SingleOrDefault<XElement>();

            // text1 must hold well-formed XML. A null text1 (no matching descendant) makes Parse
            // throw before any change is made.
            XElement element = (XElement.Parse(text1));

            string path = one.AppPath + @"\Setting\CostTemplate.xmlt";
            // This local tree shadows rootE. The write to ele below goes to the static tree, which
            // Save's Refresh step writes to path.
            XElement rootE = XElement.Load(path);

            // Attribute returns null for a missing attribute, so fieldName must already exist on
            // ele.
            ele.Attribute(fieldName).Value = fieldValue;
            rootE.Save(path);

            // Apart from the one inside the leaf 父节点 block, this is the only Save of the static
            // tree in Update. Later changes to ele's subtree stay in memory until the next Save
            // elsewhere.
            this.Save();

            // A leaf set to 父节点 gets one child with the same element name, derived from its Code
            // and DataTableName; both must exist. Code A01 with DataTableName T gives Code and
            // ClassField "A01.", ClassName and FieldValue "T", and Field "T.".
            if (ele.HasElements == false && fieldName != "FieldValue" && fieldValue == "父节点")
            {

                XElement newnode = new XElement(ele.Name, new XAttribute("Code", ele.Attribute("Code").Value + "."),
                                                                   new XAttribute("DataTableName", ele.Attribute("DataTableName").Value),
                                                                 new XAttribute("IsHaveRelationTable", false.ToString()),
                                                                 new XAttribute("isHide", false.ToString()),
                                                                 new XAttribute("hideColumn", ""),
                                                                 new XAttribute("amountStyle", "F4"),
                                                                 new XAttribute("ClassName", ele.Attribute("DataTableName").Value),
                                                                 new XAttribute("ClassField", ele.Attribute("Code").Value + "."),
                                                                 new XAttribute("GridShow", "GridShow"),
                                                                 new XAttribute("Description", ""),
                                                                 new XAttribute("ImageIndex", "11"),
                                                                 new XAttribute("FieldValue", ele.Attribute("DataTableName").Value),
                                                                 new XAttribute("Field", ele.Attribute("DataTableName").Value + "."));

                ele.Add(newnode);

                this.Save();
            }
            // When the block above has just added a child, ele now has elements. This block then
            // also runs in the same call and sets fieldName on that new child.
            if (ele.HasElements && fieldName != "FieldValue" && fieldValue == "父节点")
            {
                List<XElement> childrenElements = (from item in ele.DescendantsAndSelf()

                                                   select item).Distinct().ToList<XElement>();

                // The first entry is ele itself, so only its descendants are updated.
                childrenElements.RemoveAt(0);

                // Descendants at every depth are set, not only direct children, and
                // SetAttributeValue adds the attribute where it is missing.
                foreach (var xe in childrenElements)
                {

                    xe.SetAttributeValue(fieldName, fieldValue);

                    rootE.Save(path);

                }
            }

            // This chain is separate from the 父节点 blocks above. A fieldValue of 父节点 with a
            // fieldName other than FieldValue reaches only the final branch.
            if (fieldValue == "工料机" || fieldValue == "子目名称" || fieldValue == "单位" || fieldValue == "数量")
            {

                // Takes the text after the last dot of ele's first attribute, or the whole value
                // when there is no dot. For X.1234567 this gives 1234567, which is longer than 6,
                // so Code becomes "X.1234567." with a trailing dot.
                int pos = ele.FirstAttribute.Value.LastIndexOf(".");
                string Code = ele.FirstAttribute.Value.Substring(pos + 1);

                if (Code.Length > 6 && Code.EndsWith(".") == false)
                {
                    ele.SetAttributeValue("Code", ele.FirstAttribute.Value + ".");
                }
                List<XElement> chielements = (from item in ele.DescendantsAndSelf()

                                              select item).Distinct().ToList<XElement>();

                chielements.RemoveAt(0);
                // Both ele's parent and grandparent need a FieldValue attribute. val, the parent's
                // value, is what the layout value is compared against.
                string fval = ele.Parent.Parent.Attribute("FieldValue").Value.ToString();

                string val = ele.Parent.Attribute("FieldValue").Value.ToString();


                foreach (var xe in chielements)
                {
                    // valu reads the layout attribute named by fieldValue, for example 单位, and
                    // does not depend on xe. The comparison therefore gives the same result for
                    // every descendant, so all of them are set or none are.
                    string valu = element.Attribute(fieldValue).Value.ToString();
                    int result = string.Compare(valu, val);
                    // With fieldName Code, each descendant receives ele's current first attribute
                    // value, which already includes any dot added above.
                    if (fieldName == "Code")
                    {

                        xe.SetAttributeValue(fieldName, ele.FirstAttribute.Value);
                        rootE.Save(path);

                        continue;
                    }

                    if (result == 0)
                    {
                        xe.SetAttributeValue(fieldName, fieldValue);
                        rootE.Save(path);

                        continue;
                    }

                }

            }
            else if (fieldValue == "5位编码")
            {

                // attribute.Value is fieldValue, so this test holds only when fieldName is itself
                // 5位编码. The value then goes to ele's first child with the same element name, which
                // must exist.
                XAttribute attribute = new XAttribute(fieldName, fieldValue);

                if (attribute.Value == fieldName)
                {
                    (ele.Element(ele.Name.LocalName)).SetAttributeValue(fieldName, fieldValue);

                    return;
                }

                List<XElement> elements = (from item in ele.Ancestors()
                                           where item.Attribute("Code").Value == "CX003"
                                           select item).Distinct().ToList<XElement>();

                List<XElement> childrenElements = (from item in ele.DescendantsAndSelf()

                                                   select item).Distinct().ToList<XElement>();

                childrenElements.RemoveAt(0);

                foreach (var xe in childrenElements)
                {
                    if (fieldName == "Code")
                    {
                        xe.SetAttributeValue(fieldName, ele.FirstAttribute.Value);
                        rootE.Save(path);

                        continue;
                    }
                    // Apart from Code updates, every descendant needs fieldName present, because
                    // Attribute returns null otherwise. The new value is ZD plus the layout's 价格W,
                    // so 价格W 12 gives ZD12.
                    xe.Attribute(fieldName).Value = "ZD" + element.Attribute("价格W").Value;
                    rootE.Save(path);
                }
            }
            else if (fieldValue == "4位编码")
            {

                // type is the value of ele's attribute equal to 工料机, so it is either 工料机 or null;
                // two such attributes make SingleOrDefault throw.
                string type = ele.Attributes().Where(item => item.Value == "工料机").Select(item => item.Value).SingleOrDefault();
                if (type == null)
                {
                    XAttribute attribute = new XAttribute(fieldName, fieldValue);

                    if (attribute.Value == fieldName)
                    {
                        (ele.Element(ele.Name.LocalName)).SetAttributeValue(fieldName, fieldValue);

                        return;
                    }
                    // ele11 must exist. It is also one of ele's descendants, so the loop below
                    // overwrites the value set here, with the ZD value or, for Code, with ele's
                    // first attribute value.
                    XElement ele11 = (ele.Element(ele.Name.LocalName));

                    ele11.SetAttributeValue(fieldName, fieldValue);
                    List<XElement> elements = (from item in ele.Ancestors()
                                               where item.Attribute("Code").Value == "CX002"
                                               select item).Distinct().ToList<XElement>();

                    List<XElement> childrenElements = (from item in ele.DescendantsAndSelf()

                                                       select item).Distinct().ToList<XElement>();

                    childrenElements.RemoveAt(0);

                    foreach (var xe in childrenElements)
                    {
                        if (fieldName == "Code")
                        {
                            xe.SetAttributeValue(fieldName, ele.FirstAttribute.Value);
                            rootE.Save(path);
                            continue;
                        }
                        xe.Attribute(fieldName).Value = "ZD" + element.Attribute("价格W").Value;
                        rootE.Save(path);
                    }
                }
                else
                {
                    int pos = ele.FirstAttribute.Value.LastIndexOf(".");
                    string Code = ele.FirstAttribute.Value.Substring(pos + 1);

                    if (Code.Length > 6 && Code.EndsWith(".") == false)
                    {
                        ele.SetAttributeValue("Code", ele.FirstAttribute.Value + ".");
                    }
                    // In the 工料机 case ele itself gets the value, so ele must already have
                    // fieldName.
                    ele.Attribute(fieldName).Value = fieldValue;
                    rootE.Save(path);

                    List<XElement> chielements = (from item in ele.DescendantsAndSelf()

                                                  select item).Distinct().ToList<XElement>();

                    chielements.RemoveAt(0);
                    string fval = ele.Parent.Parent.Attribute("FieldValue").Value.ToString();

                    string val = ele.Parent.Attribute("FieldValue").Value.ToString();


                    foreach (var xe in chielements)
                    {
                        string valu = element.Attribute(fieldValue).Value.ToString();
                        int result = string.Compare(valu, val);
                        // The equality test comes before the Code test and does not depend on xe.
                        // On a match only the first descendant is set and the loop stops. Without
                        // a match, Code copies ele's first attribute value to every descendant,
                        // and other fields change nothing.
                        if (result == 0)
                        {
                            xe.SetAttributeValue(fieldName, fieldValue);
                            break;
                        }

                        if (fieldName == "Code")
                        {
                            xe.SetAttributeValue(fieldName, ele.FirstAttribute.Value);
                            rootE.Save(path);
                            continue;
                        }

                    }


                }

            }
            else if (fieldValue == "3位编码")
            {
                XAttribute attribute = new XAttribute(fieldName, fieldValue);

                if (attribute.Value == fieldName)
                {
                    (ele.Element(ele.Name.LocalName)).SetAttributeValue(fieldName, fieldValue);

                    return;
                }

                // ele111 must exist. As a descendant of ele, it has the value set here overwritten
                // by the loop below.
                XElement ele111 = (ele.Element(ele.Name.LocalName));

                ele111.SetAttributeValue(fieldName, fieldValue);

                List<XElement> elements = (from item in ele.Ancestors()
                                           where item.Attribute("Code").Value == "CX001"
                                           select item).Distinct().ToList<XElement>();

                List<XElement> childrenElements = (from item in ele.DescendantsAndSelf()
                                                   select item).Distinct().ToList<XElement>();

                childrenElements.RemoveAt(0);

                foreach (var xe in childrenElements)
                {
                    if (fieldName == "Code")
                    {
                        xe.SetAttributeValue(fieldName, ele.FirstAttribute.Value);
                        rootE.Save(path);
                        continue;
                    }
                    xe.Attribute(fieldName).Value = "ZD" + element.Attribute("价格W").Value;
                    rootE.Save(path);
                }
            }

            else if (fieldName != "FieldValue")
            {
                // This branch changes only ele's first same-named child, and only when fieldName
                // equals fieldValue; that child must exist.
                XAttribute attribute = new XAttribute(fieldName, fieldValue);

                if (attribute.Value == fieldName)
                {
                    (ele.Element(ele.Name.LocalName)).SetAttributeValue(fieldName, fieldValue);
                }
            }
        }
        /// <summary>
        /// Copies the result container of the element whose first attribute equals soureId into a
        /// new temp_show with no attributes. That copy is added under the result in fpath whose
        /// first temp_show child has ID id. Because result already has a parent, Add stores a clone
        /// and the source keeps its own; a missing result adds nothing. The method returns the
        /// source element, not the copy.
        /// </summary>
        public XElement Copy(string soureId, string id)
        {
            XElement souers = this.SearchInNodes(rootE, soureId);
            XElement result = souers.Element("result");
            XElement newnode = new XElement("temp_show");
            newnode.Add(result);
            XElement fpath = (from item in rootE.Elements()
                              where item.FirstAttribute.Value == "temp_show"
                              select item).SingleOrDefault<XElement>();
            // Every result under fpath must contain a temp_show with an ID attribute, or the
            // predicate throws. Only the first temp_show child of each result is compared.
            XElement parent = fpath.Elements("result").Where(Ele => Ele.Element("temp_show").Attribute("ID").Value == id).SingleOrDefault<XElement>();
            parent.Add(newnode);
            this.Save();
            return souers;
        }
        public void Delete(string id)
        {
            // Refresh runs before the lookup, so the file at path is rewritten from rootE before
            // anything is removed.
            this.Refresh();
            XElement fpath = (from item in rootE.Elements()
                              where item.FirstAttribute.Value == "temp_show"
                              select item).SingleOrDefault<XElement>();
            // A container is chosen when its first temp_show child has ID id; later children with
            // that ID are not considered.
            XElement parent = fpath.Elements("result").Where(Ele => Ele.Element("temp_show").Attribute("ID").Value == id).SingleOrDefault<XElement>();
            // Remove takes the whole result container out of the tree.
            parent.Remove();
            this.Save();
        }
        /// <summary>
        /// Picks the temp_show-valued child with the smallest Index, where a missing Index counts
        /// as 0; for Index 2 against none, the one without Index is picked. With no such child,
        /// rootE is written to path. Otherwise an empty temp_show_index sibling is added after it
        /// in memory, one more on each call. Refresh then runs. A non-numeric Index makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        private void Save()
        {
            XElement XCost = (XElement)(from item in rootE.Elements()
                                        where item.FirstAttribute.Value == "temp_show"
                                        select item).MinBy(e =>
                                        {
                                            XAttribute attribute = e.Attribute("Index");
                                            if (attribute == null)
                                                return 0;
                                            return Convert.ToInt32(attribute.Value);
                                        });
            if (XCost == null)
                rootE.Save(path);
            else
                XCost.AddAfterSelf(new XElement("temp_show_index"));
            this.Refresh();
            return;
        }
        /// <summary>
        /// Loads path into a separate tree and prepends a generated temp_show, holding a Node, a
        /// result row and a Spacetype_list, into that tree's temp_show-valued child. A Spacetype
        /// entry is then added, and the static rootE is written to path. The loaded tree needs
        /// exactly one temp_show-valued child: none leaves parent null for AddFirst, and two make
        /// SingleOrDefault throw.
        /// </summary>
        private void Refresh()
        {
            XElement XCost = XElement.Load(path);
            XElement parent = (from item in XCost.Elements()
                               where item.FirstAttribute.Value == "temp_show"
                               select item).SingleOrDefault<XElement>();

            XElement Xv = new XElement("temp_show");
            // Four new GUIDs are made on every Refresh: for this element, its Node, its result row
            // and that row's Node. The generated IDs therefore differ on each call.
            Xv.Add(new XAttribute("序号", ""), new XAttribute("编号", "DIR-定额子目"),
                   new XAttribute("ID", Guid.NewGuid().ToString()),
                    new XAttribute("数据集", "DIR-定额子目"),
                     new XAttribute("显示前缀", "G{*}.T{row_id4}."), new XAttribute("显示后缀", ""),
                     new XAttribute("显示次序", "010"), new XAttribute("名称", ""),
                    new XAttribute("计算基础", ""), new XAttribute("费率", ""),
                    new XAttribute("级数", ""), new XAttribute("计算公式", ""),
                    new XAttribute("金额", ""), new XAttribute("计算格式", ""),
                    new XAttribute("备注", ""), new XAttribute("隐藏行", ""),
                    new XAttribute("计算值公式", ""), new XAttribute("隐藏列", ""),
                    new XAttribute("母节点", false),
                    new XAttribute("Text", "DIR-定额子目"),
                         new XAttribute("ImageIndex", 4),
                       new XElement("Node",
                        new XAttribute("序号", ""),
                            new XAttribute("基数纵坐标", "ROW1，ROW2"),
                            new XAttribute("基数横坐标", "COL1，COL2"),
                            new XAttribute("可汇总值", false),
                            new XAttribute("ID", Guid.NewGuid().ToString()),
                            new XAttribute("类型", "ROW1"),
                            new XAttribute("ImageIndex", 4)), new XElement("result",
                         new XAttribute("序号", ""),
                           new XAttribute("ID", Guid.NewGuid().ToString()),
                           new XAttribute("编号", "定额-子目"),
                            new XAttribute("数据集", "定额-子目"),
                           new XAttribute("显示前缀", "G{*}.T{row_id4}."),
                            new XAttribute("显示后缀", ""),
                            new XAttribute("显示次序", "010"),
                                 new XAttribute("名称", ""),
                                new XAttribute("计算基础", ""),
                                new XAttribute("费率", ""),
                                new XAttribute("级数", ""),
                                new XAttribute("计算公式", ""),
                                new XAttribute("金额", ""),
                                new XAttribute("计算格式", ""),
                                new XAttribute("备注", ""),
                                new XAttribute("隐藏行", ""),
                                new XAttribute("计算值公式", ""),
                                new XAttribute("隐藏列", ""),
                                new XAttribute("母节点", false),
                                new XAttribute("Text", "定额-子目"),
                              new XAttribute("ImageIndex", 4),
                              new XElement("Node", new XAttribute("序号", ""),
                            new XAttribute("基数纵坐标", "ROW1，ROW2"),
                            new XAttribute("基数横坐标", "COL1，COL2"),
                            new XAttribute("可汇总值", false),
                            new XAttribute("ID", Guid.NewGuid().ToString()),
                            new XAttribute("类型", "ROW1"),
                             new XAttribute("ImageIndex", 4))), new XElement("Spacetype_list")
                        );
            parent.AddFirst(Xv);
            Xv = (from item in parent.Elements()
                  where item.FirstAttribute.Value == "temp_show"
                  select item).SingleOrDefault<XElement>();
            // The Add below needs these lookups to return an element; a null from SingleOrDefault
            // makes it throw.
            XElement XV = (from item in Xv.Elements()
                           where item.FirstAttribute.Value == "Spacetype_list"
                           select item).SingleOrDefault<XElement>();
            //创建定额子节点模板变量表
            XV.Add(new XElement("Spacetype",
                new XAttribute("Category", "Public"),
                new XAttribute("Type", "Item"),
                new XAttribute("Namespace", "Core"),
                new XAttribute("AssemblyName", "成本计价引擎.dll"),
                new XAttribute("ClassName", "Item"),
                new XAttribute("CreateByTableSetting", false.ToString()),
                new XAttribute("Description", ""),
                new XAttribute("IsHide", false.ToString()),
                new XAttribute("HideColumn", ""),
                new XAttribute("IsHaveRelationTable", false.ToString()),
                new XAttribute("RelationTableName", "从数据库中取值")));
            XV = (from item in Xv.Elements()
                  where item.FirstAttribute.Value == "result"
                  select item).SingleOrDefault<XElement>();

            rootE.Save(path);

        }
        /// <summary>
        /// 根据ID找到节点 然后将节点的XML格式化
        /// </summary>
        /// <returns></returns>
        public CostRationTemplate GetNodesByNodeId(string id)
        {
            // The search is by first attribute value anywhere under rootE, including rootE itself.
            // FormatNode receives the node's full XML text, with its attributes and all its
            // descendants.
            XElement node = this.SearchInNodes(rootE, id);
            if (node == null)
            {
                return null;
            }
            string content = node.ToString();
            CostRationTemplate method = this.FormatNode(content);
            return method;
        }
        /// <summary>
        /// 格式化节点对象
        /// </summary>
        /// <returns></returns>
        public CostRationTemplate FormatNode(string content)
        {
            if (content == null)
                return null;
            // The XML text goes through CxXxj.Analysis, and the result is read as JSON into a
            // CostRationTemplate.
            CostRationTemplate node = JsonHelper.JSONStringToObject<CostRationTemplate>(CxXxj.Analysis(content));
            return node;
        }
        /// <summary>
        /// 查找递归树的所有节点
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="findStr"></param>
        /// <returns></returns>
        public XElement SearchInNodes(XElement xmlNode, string findStr)
        {
            // Checks the node itself and then recurses into every descendant at every depth.
            // Because each recursive call also scans its own descendants, deep nodes are visited
            // more than once, yet the first hit is still the first match in document order. For R
            // > A > B with only B matching, R reaches A, A reaches B, and B is returned.
            if (xmlNode == null)
            {
                return null;
            }
            try
            {
                // FirstAttribute is null on an element without attributes, and the null test
                // covers that case. Any exception from the check is swallowed, and the scan moves
                // on to the descendants.
                XAttribute BA = xmlNode.FirstAttribute;
                if (BA != null && BA.Value == findStr)
                {
                    return xmlNode;
                }
            }
            catch
            {
            }
            foreach (XElement node in xmlNode.Descendants())
            {
                //递归调用
                XElement Element = SearchInNodes(node, findStr);
                if (Element != null)
                {
                    return Element;
                }
            }
            return null;
        }
        /// <summary>
        /// 查找递归树的所有节点
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public XElement SearchInNodes(XElement xmlNode, string fieldName, string value)
        {
            if (xmlNode == null)
            {
                return null;
            }
            try
            {
                // An invalid fieldName makes Attribute throw on every node. The catch swallows
                // each of these, so the search returns null instead of failing.
                XAttribute BA = xmlNode.Attribute(fieldName);
                if (BA != null && BA.Value == value)
                {
                    return xmlNode;
                }
            }
            catch
            {
            }
            foreach (XElement node in xmlNode.Descendants())
            {
                //递归调用
                XElement Element = SearchInNodes(node, fieldName, value);
                if (Element != null)
                {
                    return Element;
                }
            }
            return null;
        }
        /// <summary>
        /// 查找递归树的所有节点
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public XElement SearchInNodes(string fieldName, string value)
        {
            // Starts the named-attribute search at the static rootE.
            return this.SearchInNodes(rootE, fieldName, value);
        }
        /// <summary>
        /// 导入节点
        /// </summary>
        public void ImportTemplate(string path1)
        {
            // index supplies the Index values that ImportChildElement writes, starting at 0.
            int index = 0;
            XElement sourceE;
            // DTDs are refused and no external resolver is used while the import file is read.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(path1, settings))
            {
                sourceE = XElement.Load(reader);
            }

            // rootE needs exactly one direct child whose first attribute value is target_dir.
            XElement targetDoceE = (from item in rootE.Elements()
                                    where item.FirstAttribute.Value == "target_dir"
                                    select item).SingleOrDefault<XElement>();
            // Children are ordered by their last attribute read as an int, so each needs a last
            // attribute holding an integer. Elements[0] is the child with the lowest value, and an
            // empty list makes the index throw.
            List<XElement> Elements = (from item in targetDoceE.Elements()
                                       orderby (int)item.LastAttribute select item).ToList<XElement>();

            // Copies every child of the source's dir_file elements into that first directory.
            // Elements that already have a parent are cloned on Add, so sourceE keeps them.
            Elements[0].Add(
                             from item in sourceE.Elements()
                             where item.FirstAttribute.Value == "dir_file"
                             from it in item.Elements()
                             select it
);
            // The walk starts from Elements[0] in rootE, but the Index stamps land on the source's
            // file_base element.
            ImportChildElement(Elements[0], sourceE, ref index);
            // The import file itself is rewritten, now carrying the Index written by
            // ImportChildElement.
            sourceE.Save(path1);
            XElement resultE1 = (from item in rootE.Elements()
                                where item.FirstAttribute.Value == "target_dir"
                                    select item).SingleOrDefault<XElement>();
            XElement sourceE2 = (from item in sourceE.Elements()
                                where item.FirstAttribute.Value == "target_dir"
                                    select item).SingleOrDefault<XElement>();
            // All children of the source's target_dir are appended, as clones, to rootE's
            // target_dir, after the dir_file contents already placed in its first child. rootE is
            // then written to path.
            resultE1.Add(
                             from item in sourceE2.Elements()
                             select item
                );
            rootE.Save(path);
        }
        /// <summary>
        /// 导入子元素节点
        /// </summary>
        /// <param name="dirE"></param>
        /// <param name="sourceE"></param>
        /// <param name="num"></param>
        public void ImportChildElement(XElement dirE, XElement sourceE, ref int num)
        {
            // Finds the single grandchild of sourceE whose first attribute value is file_base; no
            // match leaves it null, and the next line then throws.
            XElement targetSheetE = (from item in sourceE.Elements().Elements()
                                     where item.FirstAttribute.Value == "file_base"
                                     select item).Distinct().SingleOrDefault<XElement>();
            // The post-increment writes the current num and then raises it. Every call stamps the
            // same element, so only the last number survives. For dirE with two dir_base children
            // and none deeper, Index is set to 0, 1 and 2, ending at 2 with num at 3.
            targetSheetE.SetAttributeValue("Index", num++);
            foreach (XElement el in dirE.Elements())
            {
                // Recursion goes depth-first through children whose first attribute value is
                // dir_base; other children are skipped.
                if (el.FirstAttribute.Value == "dir_base")
                {
                    ImportChildElement(el, sourceE, ref   num);
                }
            }
        }
    }
}
