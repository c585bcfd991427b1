/*
 * Keeps one cost-template XML file at path in step with an in-memory XmlDocument (xmlDoc) and an
 * XElement copy (rootE). The constructor writes a default template when the file is missing and
 * then loads the file. Most methods that change xmlDoc then call Save, which writes the file and
 * reloads both copies through Refresh, so node references taken before a save belong to the
 * discarded document. The insert methods build E elements with an ID, usually a B attribute and an
 * E1 child, and place them under GCBases or under one of its nodes, chosen by an id or by
 * CurrentId. IsValidate and ImportTemplate read the file on disk rather than xmlDoc, and
 * ImportTemplate writes the file itself before reloading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using RaldaZa.QD2013.Data.Core.Template.Model;
using RaldaZa.QD2013.Data.Core.Utils;

namespace RaldaZa.QD2013.Data.Core.Template
{
    public partial class CostTemplateBll
    {
        /// <summary>
        /// XElement view of the same file as xmlDoc. It is replaced on every Refresh, so it is only
        /// as current as the last load or save.
        /// </summary>
        private XElement rootE=null;
        /// <summary>
        /// The file read at construction is the same one every later Save, Refresh, IsValidate and
        /// ImportTemplate reads or writes.
        /// </summary>
        private string path=null;//系统模板存放位置

        /// <summary>
        /// Working document for every editing method. Refresh replaces it with a freshly loaded
        /// instance after each Save.
        /// </summary>
        private XmlDocument xmlDoc = null;//当前操作的模板

        /// <summary>
        /// Setting this swaps the working document, but rootE is not updated until the next
        /// Refresh, and the next Save writes the new document over the file at path.
        /// </summary>
        public XmlDocument XmlDoc
        {
            get { return xmlDoc; }
            set { xmlDoc = value; }
        }
        /// <summary>
        /// 构造函数，包含元素
        /// </summary>
        /// <param name="path"></param>
        public CostTemplateBll(string path)
        {
            // path is stored first because the existence check, the load below and every later
            // Save and Refresh use it.
            this.path = path;

            //判断TemplateRes文件夹是否存在，如果不存在创建\\\\TemplateRes\\\\5.xml
            if (!File.Exists(path))
            {
                // When the file is missing, the default template is written first, so the load
                // below always has a file to read.
                XElement root = CreateCostTemplate();
                XmlDocument xmlDoc = CodeHelper.ConvertXmlDoc(root);
                xmlDoc.Save(path);

                // This assignment is overwritten a few lines down; the document kept is the one
                // read back from disk, not this converted one.
                this.XmlDoc = xmlDoc;
            }

            //根节点的元素
            XmlDocument doc = new XmlDocument();
            // Load throws if the file is not well-formed XML. No structural check is made here;
            // IsValidate does that separately and is not called by the constructor.
            doc.Load(path);
            XmlDoc = doc;
            // rootE is derived from the same loaded document, so both copies start out identical.
            this.rootE=CodeHelper.ConvertXElement(doc);
        }

        /// <summary>
        /// 创建一个模拟的造价模板XML（包含了元素,也没有备份表）
        /// </summary>
        /// <returns></returns>
        private XElement CreateCostTemplate() {

            // Data holds the template's fixed fields. The empty sections after it are the six
            // names IsValidate requires plus userDefine, which ImportTemplate also reads, so a
            // freshly created file passes IsValidate.
            XElement root = new XElement("GCConstruction",
                new XElement("Data", 
                    new XElement("E0", "空白模板"), 
                    new XElement("E3", "A.文本样式"), 
                    new XElement("E7", 100), 
                    new XElement("E1", 100), 
                    new XElement("E13", 100), 
                    new XElement("E11", "净价"), 
                    new XElement("E14", 4), 
                    new XElement("ID", "200704250844440393")
                    ),

                new XElement("GCBases"),
                new XElement("Deletes"),
                new XElement("UnitPages"),
                new XElement("Analyzes"),
                new XElement("Components"),
                new XElement("userDefine")
                );

            return root;
        }

        /// <summary>
        /// \\TemplateRes\\templates\\5.xml
        /// </summary>
        /// <param name="Attributes"></param>
        /// <returns></returns>
        private XmlElement CreateCostTemplate(List<string> Attributes) {
            XmlDeclaration xmldecl;
            // Writes into the existing xmlDoc instead of a new document. xmlDoc must already exist
            // and must not yet have a root element, because an XmlDocument accepts only one
            // document element and throws when a second one is appended.
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "GB2312", null);
            xmlDoc.AppendChild(xmldecl);

            //GCZJ
            XmlElement root,ele1;
            root = xmlDoc.CreateElement("GCConstruction"); 
            xmlDoc.AppendChild(root);  

            // i numbers the placeholder texts in list order: for the list E0, E3 the Data section
            // gets E0 with 测试数据0 and E3 with 测试数据1. Each name must be a valid XML name, or
            // CreateElement throws.
            int i = 0;

            //Data
            XmlElement Data = xmlDoc.CreateElement("Data"); 
            root.AppendChild(Data);
            foreach (string attribute in Attributes)
            {
                ele1 = xmlDoc.CreateElement(attribute);
                ele1.InnerText = "测试数据" + i.ToString();
                Data.AppendChild(ele1);
                i++;
            }

            //依次创建
            ele1 = xmlDoc.CreateElement("GCBases");
            root.AppendChild(ele1);

            ele1 = xmlDoc.CreateElement("Deletes");
            root.AppendChild(ele1);

            ele1 = xmlDoc.CreateElement("UnitPages");
            root.AppendChild(ele1);

            ele1 = xmlDoc.CreateElement("Analyzes");
            root.AppendChild(ele1);


            ele1 = xmlDoc.CreateElement("Components");
            root.AppendChild(ele1);
            return root;
        }
        
        public bool IsValidate() {
            // Validates the file on disk, not xmlDoc, so unsaved in-memory changes are not seen. A
            // missing file gives false without throwing.
            if (File.Exists(path))
            {
                bool hasData = false;
                bool hasGCBase = false;
                bool hasComponent = false;
                bool hasUnitPage = false;
                bool hasAnalyze = false;
                bool hasDelete = false;

                XmlDocument xmlDoc=new XmlDocument();
                // Load throws on malformed XML rather than returning false.
                xmlDoc.Load(path);

                // SelectSingleNode on the document with a bare name matches only a root element
                // named GCConstruction; any other root leaves every flag false.
                if (xmlDoc.SelectSingleNode("GCConstruction") != null) 
                {
                    XmlNode xnode=xmlDoc.SelectSingleNode("GCConstruction");
                    // The asterisk selects direct element children only, so sections nested deeper
                    // do not count.
                    XmlNodeList xnodeList = xnode.SelectNodes("*");
                    if (xnodeList != null)
                    {
                        // Each matching name only sets its flag. Order, duplicates and extra
                        // sections such as userDefine do not change the result.
                        foreach (XmlNode item in xnodeList)
                        {
                            if (item.Name.Equals("Data")) {
                                hasData = true;
                            }
                            else if (item.Name.Equals("GCBases"))
                            {
                                hasGCBase = true;
                            }
                            else if (item.Name.Equals("Components"))
                            {
                                hasComponent = true;
                            }
                            else if (item.Name.Equals("UnitPages"))
                            {
                                hasUnitPage = true;
                            }
                            else if (item.Name.Equals("Analyzes"))
                            {
                                hasAnalyze = true;
                            }
                            else if (item.Name.Equals("Deletes"))
                            {
                                hasDelete = true;
                            }
                        }
                    }
                

                
                }

                // True only when all six sections are present. For example, a file lacking Deletes
                // returns false even when the other five exist.
                return hasData && hasGCBase && hasComponent && hasUnitPage && hasAnalyze && hasDelete;
            }
            return false;
        }

        /// <summary>
        /// 将元素添加到GCBases结尾处
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public XmlElement Add(List<string> attributes)
        {
            // The new element is always named E0 and gets fixed placeholder text. It is created by
            // xmlDoc so it can be appended inside that document.
            XmlElement ele = xmlDoc.CreateElement("E0");
            ele.InnerText="测试数据0" ;
            

            

            // Int32.Parse throws FormatException for non-numeric text. A value of 3 selects
            // /GCConstruction/GCBases/E3, which must exist because its children are read next.
            int parentId=Int32.Parse(featureParentId);

            XmlNode xnode=xmlDoc.SelectSingleNode("/GCConstruction/GCBases/E"+parentId);

            // The new E0 goes at the end of the target's first E1 child. When there is none, a new
            // E1 is created to hold it and appended as the target's last child.
            if (xnode.SelectSingleNode("E1")!=null) {
                xnode.SelectSingleNode("E1").AppendChild(ele);
                
            }
            else
            {
                XmlElement ele1=xmlDoc.CreateElement("E1");
                ele1.AppendChild(ele);
                xnode.AppendChild(ele1);
            }

            // After Save the returned element belongs to the document Refresh discarded, so later
            // edits to it do not reach the file.
            Save();

            return ele;
        }

        /// <summary>
        /// 添加类别节点，指定父节点Id
        /// </summary>
        /// <param name="attributes"></param>
        /// <param name="parentElement"></param>
        /// <returns></returns>
        public XmlElement AddByParentId(List<string> attributes,XmlElement parentElement)
        {
            XmlElement ele1 = null;
            // IsEmpty is true for an element with no content at all, so such a parent adds
            // nothing. Save still runs and null is returned.
            if (parentElement != null && !parentElement.IsEmpty)
            {
                //1.先判断存不存在
                XmlNode xnode = xmlDoc.SelectSingleNode("/GCConstruction/GCBases/"+parentElement.Name);
                
                {
                   
                    // attributes must hold at least three entries: ID, B and the text, in that
                    // order. The target is the node under GCBases with the same name as
                    // parentElement, and it must exist.
                    ele1 = xmlDoc.CreateElement("E");
                    ele1.SetAttribute("ID",attributes[0]);
                    ele1.SetAttribute("B", attributes[1]);
                    ele1.InnerText = attributes[2];
                    xnode.AppendChild(ele1);
                }
                
            }
                Save();
                return ele1;
        }

        /// <summary>
        /// 插入类别节点
        /// </summary>
        /// <param name="attributes"></param>
        /// <param name="selectElement"></param>
        /// <returns></returns>
        public XmlElement Insert(List<string> attributes,XmlElement selectElement)
        {
            // The path joins the root name, selectElement's name, its parent's name and the name
            // of that parent's first child. The first node matching the path becomes the insertion
            // point and must exist.
            XmlNode node=xmlDoc.SelectSingleNode("/" + xmlDoc.DocumentElement.Name + "/" + selectElement.Name + "/" + selectElement.ParentNode.Name + "/" + selectElement.ParentNode.FirstChild.Name);
            // attributes[0], [1] and [2] give ID, B and the text, as in AddByParentId.
            XmlElement ele = xmlDoc.CreateElement("E");
            ele.SetAttribute("ID", attributes[0]);
            ele.SetAttribute("B", attributes[1]);
            ele.InnerText = attributes[2];
            // The new E is placed immediately before the found node, under that node's own parent.
            node.ParentNode.InsertBefore(ele, node);
            Save();
            return ele;
        }

        /// <summary>
        /// 删除类别节点
        /// </summary>
        /// <param name="selectElement"></param>
        /// <returns></returns>
        public bool Delete(XmlElement selectElement) {            
            // The E children of GCBases/<parent name> are counted until selectElement is reached.
            // i ends as its zero-based position among them, or as their count when it is not one
            // of them.
            XmlNodeList nodeList = xmlDoc.SelectSingleNode("/" + xmlDoc.DocumentElement.Name + "/" + "GCBases" + "/" + selectElement.ParentNode.Name).SelectNodes("E");
            int i = 0;

            foreach (XmlNode node in nodeList)
            {
                if(node==selectElement)
                    break;
                i++;
            }

            XmlElement ele = xmlDoc.CreateElement("E" + i);
            int count = 0;
            while (ele.HasChildNodes)
            {
                XmlNode node = ele.FirstChild;
                ele.RemoveChild(node);
                
                XmlElement selectElement2 = (XmlElement)xmlDoc.SelectSingleNode("/" + xmlDoc.DocumentElement.Name + "/" + selectElement.Name + "/" + selectElement.ParentNode.Name);
                selectElement2.AppendChild(node);
                count++;
            }
            // selectElement is taken out of the tree together with its attributes and children.
            selectElement.ParentNode.RemoveChild(selectElement);
            selectElement = ele;
            // Save writes the removal and reloads, so selectElement and any other node held by the
            // caller now belong to the old document.
            Save();

            return true;
        }

        /// <summary>
        /// 类别节点的粘贴操作
        /// </summary>
        /// <param name="pasteElement"></param>
        /// <param name="selectElement"></param>
        /// <returns></returns>
        public XmlElement Paste(XmlElement pasteElement, XmlElement selectElement)
        {
            return null;
        }


        /// <summary>
        /// 插入类别节点
        /// </summary>
        public string Insert()
        {
            string insertFlag = "";

            //获取当前节点，无当前节点，不能进行后续操作
            XmlNode currentNode=xmlDoc.SelectSingleNode("GCConstruction/GCBases/E" + this.CurrentId);
            
            // currentNode is E<CurrentId> directly under GCBases and must exist. For a CurrentId
            // of 5 that is GCConstruction/GCBases/E5.
            XmlElement ele = (XmlElement)currentNode;

            //获取父节点细节。同级别的第一个节点，用来插入同级别的类别丙丁戊
            XmlNode parentNode=null;//第一个类别节点
            XmlNode firstTypeNode=null;//第一个类别节点

            if (currentNode.ParentNode == null)
                return null;//根节点不能添加,不可能的事情

            //父节点
            parentNode = currentNode.ParentNode;

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0")) {

                //1.判断有没有E1的节点，如果没有，增加E1
                if (parentNode.SelectSingleNode("E1") == null)
                {
                    //增加甲下的类别，乙，如果有，那么中止
                    parentNode.AppendChild(xmlDoc.CreateElement("E1"));
                }

                parentNode = parentNode.SelectSingleNode("E1");
            }
            // SelectSingleNode with "E" matches only an element named exactly E, so siblings such
            // as E5 or E1 are never taken as the first category.
            firstTypeNode = parentNode.SelectSingleNode("E");

            // With no E yet, the new category is appended at the end of the parent. Otherwise
            // InsertTypeAfter places it right after the first E.
            if (firstTypeNode == null)
            {
                //增加一个E节点，E
                firstTypeNode = xmlDoc.CreateElement("E");
                ((XmlElement)firstTypeNode).SetAttribute("ID", CreateCostAttributeId());
                parentNode.AppendChild(firstTypeNode);
                
                //增加全关联项                 
                XmlElement ele1 = xmlDoc.CreateElement("E1");
                // The same R is used for B and for the displayed text, so the two match.
                string R=CreateRandomName(3);
                // InnerText stores the text literally, so "&lt;" is escaped again on save and
                // reads back as "&lt;新类别R…&gt;", not with angle brackets. B holds the same random
                // name R as the text.
                ele1.InnerText = insertFlag = "&lt;新类别R"+R+"&gt;";
                ((XmlElement)firstTypeNode).SetAttribute("B", R);
                firstTypeNode.AppendChild(ele1);

                
            }
            else
            {
                //增加同级的类别
                insertFlag = InsertTypeAfter(parentNode, firstTypeNode);
            }            

            // Saving here covers both branches. The E1 added under an E0 parent is written by this
            // same save.
            Save();

            // Returns the text written into the new E1.
            return insertFlag;
        }

        /// <summary>
        /// Adds a new category E with its E1 under parentNode, right after firstTypeNode, and
        /// returns its text. The caller saves.
        /// </summary>
        private string InsertTypeAfter(XmlNode parentNode, XmlNode firstTypeNode)
        {
            // Each call takes a fresh ID from CreateCostAttributeId.
            XmlNode newNode=xmlDoc.CreateElement("E");
            ((XmlElement)newNode).SetAttribute("ID", CreateCostAttributeId());
            XmlElement ele1 = xmlDoc.CreateElement("E1");
            string R = CreateRandomName(3);
            ((XmlElement)newNode).SetAttribute("B", R);
            string insertFlag = ele1.InnerText = "&lt;新类别R" + R + "&gt;";
            newNode.AppendChild(ele1);

            // Inserting after the first E, not the last, puts the newest category second. Starting
            // from E(a), E(b), two calls give E(a), E(new2), E(new1), E(b).
            parentNode.InsertAfter(newNode, firstTypeNode);
            return insertFlag;
        }

        /// <summary>
        /// 插入类别节点并且指定类别内容（在当前节点前插入）
        /// </summary>
        public string Insert(Dictionary<string,string> columns)
        {
            string insertE1 = "";

            //获取当前节点，无当前节点，不能进行后续操作
            XmlNode currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/E" + this.CurrentId);

            // The current node is found as in Insert(): E<CurrentId> under GCBases, which must
            // exist because its ParentNode is read next.
            XmlElement ele = (XmlElement)currentNode;

            //获取父节点细节。同级别的第一个节点，用来插入同级别的类别丙丁戊
            XmlNode parentNode = null;//第一个类别节点
            XmlNode firstTypeNode = null;//第一个类别节点

            if (currentNode.ParentNode == null)
                return null;//根节点不能添加,不可能的事情

            //父节点
            parentNode = currentNode.ParentNode;

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {

                //1.判断有没有E1的节点，如果没有，增加E1
                if (parentNode.SelectSingleNode("E1") == null)
                {
                    //增加甲下的类别，乙，如果有，那么中止
                    parentNode.AppendChild(xmlDoc.CreateElement("E1"));
                }

                parentNode = parentNode.SelectSingleNode("E1");
            }

            //插入类别（类别和类别项目新增，如果有费率，那么费率也新增）
            if (columns == null || columns.Count == 0)
                return null;


            //增加一个E节点，E
            XmlNode newNode = xmlDoc.CreateElement("E");
            ((XmlElement)newNode).SetAttribute("ID", CreateCostAttributeId());

            // The generated ID is replaced when columns supplies one. B is set only when supplied,
            // so the new category may have no B attribute.
            if (columns.ContainsKey("ID"))
            {
                ((XmlElement)newNode).SetAttribute("ID", columns["ID"]);
            }

            if (columns.ContainsKey("B"))
            {
                ((XmlElement)newNode).SetAttribute("B", columns["B"]);
            }
            //增加全关联项                 
            XmlElement ele1 = xmlDoc.CreateElement("E1");
            
            // Without an E1 key the E1 child is left empty and the method returns an empty string.
            // Keys other than ID, B and E1 are ignored in this overload.
            if (columns.ContainsKey("E1"))
            {
                ele1.InnerText = insertE1 = columns["E1"];
            }

            newNode.AppendChild(ele1);

            // The new E becomes the sibling directly before the current node. For siblings A, C
            // with current C the order becomes A, new, C.
            parentNode.InsertBefore(newNode, currentNode);            

            Save();

            return insertE1;

        }


        /// <summary>
        /// 插入类别节点
        /// </summary>
        public string InsertAt(string id)
        {
            //default中的属性
            string insertFlag = "";

            bool hasChildE = false;
            bool hasE1=false;

            List<string> siblingIdList = new List<string>();//兄弟节点的ID列表
            List<string> siblingBList = new List<string>();//兄弟节点的B列表
            List<string> siblingE1List = new List<string>();//兄弟节点的E1列表


            XmlNode currentNode = null;//当前节点
            XmlNode parentNode = null;//父亲节点
            XmlNode firstTypeNode = null;//第一个类别节点

            // A blank id falls back to CurrentId. The fixed prefix string joined to it must form
            // the name of an element directly under GCBases.
            if (string.IsNullOrWhiteSpace(id))
            {
                //获取当前节点，无当前节点，不能进行后续操作
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/!雷迪压吾分地笋过窑捉豌项" + this.CurrentId);
            }
            else
            {
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/!雷迪压吾分地笋过窑捉豌项" + id);
            }

            // The node found must exist, since its ParentNode is read right away.
            XmlElement ele = (XmlElement)currentNode;


            //甲元素不能添加类别
            if (currentNode.ParentNode == null)
                return null;//根节点不能添加,不可能的事情

            //父节点
            parentNode = currentNode.ParentNode;

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {
                // When the parent is named E0, the method returns null with nothing changed or
                // saved.
                return null;
            }

            //是否有子元素
            if (ele.HasChildNodes)
            {
                hasChildE = true;
                foreach (XmlNode child in ele.ChildNodes)
                {//当前节点的子元素及顺序
                    if (child.Name.ToUpper().Equals("E1"))
                    {//全关联项
                        hasE1 = true;
                    }
                    else
                    {
                        foreach (XmlNode item in ele.ChildNodes)
                        {
                            if (String.IsNullOrEmpty(((XmlElement)item).InnerText))
                            {
                                siblingE1List.Add("");
                                continue;
                            }
                            else if (((XmlElement)item).InnerText.Equals(String.Empty))
                            {
                                siblingE1List.Add("");
                                continue;
                            }

                            siblingE1List.Add(((XmlElement)item).InnerText);
                        }
                    }
                    
                }
            }

            //父节点的子元素及顺序
            if (parentNode.HasChildNodes)
            {
                // Every child of parentNode is read as an XmlElement with an ID attribute, and a
                // child lacking ID throws here. B is collected only where it is present.
                foreach (XmlNode item in parentNode.ChildNodes)
                {
                    siblingIdList.Add(((XmlElement)item).Attributes["ID"].Value);
                    if (((XmlElement)item).Attributes["B"] != null)
                        siblingBList.Add(((XmlElement)item).Attributes["B"].Value);
                }
            }

            //现在插入
            XmlNode newNode = xmlDoc.CreateElement("E");
            ((XmlElement)newNode).SetAttribute("ID", CreateCostAttributeId());

            ((XmlElement)newNode).SetAttribute("B", CreateRandomName(13));
            
            // SetAttribute replaces an existing value, so B ends up with the value from
            // CreateRandomName(3) set next, not the one from CreateRandomName(13). The text uses
            // its own CreateRandomName(3) call, so it is not tied to B.
            XmlElement ele1 = xmlDoc.CreateElement("E1");
            ((XmlElement)newNode).SetAttribute("B", CreateRandomName(3));
            ele1.InnerText = insertFlag = "&lt;新类别R" + CreateRandomName(3) + "&gt;";
            newNode.AppendChild(ele1);

            // Placed directly before the current node. Save then writes the file and reloads.
            parentNode.InsertBefore(newNode, currentNode);

            
            Save();

            return insertFlag;

        }


        /// <summary>
        /// 插入类别节点并且指定类别内容（在当前节点前插入）
        /// </summary>
        public string InsertAt(string id, Dictionary<string, string> columns)
        {
            string insertE1 = "";

            //default中的属性

            bool hasChildE = false;
            bool hasE1 = false;

            List<string> siblingIdList = new List<string>();//兄弟节点的ID列表
            List<string> siblingBList = new List<string>();//兄弟节点的B列表
            List<string> siblingE1List = new List<string>();//兄弟节点的E1列表


            XmlNode currentNode = null;//当前节点
            XmlNode parentNode = null;//父亲节点
            XmlNode firstTypeNode = null;//第一个类别节点

            // A blank id falls back to CurrentId. The node name is 甲 followed by the id, directly
            // under GCBases.
            if (string.IsNullOrWhiteSpace(id))
            {
                //获取当前节点，无当前节点，不能进行后续操作
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + this.CurrentId);
            }
            else
            {
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + id);
            }

            // The node must exist, because its ParentNode is read next.
            XmlElement ele = (XmlElement)currentNode;


            //甲元素不能添加类别
            if (currentNode.ParentNode == null)
                return null;//根节点不能添加,不可能的事情

            //父节点
            parentNode = currentNode.ParentNode;

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {
                // When the parent is named E0, null is returned with nothing changed or saved.
                return null;
            }

            //是否有子元素
            if (ele.HasChildNodes)
            {
                hasChildE = true;
                foreach (XmlNode child in ele.ChildNodes)
                {//当前节点的子元素及顺序
                    if (child.Name.ToUpper().Equals("E1"))
                    {//全关联项
                        hasE1 = true;
                    }
                    else
                    {
                        foreach (XmlNode item in ele.ChildNodes)
                        {
                            if (String.IsNullOrEmpty(((XmlElement)item).InnerText))
                            {
                                siblingE1List.Add("");
                                continue;
                            }
                            else if (((XmlElement)item).InnerText.Equals(String.Empty))
                            {
                                siblingE1List.Add("");
                                continue;
                            }

                            siblingE1List.Add(((XmlElement)item).InnerText);
                        }
                    }

                }
            }

            //父节点的子元素及顺序
            if (parentNode.HasChildNodes)
            {
                // As in InsertAt(id), every child of the parent must be an element with an ID
                // attribute, or this loop throws.
                foreach (XmlNode item in parentNode.ChildNodes)
                {
                    siblingIdList.Add(((XmlElement)item).Attributes["ID"].Value);
                    if (((XmlElement)item).Attributes["B"] != null)
                        siblingBList.Add(((XmlElement)item).Attributes["B"].Value);
                }
            }

            //现在插入
            XmlNode newNode = xmlDoc.CreateElement("E");


            // No ID is generated here, so the new E carries ID and B only when columns supplies
            // them. columns must not be null, because ContainsKey is called on it.
            if (columns.ContainsKey("ID"))
            {
                ((XmlElement)newNode).SetAttribute("ID", columns["ID"]);
            }

            if (columns.ContainsKey("B"))
            {
                ((XmlElement)newNode).SetAttribute("B", columns["B"]);
            }
            //增加全关联项                 
            XmlElement ele1 = xmlDoc.CreateElement("E1");

            // Without an E1 key the E1 child stays empty and an empty string is returned.
            if (columns.ContainsKey("E1"))
            {
                ele1.InnerText = insertE1 = columns["E1"];
            }

            newNode.AppendChild(ele1);

            // Placed directly before the current node, then saved.
            parentNode.InsertBefore(newNode, currentNode);

            Save();

            return insertE1;

        }

        /// <summary>
        /// 插入类别节点
        /// </summary>
        public string InsertAfter(string id)
        {
            string insertFlag = "";

            //default中的属性

            bool hasChildE = false;
            bool hasE1 = false;

            List<string> siblingIdList = new List<string>();//兄弟节点的ID列表
            List<string> siblingBList = new List<string>();//兄弟节点的B列表
            List<string> siblingE1List = new List<string>();//兄弟节点的E1列表


            XmlNode currentNode = null;//当前节点
            XmlNode parentNode = null;//父亲节点
            XmlNode firstTypeNode = null;//第一个类别节点

            // A blank id falls back to CurrentId. The node is 甲 followed by the id, directly under
            // GCBases, and must exist.
            if (string.IsNullOrWhiteSpace(id))
            {
                //获取当前节点，无当前节点，不能进行后续操作
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + this.CurrentId);
            }
            else
            {
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + id);
            }

            XmlElement ele = (XmlElement)currentNode;


            //甲元素不能添加类别
            if (currentNode.ParentNode == null)
                return null;//根节点不能添加,不可能的事情

            //父节点
            parentNode = currentNode.ParentNode;

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {
                // When the parent is named E0, null is returned with nothing changed.
                return null;
            }

            //是否有子元素
            if (ele.HasChildNodes)
            {
                hasChildE = true;
                foreach (XmlNode child in ele.ChildNodes)
                {//当前节点的子元素及顺序
                    if (child.Name.ToUpper().Equals("E1"))
                    {//全关联项
                        hasE1 = true;
                    }
                    else
                    {
                        foreach (XmlNode item in ele.ChildNodes)
                        {
                            if (String.IsNullOrEmpty(((XmlElement)item).InnerText))
                            {
                                siblingE1List.Add("");
                                continue;
                            }
                            else if (((XmlElement)item).InnerText.Equals(String.Empty))
                            {
                                siblingE1List.Add("");
                                continue;
                            }

                            siblingE1List.Add(((XmlElement)item).InnerText);
                        }
                    }

                }
            }

            //父节点的子元素及顺序
            if (parentNode.HasChildNodes)
            {
                // Every child of the parent must be an element with an ID attribute, or this loop
                // throws.
                foreach (XmlNode item in parentNode.ChildNodes)
                {
                    siblingIdList.Add(((XmlElement)item).Attributes["ID"].Value);
                    if (((XmlElement)item).Attributes["B"] != null)
                        siblingBList.Add(((XmlElement)item).Attributes["B"].Value);
                }
            }

            //现在插入
            XmlNode newNode = xmlDoc.CreateElement("E");
            ((XmlElement)newNode).SetAttribute("ID", CreateCostAttributeId());

            ((XmlElement)newNode).SetAttribute("B", CreateRandomName(13));

            // As in InsertAt(id), the later SetAttribute replaces B, and the text comes from a
            // separate CreateRandomName(3) call.
            XmlElement ele1 = xmlDoc.CreateElement("E1");
            ((XmlElement)newNode).SetAttribute("B", CreateRandomName(3));
            ele1.InnerText = insertFlag = "&lt;新类别R" + CreateRandomName(3) + "&gt;";
            newNode.AppendChild(ele1);

            // Matches InsertAt(id) except for placement: the new E goes directly after the current
            // node, so for A, C with current A the order becomes A, new, C.
            parentNode.InsertAfter(newNode, currentNode);


            Save();

            return insertFlag;

        }

        /// <summary>
        /// 插入类别节点并且指定类别内容（在当前节点后插入）
        /// </summary>
        public string InsertAfter(string id, Dictionary<string, string> columns)
        {
            string insertE1 = "";

            //default中的属性

            bool hasChildE = false;
            bool hasE1 = false;

            List<string> siblingIdList = new List<string>();//兄弟节点的ID列表
            List<string> siblingBList = new List<string>();//兄弟节点的B列表
            List<string> siblingE1List = new List<string>();//兄弟节点的E1列表


            XmlNode currentNode = null;//当前节点
            XmlNode parentNode = null;//父亲节点
            XmlNode firstTypeNode = null;//第一个类别节点

            // This overload uses the E prefix: an id of 4 selects GCBases/E4. A blank id falls
            // back to CurrentId.
            if (string.IsNullOrWhiteSpace(id))
            {
                //获取当前节点，无当前节点，不能进行后续操作
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/E" + this.CurrentId);
            }
            else
            {
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/E" + id);
            }

            XmlElement ele = (XmlElement)currentNode;


            //甲元素不能添加类别
            if (currentNode.ParentNode == null)
                return null;//根节点不能添加,不可能的事情

            //父节点
            parentNode = currentNode.ParentNode;

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {
                return null;
            }

            //是否有子元素
            if (ele.HasChildNodes)
            {
                hasChildE = true;
                foreach (XmlNode child in ele.ChildNodes)
                {//当前节点的子元素及顺序
                    if (child.Name.ToUpper().Equals("E1"))
                    {//全关联项
                        hasE1 = true;
                    }
                    else
                    {
                        foreach (XmlNode item in ele.ChildNodes)
                        {
                            if (String.IsNullOrEmpty(((XmlElement)item).InnerText))
                            {
                                siblingE1List.Add("");
                                continue;
                            }
                            else if (((XmlElement)item).InnerText.Equals(String.Empty))
                            {
                                siblingE1List.Add("");
                                continue;
                            }

                            siblingE1List.Add(((XmlElement)item).InnerText);
                        }
                    }

                }
            }

            //父节点的子元素及顺序
            if (parentNode.HasChildNodes)
            {
                foreach (XmlNode item in parentNode.ChildNodes)
                {
                    siblingIdList.Add(((XmlElement)item).Attributes["ID"].Value);
                    if (((XmlElement)item).Attributes["B"] != null)
                        siblingBList.Add(((XmlElement)item).Attributes["B"].Value);
                }
            }

            //现在插入
            XmlNode newNode = xmlDoc.CreateElement("E");


            // ID and B are set only when columns supplies them. columns must not be null, since
            // ContainsKey is called on it.
            if (columns.ContainsKey("ID"))
            {
                ((XmlElement)newNode).SetAttribute("ID", columns["ID"]);
            }

            if (columns.ContainsKey("B"))
            {
                ((XmlElement)newNode).SetAttribute("B", columns["B"]);
            }
            //增加全关联项                 
            XmlElement ele1 = xmlDoc.CreateElement("E1");

            if (columns.ContainsKey("E1"))
            {
                // The returned value is this E1 text, or an empty string when the key is absent.
                ele1.InnerText = insertE1 = columns["E1"];
            }

            newNode.AppendChild(ele1);

            // Placed directly after the current node, then saved.
            parentNode.InsertAfter(newNode, currentNode);


            Save();

            return insertE1;

        }

        /// <summary>
        /// 插入类别节点并且指定父节点的ID
        /// </summary>
        public string Insert(string parentId)
        {
            string insertFlag = "";

            bool hasChildE = false;
            bool hasE1 = false;


            XmlNode currentNode = null;//当前节点
            XmlNode parentNode = null;//父亲节点
            XmlNode firstTypeNode = null;//第一个类别节点
           

            // A blank parentId returns null with nothing changed or saved.
            if (string.IsNullOrWhiteSpace(parentId))
            {
                //获取当前节点，无当前节点，不能进行后续操作
                parentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + this.CurrentId);
                return null;
            }
            else
            {
                parentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + parentId);
            }

            // A parentId whose node is not found also returns null without changes.
            if (parentNode == null)
                return null;//根节点不能添加

            XmlElement ele = (XmlElement)parentNode;

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {
                //1.判断有没有E1的节点，如果没有，增加E1
                if (parentNode.SelectSingleNode("E1") == null)
                {
                    //增加甲下的类别，乙，如果有，那么中止
                    parentNode.AppendChild(xmlDoc.CreateElement("E1"));
                }

                parentNode = parentNode.SelectSingleNode("E1");
                return null;//根节点不能添加,不可能的事情
            }

            // The first child named exactly E under the found node decides where the new category
            // goes.
            firstTypeNode = parentNode.SelectSingleNode("E");

            // With no E child yet, the new E is appended under the found node, saved, and its text
            // returned. Its B and text come from separate CreateRandomName calls.
            if (firstTypeNode == null)
            {
                //现在插入
                XmlNode newNode = xmlDoc.CreateElement("E");
                ((XmlElement)newNode).SetAttribute("ID", CreateCostAttributeId());
                ((XmlElement)newNode).SetAttribute("B", CreateRandomName(13));

                XmlElement ele1 = xmlDoc.CreateElement("E1");
                ele1.InnerText = insertFlag = "&lt;新类别R" + CreateRandomName(3) + "&gt;";
                newNode.AppendChild(ele1);

                parentNode.AppendChild(newNode);


                Save();

                return insertFlag;

            }


            //父节点的子元素及顺序
            if (parentNode.HasChildNodes)
            {
                // Otherwise a new E is added under the node found by parentId, right after its
                // first E, and saved.
                insertFlag = InsertTypeAfter(parentNode, firstTypeNode);
                Save();
                return insertFlag;
            }

            return null;

        }

        /// <summary>
        /// 插入类别节点并且指定类别内容（添加到指定父节点下）
        /// </summary>
        public string Insert(string parentId, Dictionary<string, string> columns)
        {
            string insertE1 = "";


            bool hasChildE = false;
            bool hasE1 = false;


            XmlNode currentNode = null;//当前节点
            XmlNode parentNode = null;//父亲节点
            XmlNode firstTypeNode = null;//第一个类别节点


            // A blank parentId returns null with nothing changed or saved.
            if (string.IsNullOrWhiteSpace(parentId))
            {
                //获取当前节点，无当前节点，不能进行后续操作
                parentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/E" + this.CurrentId);
                return null;
            }
            else
            {
                // The E prefix is used: a parentId of 3 selects GCBases/E3.
                parentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/E" + parentId);
            }

            XmlElement ele = (XmlElement)parentNode;


            // A node that is not found returns null without changes.
            if (parentNode == null)
                return null;//根节点不能添加

            //甲元素不能添加类别
            if (parentNode.ParentNode == null)
                return null;//根节点不能添加,不可能的事情

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {
                //1.判断有没有E1的节点，如果没有，增加E1
                if (parentNode.SelectSingleNode("E1") == null)
                {
                    //增加甲下的类别，乙，如果有，那么中止
                    parentNode.AppendChild(xmlDoc.CreateElement("E1"));
                }

                // A parentId of 0 selects E0. An E1 child is added to it when missing, but the
                // method returns null before saving, so that E1 stays only in memory until some
                // later Save writes it.
                parentNode = parentNode.SelectSingleNode("E1");
                return null;//根节点不能添加,不可能的事情

            }


            {
                //插入类别（类别和类别项目新增，如果有费率，那么费率也新增）
                if (columns == null || columns.Count == 0)
                    return null;


                //增加一个E节点，E
                XmlNode newNode = xmlDoc.CreateElement("E");
                ((XmlElement)newNode).SetAttribute("ID", CreateCostAttributeId());


                // Defaults are set first: a fresh ID, B from CreateRandomName(3), and placeholder
                // text from a separate call. The column values below then replace them.
                XmlElement ele1 = xmlDoc.CreateElement("E1");
                ((XmlElement)newNode).SetAttribute("B", CreateRandomName(3));
                ele1.InnerText = insertE1 = "&lt;新类别R" + CreateRandomName(3) + "&gt;";

                if (columns.ContainsKey("ID"))
                {
                    ((XmlElement)newNode).SetAttribute("ID", columns["ID"]);
                }

                if (columns.ContainsKey("B"))
                {
                    ((XmlElement)newNode).SetAttribute("B", columns["B"]);
                }
            
                if (columns.ContainsKey("E1"))
                {
                    ele1.InnerText = insertE1 = columns["E1"];
                }

                //再遍历其他列
                foreach (KeyValuePair<string, string> kv in columns)
                {
                    // Every other key becomes a child element holding its value as text, in the
                    // dictionary's enumeration order. Each key must be a valid XML name, or
                    // CreateElement throws.
                    if (kv.Key.Equals("ID") || kv.Key.Equals("B") || kv.Key.Equals("E1"))
                        continue;

                    XmlElement ele2 = xmlDoc.CreateElement(kv.Key);
                    ele2.InnerText = kv.Value;
                    newNode.AppendChild(ele2);

                }

                // E1 is appended after those extra children, so the columns ID 7 and E2 x give <E
                // ID="7" B=…><E2>x</E2><E1>…</E1></E>.
                newNode.AppendChild(ele1);

                // The new E becomes the last child of the node found by parentId.
                parentNode.AppendChild(newNode);
            }
            


            Save();

            return insertE1;

        }

        /// <summary>
        /// 插入类别节点
        /// </summary>
        public string InsertChild(string id)
        {
            //default中的属性
            string insertFlag = null;

            bool hasChildE = false;
            bool hasE1 = false;



            XmlNode currentNode = null;//当前节点
            XmlNode parentNode = null;//父亲节点
            XmlNode firstTypeNode = null;//第一个类别节点

            //决定父节点
            if (string.IsNullOrWhiteSpace(id))
            {
                //获取当前节点，无当前节点，不能进行后续操作
                parentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + this.CurrentId);
                // A blank id returns null with nothing changed or saved.
                return null;
            }
            else
            {
                // The node 甲<id> under GCBases must exist, because its Name is read next.
                parentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + id);
            }

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {
                //1.判断有没有E1的节点，如果没有，增加E1
                if (parentNode.SelectSingleNode("E1") == null)
                {
                    //增加甲下的类别，乙，如果有，那么中止
                    parentNode.AppendChild(xmlDoc.CreateElement("E1"));
                }

                parentNode = parentNode.SelectSingleNode("E1");
            }
            firstTypeNode = parentNode.SelectSingleNode("E");

            // In both branches the new E is appended as the last child of the found node, and
            // neither branch sets B.
            if (firstTypeNode == null)
            {
                //增加一个E节点，E
                firstTypeNode = xmlDoc.CreateElement("E");
                ((XmlElement)firstTypeNode).SetAttribute("ID", CreateCostAttributeId());

                XmlElement ele1 = xmlDoc.CreateElement("E1");
                // Real angle brackets are used here, so the text reads back as "<新类别R…>", unlike
                // the "&lt;" form written by the other insert methods.
                ele1.InnerText = insertFlag = "<新类别R" + CreateRandomName(3) + ">";
                firstTypeNode.AppendChild(ele1);

                parentNode.AppendChild(firstTypeNode );
                
            }
            else
            {
                //增加同级的类别
                XmlNode newNode = xmlDoc.CreateElement("E");
                ((XmlElement)newNode).SetAttribute("ID", CreateCostAttributeId());
                XmlElement ele1 = xmlDoc.CreateElement("E1");
                ele1.InnerText = insertFlag = "<新类别R" + CreateRandomName(3) + ">";
                newNode.AppendChild(ele1);

                parentNode.AppendChild(newNode);

            }

            // Save writes the new category and reloads xmlDoc and rootE.
            Save();

            return insertFlag;

        }

        /// <summary>
        /// 插入类别节点并且指定类别内容（添加到当前节点的父节点下）
        /// </summary>
        public string InsertChild(string id, Dictionary<string, string> columns)
        {
            string insertE1 = "";


            bool hasChildE = false;
            bool hasE1 = false;


            XmlNode currentNode = null;//当前节点
            XmlNode parentNode = null;//父亲节点
            XmlNode firstTypeNode = null;//第一个类别节点

            if (string.IsNullOrWhiteSpace(id))
            {
                //获取当前节点，无当前节点，不能进行后续操作
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/E" + this.CurrentId);
            }
            else
            {
                // The E prefix is used: an id of 2 selects GCBases/E2, which must exist because
                // its ParentNode is read next.
                currentNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/E" + id);
            }

            XmlElement ele = (XmlElement)currentNode;


            //甲元素不能添加类别
            if (currentNode.ParentNode == null)
                return null;//根节点不能添加,不可能的事情

            //父节点
            parentNode = currentNode.ParentNode;

            //！那么如果元素位置是甲，那么这个操作是错误的
            if (parentNode.Name.Equals("E0"))
            {
                //1.判断有没有E1的节点，如果没有，增加E1
                if (parentNode.SelectSingleNode("E1") == null)
                {
                    //增加甲下的类别，乙，如果有，那么中止
                    parentNode.AppendChild(xmlDoc.CreateElement("E1"));
                }

                parentNode = parentNode.SelectSingleNode("E1");
            }
            firstTypeNode = parentNode.SelectSingleNode("E");

            //插入类别（类别和类别项目新增，如果有费率，那么费率也新增）
            if (columns == null || columns.Count == 0)
                return null;


            //增加一个E节点，E
            XmlNode newNode = xmlDoc.CreateElement("E");
            ((XmlElement)newNode).SetAttribute("ID", CreateCostAttributeId());


            // Defaults come first: a fresh ID, B from CreateRandomName(3), and placeholder text
            // from a second call. insertE1 holds the B value only until the text replaces it.
            XmlElement ele1 = xmlDoc.CreateElement("E1");
            insertE1 = CreateRandomName(3);
            ((XmlElement)newNode).SetAttribute("B", insertE1);
            ele1.InnerText = insertE1 = "&lt;新类别R" + CreateRandomName(3) + "&gt;";

            if (columns.ContainsKey("ID"))
            {
                ((XmlElement)newNode).SetAttribute("ID", columns["ID"]);
            }

            if (columns.ContainsKey("B"))
            {
                ((XmlElement)newNode).SetAttribute("B", columns["B"]);
            }

            if (columns.ContainsKey("E1"))
            {
                ele1.InnerText = insertE1 = columns["E1"];
            }
            
            //再遍历其他列
            foreach (KeyValuePair<string, string> kv in columns)
            {
                // Every other key becomes a child element with its value as text, in enumeration
                // order. Each key must be a valid XML name.
                if (kv.Key.Equals("ID")||kv.Key.Equals("B")||kv.Key.Equals("E1"))
                    continue;

                XmlElement ele2 = xmlDoc.CreateElement(kv.Key);
                ele2.InnerText = kv.Value;
                newNode.AppendChild(ele2);

            }

            // E1 is appended after the extra children, so it is always the last child of the new
            // E.
            newNode.AppendChild(ele1);

            // The new E is appended to the current node's parent, GCBases, so it lands after all
            // existing top-level nodes rather than inside the current node.
            parentNode.AppendChild(newNode);

            Save();

            return insertE1;

        }

        /// <summary>
        /// 更新某节点的属性
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="id"></param>
        public void Update(string fieldName,string fieldValue,string id)
        {
        }

        /// <summary>
        /// 删除类别节点
        /// </summary>
        /// <param name="id"></param>
        public void Delete(string id) {


            //0.获取节点和替代节点
            //需要删除的节点
             /*
              * 1.获取该节点（需删除节点），获取其前驱节点和后续节点，
              * 2.并且将其后续结点依次全部放置到前驱节点
              * 3.以及将该节点的子元素放置到最后一个前驱节点后面（可能子元素含有元素）
              * 4.保存
             */

            //0.1 当前节点

            if (string.IsNullOrWhiteSpace(id))
                return;

            //1.先找到需要删除的节点
            XmlNode deleteNode = xmlDoc.SelectSingleNode("GCConstruction/GCBases/甲" + id);

            // An id with no matching node returns without changes or saving.
            if (deleteNode == null)
            {
                return;
            }


            //获取当前节点
            XmlNode parentNode = deleteNode.ParentNode;
            XmlNode entNode = deleteNode;

            if (parentNode == null)
                return;

            //2.获取其前驱节点和后续节点
            XmlNode priorNode = deleteNode.PreviousSibling;
            // Without a previous sibling nothing is moved, deleted or saved, so the first child of
            // a parent can never be removed this way.
            XmlNode followingNode = deleteNode.NextSibling;


            //!不能没有前驱节点,那么就不删除
            if (priorNode == null)
                return;
            
            //2.1如果有前驱结点，那么将其后续结点依次全部放置到前驱节点之后，
            if(followingNode!=null)
            {
                // Each pass takes deleteNode's new next sibling until deleteNode is the last
                // child, so its children can then be moved and it can be removed from the end.
                do
                {
                    // Each following sibling is moved to directly before deleteNode, so their order
                    // is kept. With P, D, F1, F2 the siblings become P, F1, F2, D.
                    parentNode.InsertBefore(followingNode, deleteNode);
                    followingNode = deleteNode.NextSibling;

                } while (followingNode != null);
            }

            //2.2将该节点的子元素依次全部放置到前驱节点之后
            while (deleteNode.HasChildNodes)
            {
                ((XmlElement)priorNode).AppendChild(deleteNode.FirstChild);
            }
            
            //2.3 删除之
            parentNode.RemoveChild(deleteNode);

            // End result for P, D(c1, c2), F1, F2 is P(own children, c1, c2), F1, F2, with D gone.
            // D's children go after P's own children.
            Save();
        }


        /// <summary>
        /// 保存模板数据
        /// </summary>
        private void Save()
        {
            // The write happens before the reload, so Refresh reads back exactly what was saved.
            this.xmlDoc.Save(path);
            // After this, xmlDoc and rootE are new objects, and nodes obtained earlier belong to
            // the old document.
            Refresh();
        }

        /// <summary>
        /// 刷新模板数据
        /// </summary>
        private void Refresh()
        {
            XmlDocument doc = new XmlDocument();
            // Reading back from disk, rather than keeping the saved object, makes xmlDoc match the
            // file exactly as it was written.
            doc.Load(path);

            XmlDoc = doc;
            
            rootE = CodeHelper.ConvertXElement(doc);
        }

        /// <summary>
        /// 查找结果
        /// </summary>
        /// <param name="id">根据指定的节点进行查找，为null代表全部查找</param>
        /// <returns></returns>
        public CostTemplate GetNodesByNodeId(string id) 
        {

            // A blank or null id returns the modelFind object itself, not a copy.
            if (string.IsNullOrWhiteSpace(id))
                return  modelFind;
            else
            {
                // A known id wraps its stored entry in a new CostTemplate; the as cast yields null
                // when that entry is not a List<XElement>. An unknown id gives a CostTemplate from
                // the parameterless constructor.
                if (modelFind.TemplateHashTable.ContainsKey(id))
                {
                    return new CostTemplate(modelFind.TemplateHashTable[id] as List<XElement>);
                }
                else
                {
                    return new CostTemplate();
                }
            }
        }

        public XElement SearchInNodes(XElement xmlNode, string findStr)
        {
            // Only direct children are checked. Value is the joined text of each child's whole
            // subtree and is compared case-sensitively with findStr.
            IEnumerable<XElement> queryResult = from ele in xmlNode.Elements()
                                                where ele.Value == findStr
                                                select ele;

            // Count() and ElementAt(0) each run the query, so the children are scanned twice. The
            // first match in document order is returned, or null when there is none.
            if (queryResult.Count() == 0)
                return null;
            else
            {
                return queryResult.ElementAt(0);
            }
        }

        /// <summary>
        /// Appends the sections of the template at path1 to the file at path and writes that file
        /// directly. xmlDoc and rootE are then reloaded from that file.
        /// </summary>
        public void ImportTemplate(string path1)
        {
            /*
            工程
             基价（包含类别）
             构成（元素）
             删除（元素）
             单价（元素）
             分析（元素）
             */

            XElement sourceXml = XElement.Load(path1);
            // Both files are read fresh from disk, so unsaved changes in xmlDoc are not part of
            // the merge and are replaced when Refresh reloads at the end.
            XElement dirXml = XElement.Load(path);

            // num is one counter shared by every copied element that carries an ID, so IDs are
            // unique across all sections of the result.
            int num = 0;
            //工程基价（包含类别）
            foreach (XElement el in sourceXml.Element("GCBases").Elements())
            {
                // Each section must exist in both files. Element returns null for a missing one,
                // and the loop or the call then throws.
                ImportChildElement(dirXml.Element("GCBases"), el,ref  num);
            }

            //构成（元素）
            foreach (XElement el in sourceXml.Element("Components").Elements())
            {
                ImportChildElement(dirXml.Element("Components"), el,ref num);
            }

            // This pass gives every GCBases child, old or imported, a new ID, and adds one where
            // none existed.
            foreach (XElement el in dirXml.Element("GCBases").Elements())
            {
                el.SetAttributeValue("ID", "" + (num++));
            }

            //删除（元素）
            foreach (XElement el in sourceXml.Element("Deletes").Elements())
            {
                ImportChildElement(dirXml.Element("Deletes"), el, ref num);
            }

            //单价（元素）
            foreach (XElement el in sourceXml.Element("UnitPages").Elements())
            {
                ImportChildElement(dirXml.Element("UnitPages"), el, ref num);
            }

            //分析（元素）
            foreach (XElement el in sourceXml.Element("Analyzes").Elements())
            {
                ImportChildElement(dirXml.Element("Analyzes"), el, ref num);
            }

            //用户定义（元素）
            foreach (XElement el in sourceXml.Element("userDefine").Elements())
            {
                ImportChildElement(dirXml.Element("userDefine"), el, ref num);
            }

            // The final pass numbers each E1 directly under a GCBases child, then renumbers the
            // child itself. Example with an empty target GCBases, two ID-bearing source children
            // with no nested IDs, and one ID-bearing Components element: the copies get 0 and 1,
            // the component 2, the first pass 3 and 4, and this pass 5 and 6.
            foreach (XElement el in dirXml.Element("GCBases").Elements())
            {
                if (el.HasElements)
                {
                    foreach (var v in el.Elements())
                    {
                        if (v.Name.LocalName.Equals("E1"))
                        {
                            v.SetAttributeValue("ID", "" + (num++));
                        }
                    }
                }
                if (el.HasAttributes)
                {
                    if (el.Attribute("ID") != null)
                    {
                        el.SetAttributeValue("ID", "" + (num++));
                    }
                }
            }


            //保存模板
            CodeHelper.ConvertXmlDoc(dirXml).Save(path);
            // Refresh reloads xmlDoc and rootE from the file just written.
            Refresh();
        }

        /// <summary>
        /// 导入一个子元素
        /// </summary>
        /// <param name="dirE"></param>
        /// <param name="sourceE"></param>
        /// <param name="num"></param>
        public void ImportChildElement(XElement dirE, XElement sourceE,ref int num)
        {

            // Only the local name is kept, so any namespace is dropped. e is attached to dirE
            // before it is filled, which keeps copies in source order.
            XElement e = new XElement(sourceE.Name.LocalName);
            dirE.Add(e);
            //属性
            if (sourceE.HasAttributes)
            {
                if (sourceE.Attribute("ID") != null)
                {
                    // The source ID value is never copied: it is replaced by num, which is then
                    // incremented. B is copied as is, and every other attribute is dropped.
                    e.SetAttributeValue("ID", "" + (num++));
                }

                if (sourceE.Attribute("B") != null)
                {
                    e.SetAttributeValue("B", sourceE.Attribute("B").Value);
                }
            }

            //子元素
            if (sourceE.Name.LocalName.Equals("E0"))
            {
                // Each child of an E0 is copied recursively into the E0 copy, so E0/X stays E0/X.
                foreach (XElement el in sourceE.Elements())
                {
                    ImportChildElement(e, el,ref num);
                }
            }
            else
            {
                // Outside E0, an E1 child is copied as a plain E1 holding only its text, without
                // attributes or nested elements; other children recurse. For <E ID="9" B="x"
                // C="y"><E1>abc</E1><E2>d</E2></E> with num 4, the copy is <E ID="4"
                // B="x"><E1>abc</E1><E2>d</E2></E> and num becomes 5.
                if (sourceE.HasElements)
                {
                    foreach (XElement el in sourceE.Elements())
                    {
                        if (el.Name.LocalName.Equals("E1"))
                        {
                            XElement e1=new XElement("E1");
                            if (el.Value != null)
                                e1.Value = el.Value;
                            e.Add(e1);
                            continue;
                        }
                        ImportChildElement(e, el,ref num);
                    }
                }
            }

            //值
            if(!sourceE.HasElements && sourceE.Value!=null)
            e.Value = sourceE.Value;

        }
       
    }
}
