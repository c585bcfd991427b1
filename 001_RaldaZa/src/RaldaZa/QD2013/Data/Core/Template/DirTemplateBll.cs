/*
 * Edits a directory template XML file in memory with LINQ to XML and writes the whole tree back to
 * the same path. The constructor loads the root element. Most operations then find template
 * elements at any depth below it through SelByCondition, matching on their Id and ParentID
 * attributes. Template methods add, re-sort by Sort, update or delete templates, and the insert,
 * update, delete and move methods save before returning. The property and select methods manage
 * the row elements in a template's propertys and selects sections, keeping ROW_NUMBER or ORDERBY
 * in step with document order when rows move. ImportTemplate copies another file's top-level
 * templates under this root with fresh ids.
 */
using RaldaZa.Data_Center.BLL;
using RaldaZa.Data_Center.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// 目录模板 xml
    /// </summary>
    public partial class DirTemplateBll
    {
        /// <summary>
        /// Root element of the loaded file; every query and edit goes through it, and Save writes
        /// it back.
        /// </summary>
        XElement rootE;
        /// <summary>
        /// File that Save writes to and Refresh reads from.
        /// </summary>
        string path;
        public DirTemplateBll(string path)
        {

            // When the file is missing both fields stay null, so every later call that touches the
            // tree needs an existing file.
            if (System.IO.File.Exists(path))
            {
                this.path = path;
                rootE = XDocument.Load(path).Root;

            }
        }
        /// <summary>
        /// 是否有效模板文件，普通模式返回true
        /// </summary>
        /// <returns>是 true</returns>
        public bool IsValidate()
        {
            // With attributes, a root is valid when ModelType is "Common", or when ModelType is
            // "Dir" or absent and both ParentID and Name exist; any other ModelType value gives
            // false, e.g. ModelType="Dir" with Name but no ParentID.
            if (rootE.HasAttributes)
            {
                if (rootE.Attribute("ModelType") != null)
                {
                    var ModelType = rootE.Attribute("ModelType").Value;

                    if (ModelType == "Common")
                    {
                        return true;
                    }
                    else if (ModelType == "Dir")
                    {
                        if (rootE.Attribute("ParentID") != null && rootE.Attribute("Name") != null)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (rootE.Attribute("ParentID") != null && rootE.Attribute("Name") != null)
                    {
                        return true;
                    }
                }
            } 
            else
            {
                // A root without attributes has no ModelType either, so here it is valid as soon
                // as it has any child element, and invalid when it is empty.
                if (rootE.HasElements)
                {
                    if (rootE.Attribute("ModelType") != null)
                    {
                        var ModelType = rootE.Attribute("ModelType").Value;

                        if (ModelType == "Common")
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }

            }
           
            return false;
        }
        /// <summary>
        /// Builds an unattached template with defaults: Name is a fixed prefix followed by the id,
        /// Sort 99, ModelType Common, and empty cols, propertys and selects sections; callers
        /// override attributes and place it themselves.
        /// </summary>
        XElement CreateDirTemplate(int id, string parentId)
        {
            XElement newE = new XElement("template",

                                        new XAttribute("Id", id),
                                        new XAttribute("Name", "新建模板" + id),
                                        new XAttribute("ParentID", parentId),
                                        new XAttribute("Sort", 99),
                                        new XAttribute("Unit", ""),
                                        new XAttribute("Format", ""),
                                        new XAttribute("BillsUnitPrice", 0),
                                        new XAttribute("BillsTotalUnitPrice", 0),
                                        new XAttribute("BillsCols", ""),
                                        new XAttribute("ModelType", "Common"),
                                        new XAttribute("ModelOption", "property"),
                                        new XElement("cols"),
                                        new XElement("propertys"),
                                        new XElement("selects"));
            return newE;
        }
        public string Insert()
        {



            // The id comes from Refresh_TemplateId; the template gets ParentID "-1" and becomes
            // the root's last child.
            int id = Refresh_TemplateId();
            var newE = CreateDirTemplate(id, "-1");
            rootE.Add(newE);
            Save();

            return id.ToString();
        }
        public string Insert(Dictionary<string, string> columns)
        {
            int id = Refresh_TemplateId();
            var newE = CreateDirTemplate(id, "-1");
            // Only keys naming an attribute CreateDirTemplate already set are applied, e.g.
            // {"Name":"Wall","Color":"red"} changes Name and drops Color; the other insert methods
            // follow the same rule.
            foreach (KeyValuePair<string, string> kv in columns)
            {
                if (newE.Attribute(kv.Key) != null)
                {
                    newE.Attribute(kv.Key).Value = kv.Value;
                }

            }

            rootE.Add(newE);

            Save();

            return id.ToString();

        }

        /// <summary>
        /// 插入一个模板到该目录模板最前面(模板)，第一行
        /// </summary>
        public string InsertAt(string id, Dictionary<string, string> columns)
        {
            int newid = Refresh_TemplateId();
            var newE = CreateDirTemplate(newid, "-1");
            // The anchor lookup needs the root's own Id attribute, and a root without it throws
            // here; the new template still gets ParentID "-1", not this value.
            var parentid = rootE.Attribute("Id").Value;
            foreach (KeyValuePair<string, string> kv in columns)
            {
                if (newE.Attribute(kv.Key) != null)
                {
                    newE.Attribute(kv.Key).Value = kv.Value;
                }

            }
            XElement firstNode;
            // With no id the anchor is the first template directly under the root; otherwise it is
            // the first template at any depth whose ParentID is the root Id and whose Id equals
            // id. First throws when there is no anchor.
            if (string.IsNullOrEmpty(id))
            {
                firstNode = rootE.Elements("template").First();
            }
            else
            {
                firstNode = SelByCondition(rootE, el => el.Attribute("ParentID").Value == parentid && el.Attribute("Id").Value == id).First();
            } 
            // Every template at any depth that has a Sort moves up by one, the anchor included,
            // e.g. Sorts 1, 2, 3 become 2, 3, 4; newE is not in the tree yet, so it keeps Sort 99.
            foreach (var item in SelByCondition(rootE, el => el.Attribute("Sort") != null))
            {
                int x = int.Parse(item.Attribute("Sort").Value);
                item.Attribute("Sort").Value = (x + 1).ToString();
            }

            // Placed as the anchor's preceding sibling, so in document order it sits right before
            // the anchor.
            firstNode.AddBeforeSelf(newE);

            Save();
            return newE.Attribute("Id").Value;
        }

        public string InsertAt(string id)
        {
            return InsertAt(id, new Dictionary<string, string>());

        }

        /// <summary>
        /// 插入一个模板到该目录模板下第一个模板后(模板)，第二行
        /// </summary>
        public string InsertAfter(string id, Dictionary<string, string> columns)
        {

            // Same anchor rules as InsertAt; here only templates whose Sort is greater than the
            // anchor's move up, leaving room right after it.
            int newid = Refresh_TemplateId();
            var newE = CreateDirTemplate(newid, "-1");
            var parentid = rootE.Attribute("Id").Value;
            foreach (KeyValuePair<string, string> kv in columns)
            {
                if (newE.Attribute(kv.Key) != null)
                {
                    newE.Attribute(kv.Key).Value = kv.Value;
                }
            }
            XElement firstNode;
            if (string.IsNullOrEmpty(id))
            {
                firstNode = rootE.Elements("template").First();
            }
            else
            {
                firstNode = SelByCondition(rootE, el => el.Attribute("ParentID").Value == parentid && el.Attribute("Id").Value == id).First();
            }
                foreach (var item in SelByCondition(rootE, el => el.Attribute("Sort") != null))
                {
                    int x = int.Parse(item.Attribute("Sort").Value);
                    // The anchor's Sort never exceeds itself, so it stays; e.g. anchor 3 with
                    // others 1, 4, 5 gives 1, 5, 6 and newE 4.
                    if (x > int.Parse(firstNode.Attribute("Sort").Value))
                    {
                        item.Attribute("Sort").Value = (x + 1).ToString();
                    }
                    // newE's Sort is set to one more than the anchor's Sort. It keeps 99 only when
                    // no template has a Sort attribute.
                    newE.Attribute("Sort").Value = (int.Parse(firstNode.Attribute("Sort").Value) + 1).ToString();

                }


                // The new template becomes the anchor's following sibling.
                firstNode.AddAfterSelf(newE);
                Save();
                return newE.Attribute("Id").Value;
        }

        public string InsertAfter(string id)
        {
            return InsertAfter(id, new Dictionary<string, string>());

        }
        public string Insert(string parentId, Dictionary<string, string> columns)
        {
            int id = Refresh_TemplateId();
            var newE = CreateDirTemplate(id, parentId);
            foreach (KeyValuePair<string, string> kv in columns)
            {
                if (newE.Attribute(kv.Key) != null)
                {
                    newE.Attribute(kv.Key).Value = kv.Value;
                }

            }

            XElement parentNode;
            // An empty parentId appends to the root itself, storing an empty ParentID; otherwise
            // the template is nested inside the first template whose Id equals parentId, and First
            // throws when none does.
            if (string.IsNullOrEmpty(parentId))
            {
                parentNode = rootE;
            }
            else
            {
                parentNode = SelByCondition(rootE, el => el.Attribute("Id").Value == parentId).First();
            }
            parentNode.Add(newE);

            Save();

            return id.ToString();

        }
        public string Insert(string parentId)
        {
            return Insert(parentId, new Dictionary<string, string>());

        }

        /// <summary>
        /// 插入一个模板到该目录模板最前面(子级)，第一行
        /// </summary>
        public string InsertChild(string id)
        {
            return InsertChild(id, new Dictionary<string, string>());
        }
        public string InsertChild(string id, Dictionary<string, string> columns)
        {
            int newid = Refresh_TemplateId();
            // ParentID is set to id, but the template goes in as a sibling before the anchor
            // rather than inside it, so the parent link lives only in the attribute; an empty id
            // stores an empty ParentID.
            var newE = CreateDirTemplate(newid, id);
            var parentid = rootE.Attribute("Id").Value;
            foreach (KeyValuePair<string, string> kv in columns)
            {
                if (newE.Attribute(kv.Key) != null)
                {
                    newE.Attribute(kv.Key).Value = kv.Value;
                }

            }
            XElement firstNode;
            if (string.IsNullOrEmpty(id))
            {
                firstNode = rootE.Elements("template").First();
            }
            else
            {
                firstNode = SelByCondition(rootE, el => el.Attribute("ParentID").Value == parentid && el.Attribute("Id").Value == id).First();

            }

            // Same Sort shift as InsertAt: all templates with Sort move up before newE is added,
            // so newE keeps 99.
            foreach (var item in SelByCondition(rootE, el =>el.Attribute("Sort") != null))
            {
                int x = int.Parse(item.Attribute("Sort").Value);
                item.Attribute("Sort").Value = (x + 1).ToString();
            }

            firstNode.AddBeforeSelf(newE);
            Save();
            return newE.Attribute("Id").Value;
        }

        public void Update(string fieldName, string fieldValue, string id)
        {
            UpdatePrivate(fieldName, fieldValue, id);

        }



        void UpdatePrivate(string fieldName, string fieldValue, string id)
        {

            // Takes the first template at any depth with this Id and sets an attribute it already
            // has; a missing attribute yields null and the assignment throws rather than adding
            // it, and First throws when no template matches.
            SelByCondition(rootE, el => el.Attribute("Id").Value == id).First().Attribute(fieldName).Value = fieldValue;

            Save();

        }


        /// <summary>
        /// 复制模板
        /// </summary>
        /// <param name="id">要复制到的Id</param>
        public XElement Copy(string soureId, string id)
        {
            // Delegates to the three-argument Copy overload with false as the last argument.
            return Copy(soureId, id, false);
        }


        public void Delete(string id)
        {

            // Removes each template whose Id or ParentID equals id, together with everything
            // nested inside it; the matches are an array built before any removal.
            SelByCondition(rootE, el => el.Attribute("Id").Value == id || el.Attribute("ParentID").Value == id).Remove();
            Save();

        }


        void Save()
        {
            // Rewrites the full document at path with the in-memory tree.
            rootE.Save(path);
        }


        void Refresh()
        {
            // Replaces the in-memory tree, dropping unsaved edits, with the file's current
            // contents.
            rootE = XDocument.Load(path).Root;
        }


        /// <summary>
        /// 搜索查找
        /// </summary>
        public XElement SearchInNodes(XElement xmlNode, string findStr)
        {
            // Searches all descendants of xmlNode of any name, excluding xmlNode itself, and
            // returns the first in document order whose Name, ParentID or Id attribute, or whose
            // concatenated text, equals findStr exactly; null when nothing matches.
            return SelByCondition(xmlNode, el => (el.Attribute("Name") != null && el.Attribute("Name").Value == findStr) || (el.Attribute("ParentID") != null && el.Attribute("ParentID").Value == findStr) || (el.Attribute("Id") != null && el.Attribute("Id").Value == findStr) || el.Value == findStr, x => x.Descendants(), x => x).FirstOrDefault();
            
        }
        /// <summary>
        /// 搜索查找属性表达式
        /// </summary>
        public XElement SearchInPropertyNodes(XElement xmlNode, string findStr)
        {
            // Matches on Name, or, for elements with NODENAME, on ID and then TEXTEXPRESS; both
            // are read without a null check, so such an element whose ID does not match must carry
            // TEXTEXPRESS or this throws.
            return SelByCondition(xmlNode, el => (el.Attribute("Name") != null && el.Attribute("Name").Value == findStr) || (el.Attribute("NODENAME") != null && el.Attribute("ID").Value == findStr) || (el.Attribute("NODENAME") != null && el.Attribute("TEXTEXPRESS").Value == findStr), x => x.Descendants(), x => x).FirstOrDefault();
            
        }
        /// <summary>
        /// 搜索查找计算表达式
        /// </summary>
        public XElement SearchInSelectNodes(XElement xmlNode, string findStr)
        {
            // Same as SearchInPropertyNodes, but the second test reads EXPRESSION, the expression
            // attribute of select rows.
            return SelByCondition(xmlNode, el => (el.Attribute("Name") != null && el.Attribute("Name").Value == findStr) || (el.Attribute("NODENAME") != null && el.Attribute("ID").Value == findStr) || (el.Attribute("NODENAME") != null && el.Attribute("EXPRESSION").Value == findStr), x => x.Descendants(), x => x).FirstOrDefault();

        }

        public Model.DirTemplate GetNodesByNodeId(string id)
        {
            // Single needs exactly one template with this Id and throws on none or on duplicates,
            // whereas Update and the inserts take the first match.
            var node = (SelByCondition(rootE, el => el.Attribute("Id").Value == id).Single());

            Model.DirTemplate dirTemplate = new Model.DirTemplate();

            // These projections are deferred queries over the live node, so they read attributes
            // and rows when the result is enumerated and reflect edits made before then.
            dirTemplate.AttrsList = from attr in node.Attributes() select new KeyValuePair<string, string>(attr.Name.LocalName, attr.Value);

            // Each row in propertys becomes one inner sequence of its attribute name/value pairs;
            // Selects below does the same for selects.
            dirTemplate.Propertys = from ele in node.Element("propertys").Elements() select from attr in ele.Attributes() select new KeyValuePair<string, string>(attr.Name.LocalName, attr.Value);

            dirTemplate.Selects = from ele in node.Element("selects").Elements() select from attr in ele.Attributes() select new KeyValuePair<string, string>(attr.Name.LocalName, attr.Value);
            return dirTemplate;

        }

        public string GetPropertyTableByNodeId(string id)
        {

            System.Data.DataSet ds = new DataSet();
            ds = new DataSet();
            DataTable dt = new DataTable();
            ds.Tables.Add(dt);
            // The table's columns are the keys of SelectColumns, all typed string.
            foreach (var item in SelectColumns)
            {
                dt.Columns.Add(item.Key, typeof(string));
            }
            var node = (SelByCondition(rootE, el => el.Attribute("Id").Value == id).Single());
            var eles = from ele in node.Element("propertys").Elements() select ele;

            foreach (var ele in eles)
            {
                DataRow dr = dt.NewRow();
                // Each attribute goes to the column of the same name; an attribute with no such
                // column makes the DataRow indexer throw ArgumentException, and absent attributes
                // leave cells DBNull.
                foreach (var att in ele.Attributes())
                {
                    dr[att.Name.LocalName] = att.Value;
                }
                dt.Rows.Add(dr);
            }
            // Newtonsoft.Json writes the DataSet as an object keyed by table name, each holding an
            // array of row objects, indented.
            return Newtonsoft.Json.JsonConvert.SerializeObject(ds, Newtonsoft.Json.Formatting.Indented);

        }


        public string GetSelectTableByNodeId(string id)
        {
            System.Data.DataSet ds = new DataSet();
            ds = new DataSet();
            DataTable dt = new DataTable();
            ds.Tables.Add(dt);
            // Built like GetPropertyTableByNodeId, with columns from selectColumns and rows from
            // the selects section.
            foreach (var item in selectColumns)
            {
                dt.Columns.Add(item.Key, typeof(string));
            }
            var node = (SelByCondition(rootE, el => el.Attribute("Id").Value == id).Single());
            var eles = from ele in node.Element("selects").Elements() select ele;

            foreach (var ele in eles)
            {
                DataRow dr = dt.NewRow();
                foreach (var att in ele.Attributes())
                {
                    dr[att.Name.LocalName] = att.Value;
                }
                dt.Rows.Add(dr);
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(ds, Newtonsoft.Json.Formatting.Indented);
        }


        /// <summary>
        /// 插入一条属性表
        /// </summary>
        public string InsertPropertyTable(string nodeId)
        {


            // The new row ID is one more than WriteData.GetMaxNum returns for these arguments;
            // e.g. 41 gives "42", and NODENAME becomes the fixed prefix followed by 42.
            int num = WriteData.GetMaxNum("CS_TPASTE_PROPERTY", "ID", @" ");

            string id = (num + 1).ToString(); 
         
            var obj = CreatePropertyTable(int.Parse(id));
            // Appended as the last row of the propertys section; exactly one template with nodeId
            // must exist.
            SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("propertys").Add(obj);
            Save();
            return id;
        }

        public string InsertPropertyTableAt(string nodeId,string id)
        {


            // Same ID rule as InsertPropertyTable; the row goes first by position only, keeping
            // ROW_NUMBER 99 while no other row is renumbered.
            int num = WriteData.GetMaxNum("CS_TPASTE_PROPERTY", "ID", @" ");

            var newid = (num + 1).ToString();

            var obj = CreatePropertyTable(int.Parse(newid ));

            var propE = SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("propertys");
            var firstRow = propE.Elements().FirstOrDefault();
            // An empty section has no row to insert before, so the row is added.
            if (firstRow == null)
            {
                propE.Add(obj);
            }
            else
            {
                firstRow.AddBeforeSelf(obj);
            }

            Save();
            return newid;
        }

        public void UpdatePropertyTable(string fieldName, string fieldValue, string nodeId, string id)
        {
            // Exactly one template with nodeId and exactly one row with this ID must exist, and
            // the attribute must already be on the row, or this throws.
            SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("propertys").Elements().Where(el => el.Attribute("ID").Value == id).Single().Attribute(fieldName).Value = fieldValue;
            Save();

        }


        public void DeletePropertyTable(string nodeId, string id)
        {

            // Removes every row with this ID; with no match nothing changes, but the file is still
            // saved.
            SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("propertys").Elements().Where(el => el.Attribute("ID").Value == id).Remove();

            Save();

        }


        public void UpPropertyTable(string nodeId, string id)
        {
            XElement propE = SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("propertys");
            // The index counts only rows carrying ROW_NUMBER, and the target is found by unique ID
            // among all rows; a target without ROW_NUMBER gives -1, which, like index 0, returns
            // without a change.
            int index = propE.Elements().Where(el => el.Attribute("ROW_NUMBER") != null).ToList().IndexOf(propE.Elements().Where(el => el.Attribute("ID").Value == id).Single());

            if (index - 1 < 0)
            {
                return;
            }
            var frontNode = propE.Elements().Where(el => el.Attribute("ROW_NUMBER") != null).ElementAt(index - 1);
            var currentNode = propE.Elements().Where(el => el.Attribute("ROW_NUMBER") != null).ElementAt(index);

            int sort1, sort2;
            sort1 = int.Parse(currentNode.Attribute("ROW_NUMBER").Value);
            sort2 = int.Parse(frontNode.Attribute("ROW_NUMBER").Value);

            // The ROW_NUMBER values are swapped and the row is moved before its predecessor, so
            // attribute order and document order agree; e.g. A(1), B(2) with B moved up gives
            // B(1), A(2).
            currentNode.Attribute("ROW_NUMBER").Value = sort2.ToString();
            frontNode.Attribute("ROW_NUMBER").Value = sort1.ToString();
            currentNode.Remove();
            frontNode.AddBeforeSelf(currentNode);

            Save();

        }


        public void DownPropertyTable(string nodeId, string id)
        {
            XElement propE = SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("propertys");
            int index = propE.Elements().Where(el => el.Attribute("ROW_NUMBER") != null).ToList().IndexOf(propE.Elements().Where(el => el.Attribute("ID").Value == id).Single());

            // The last-row bound counts every child of propertys; rows from CreatePropertyTable
            // always carry ROW_NUMBER, so for them it equals the filtered count.
            if (index + 1 >= propE.Elements().Count())
            {
                return;
            }
            var backNode = propE.Elements().Where(el => el.Attribute("ROW_NUMBER") != null).ElementAt(index + 1);
            var currentNode = propE.Elements().Where(el => el.Attribute("ROW_NUMBER") != null).ElementAt(index);

            int sort1, sort2;
            sort1 = int.Parse(currentNode.Attribute("ROW_NUMBER").Value);
            sort2 = int.Parse(backNode.Attribute("ROW_NUMBER").Value);

            // Mirror of the move up: values swap and the row goes after its successor, e.g. A(1),
            // B(2) with A moved down gives B(1), A(2).
            currentNode.Attribute("ROW_NUMBER").Value = sort2.ToString();
            backNode.Attribute("ROW_NUMBER").Value = sort1.ToString();
            currentNode.Remove();
            backNode.AddAfterSelf(currentNode);

            Save();

        }



        /// <summary>
        /// Property row defaults: PARENTID "0", UNIT "%", COEF "1.00000", ROW_NUMBER "99", empty
        /// texts, and NODENAME as a fixed prefix followed by the ID.
        /// </summary>
        XElement CreatePropertyTable(int id)
        {
            var newE = new XElement("row",
                        new XAttribute("ID", id),
                        new XAttribute("PARENTID", "0"),
                        new XAttribute("TEXTEXPRESS", ""),
                        new XAttribute("UNIT", "%"),
                        new XAttribute("COEF", "1.00000"),
                        new XAttribute("ROW_NUMBER", "99"),
                        new XAttribute("NODENAME", "新属性" + id),
                        new XAttribute("NODECLASS", ""),
                        new XAttribute("NODEDESC", ""));
            return newE;
        }

        /// <summary>
        /// Select row defaults: PARENTID "0", FORMAT "F3", ORDERBY 99, COEF "1.00000", REVIEWSTATE
        /// "0", NODENAME a fixed prefix followed by the ID, other fields empty.
        /// </summary>
        XElement CreateSelectTable(int id)
        {
            var newE = new XElement("row",
                        new XAttribute("ID", id),
                        new XAttribute("PARENTID", "0"),
                        new XAttribute("EXPRESSION", ""),
                        new XAttribute("VALUE", ""),
                        new XAttribute("UNIT", ""),
                        new XAttribute("CODE", ""),
                        new XAttribute("FORMAT", "F3"),
                        new XAttribute("CLASS", ""),
                        new XAttribute("CONTROL", ""),
                        new XAttribute("ORDERBY", 99),
                        new XAttribute("NODEDESC", ""),
                        new XAttribute("NODENAME", "新计算" + id),
                        new XAttribute("MDATA", ""),
                        new XAttribute("COEF", "1.00000"),
                        new XAttribute("REVIEWSTATE", "0"));
            return newE;
        }


        /// <summary>
        /// 插入一条计算表
        /// </summary>
        public string InsertSelectTable(string nodeId)
        {

            // Same ID rule as InsertPropertyTable with the CS_TPASTE_SELECT arguments; the row is
            // appended to selects.
            int num = WriteData.GetMaxNum("CS_TPASTE_SELECT", "ID", @" ");

            string id = (num + 1).ToString(); 
            var obj = CreateSelectTable(int.Parse(id));
            SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("selects").Add(obj);
            Save();
            return id;
        }
        public string InsertSelectTableAt(string nodeId, string id)
        {

            // Placed first in selects by position only; its ORDERBY stays 99 and no other row is
            // renumbered.
            int num = WriteData.GetMaxNum("CS_TPASTE_SELECT", "ID", @" "); 
            var newId = (num + 1).ToString();
                 
            var obj = CreateSelectTable(int.Parse(newId));

            var selE = SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("selects");
            var firstRow = selE.Elements().FirstOrDefault();
            if (firstRow == null)
            {
                selE.Add(obj);
            }
            else
            {
                firstRow.AddBeforeSelf(obj);
            }

            Save();
            return newId;
        }

        public void UpdateSelectTable(string fieldName, string fieldValue, string nodeId, string id)
        {
            // Same preconditions as UpdatePropertyTable, applied to the selects section.
            SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("selects").Elements().Where(el => el.Attribute("ID").Value == id).Single().Attribute(fieldName).Value = fieldValue;
            Save();

        }

        /// <summary>
        /// 上移
        /// </summary>
        public void UpSelectTable(string nodeId, string id)
        {
            XElement selE = SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("selects");
            // Same counting as UpPropertyTable: only rows with ORDERBY are indexed, and -1
            // returns early.
            int index = selE.Elements().Where(el => el.Attribute("ORDERBY") != null).ToList().IndexOf(selE.Elements().Where(el => el.Attribute("ID").Value == id).Single());

            if (index - 1 < 0)
            {
                return;
            }
            // Swaps ORDERBY with the previous ordered row and moves this row before it, keeping
            // both orders in step.
            var last = selE.Elements().Where(el => el.Attribute("ORDERBY") != null).ElementAt(index - 1);
            var current = selE.Elements().Where(el => el.Attribute("ORDERBY") != null).ElementAt(index);

            int sort1, sort2;
            sort1 = int.Parse(current.Attribute("ORDERBY").Value);
            sort2 = int.Parse(last.Attribute("ORDERBY").Value);

            current.Attribute("ORDERBY").Value = sort2.ToString();
            last.Attribute("ORDERBY").Value = sort1.ToString();
            current.Remove();
            last.AddBeforeSelf(current);

            Save();
        }

        public void DownSelectTable(string nodeId, string id)
        {
            XElement selE = SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("selects");
            int index = selE.Elements().Where(el => el.Attribute("ORDERBY") != null).ToList().IndexOf(selE.Elements().Where(el => el.Attribute("ID").Value == id).Single());

            // As in DownPropertyTable, the bound counts every child of selects, not only those
            // with ORDERBY.
            if (index + 1 >= selE.Elements().Count())
            {
                return;
            }
            var next = selE.Elements().Where(el => el.Attribute("ORDERBY") != null).ElementAt(index + 1);
            var current = selE.Elements().Where(el => el.Attribute("ORDERBY") != null).ElementAt(index);

            int sort1, sort2;
            sort1 = int.Parse(current.Attribute("ORDERBY").Value);
            sort2 = int.Parse(next.Attribute("ORDERBY").Value);

            current.Attribute("ORDERBY").Value = sort2.ToString();
            next.Attribute("ORDERBY").Value = sort1.ToString();
            current.Remove();
            next.AddAfterSelf(current);
            Save();
        }
        public void DeleteSelectTable(string nodeId, string id)
        {

            // Removes every select row with this ID; with no match nothing changes, but the file
            // is still saved.
            SelByCondition(rootE, el => el.Attribute("Id").Value == nodeId).Single().Element("selects").Elements().Where(el => el.Attribute("ID").Value == id).Remove();

            Save();
        }


        /// <summary>
        /// 导入模板
        /// </summary>
        /// <param name="path1">要导入的模板</param>
        public void ImportTemplate(string path1)
        {
            XElement sourceE;
            // DTD content is ignored and, with a null resolver, no external resource is fetched
            // while reading; the reader is disposed once loading ends.
            using (var reader = XmlReader.Create(path1, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                sourceE = XDocument.Load(reader).Root;
            }

            var dirE = rootE;
            int num = 0;
            // Imports the source root's direct template children under this root, starting the
            // counter at zero, and saves once for the whole import.
            ImportChildElement(dirE, sourceE, ref num);
            Save();
        }


        /// <summary>
        /// Appends a copy of each template directly under sourceE to dirE, with a fresh id,
        /// ParentID set to dirE's Id and only its cols, propertys and selects sections, so nested
        /// templates are not carried over. num counts the templates handled and is zero again on
        /// return. A null sourceE does nothing.
        /// </summary>
        public void ImportChildElement(XElement dirE, XElement sourceE, ref int num)
        {
            if (sourceE != null)
            {
                foreach (var el in sourceE.Elements("template"))
                {
                    ++num;

                    int id = Refresh_TemplateId();
                    XElement newE;
                    // Trailing digits are stripped, e.g. "Beam12" becomes "Beam" and "12" an empty
                    // name; a source template without Name throws.
                    string name = Regex.Replace(el.Attribute("Name").Value, @"\d+$", "");

                    string ModelType = "", ModelOption = "";

                    if (el.Attribute("ModelType") != null)
                    {
                        ModelType = el.Attribute("ModelType").Value;
                    }

                    if (el.Attribute("ModelOption") != null)
                    {
                        ModelOption = el.Attribute("ModelOption").Value;
                    }
                    if (el.Attribute("ParentID") != null)
                    {
                        string parentId = el.Attribute("ParentID").Value;                      
                        // A top-level source template (ParentID "-1") keeps its unit, format, bill
                        // and model attributes and gets Sort -num: -1 for the first imported, -2
                        // for the second, and so on.
                        if (parentId == "-1")
                        {
                            newE = new XElement("template",
                                                      new XAttribute("Id", id),
                                                      new XAttribute("Name", name),
                                                      new XAttribute("ParentID", dirE.Attribute("Id").Value),
                                                      new XAttribute("Sort", -1*num),
                                                      new XAttribute("Unit", el.Attribute("Unit").Value),
                                                      new XAttribute("Format", el.Attribute("Format").Value),
                                                      new XAttribute("BillsUnitPrice", el.Attribute("BillsUnitPrice").Value),
                                                      new XAttribute("BillsTotalUnitPrice", el.Attribute("BillsTotalUnitPrice").Value),
                                                      new XAttribute("BillsCols", el.Attribute("BillsCols").Value),
                                                      new XAttribute("ModelType", ModelType),
                                                      new XAttribute("ModelOption", ModelOption),
                                                      el.Element("cols"),
                                                      el.Element("propertys"),
                                                      el.Element("selects")
                                                      );
                        }
                        else
                        {
                            // Any other ParentID keeps only Id, Name, ParentID and the sections;
                            // Sort, Unit, Format and the model attributes are not copied.
                            newE = new XElement("template",
                                                      new XAttribute("Id", id),
                                                      new XAttribute("Name", name),
                                                      new XAttribute("ParentID", dirE.Attribute("Id").Value),
                                                       el.Element("cols"),
                                                      el.Element("propertys"),
                                                      el.Element("selects"));
                        }
                    }
                    else
                    {
                        // Without ParentID the full attribute set is copied but no Sort is
                        // written; Unit, Format and the three Bills attributes are read without a
                        // null check in both full cases.
                        newE = new XElement("template",
                                                  new XAttribute("Id", id),
                                                  new XAttribute("Name", name),
                                                  new XAttribute("ParentID", dirE.Attribute("Id").Value),
                                                  new XAttribute("Unit", el.Attribute("Unit").Value),
                                                  new XAttribute("Format", el.Attribute("Format").Value),
                                                  new XAttribute("BillsUnitPrice", el.Attribute("BillsUnitPrice").Value),
                                                  new XAttribute("BillsTotalUnitPrice", el.Attribute("BillsTotalUnitPrice").Value),
                                                  new XAttribute("BillsCols", el.Attribute("BillsCols").Value),
                                                  new XAttribute("ModelType", ModelType),
                                                  new XAttribute("ModelOption", ModelOption),
                                                  el.Element("cols"),
                                                  el.Element("propertys"),
                                                  el.Element("selects")
                                                  );
                    }

                    // The sections still belong to the source, so LINQ to XML adds copies and
                    // leaves the source unchanged; a missing section is null content and is
                    // skipped.
                    dirE.Add(newE);
                }
                // Resetting num here means a later call with the same variable starts counting
                // from one again.
                num = 0;
            }
        }




         /// <summary>
         /// SelectPredicate picks candidates from the start node, conditionPredicate filters them
         /// and resultSelector projects them, in document order; ToArray takes a snapshot, so
         /// callers can edit or remove the results safely.
         /// </summary>
         TResult[] SelByCondition<T1, TResult>(T1 rootE, Func<XElement, bool> conditionPredicate, Func<T1, IEnumerable<XElement>> SelectPredicate, Func<XElement, TResult> resultSelector)
        {

            return SelectPredicate(rootE).Where(conditionPredicate).Select(resultSelector).ToArray();
        }


        XElement[] SelByCondition(XElement rootE, Func<XElement, bool> predicate)
        {

            // Candidates are template elements at any depth below rootE, not rootE itself;
            // callers' predicates read Id, and some ParentID, without a null check, so every
            // template must carry them.
            return SelByCondition(rootE, predicate, (el) => el.Descendants("template"), (el) => el).ToArray();
        }




    }

}
