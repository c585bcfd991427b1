/*
 * Keeps a project summary as an in-memory XML tree and edits ProjectSummaryItem elements in it,
 * each carrying twelve attributes from Id to Column. Lookups walk all descendants of the root for
 * the first element whose Id matches. That excludes the root itself and includes elements brought
 * in by ImportTemplate. The constructor starts from an empty root with a new UUID Id rather than
 * reading path. ImportTemplate is the one public method that writes the tree to that path, through
 * Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Template.Model;
using System.Xml.Linq;
using RaldaZa.QD2013.Tools;

namespace RaldaZa.QD2013.Data.Core.Template
{
    public class ProjectSummaryBll
    {
        /// <summary>
        /// Shared tree for all operations; replaced only by the constructor and Refresh.
        /// </summary>
        private XElement rootE;
        /// <summary>
        /// Target of Save and source for Refresh; not read during construction.
        /// </summary>
        private string path;
        public ProjectSummaryBll(string path)
        {
            this.path = path;
            rootE = CreateProjectSummary();
        }
        private XElement CreateProjectSummary()
        {
            var result = (new XElement("ProjectSummary", new XAttribute("Id", RaldaZa.QD2013.Tools.UUID.GetUUID())));

            return result;
        }
        public bool IsValidate()
        {
            return rootE == null ? false : true;
        }
        /// <summary>
        /// Appends an item with fixed defaults: "0" for Sequence, TableType, Type, Row and Column;
        /// "1" for Name; empty Description, ReferenceFixValue and TableName; placeholder text for
        /// ReferenceText and RuntimeSetting.
        /// </summary>
        public string Insert()
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("ProjectSummaryItem",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", "0"),
                          new XAttribute("Name", "1"),
                          new XAttribute("Description", ""),
                          new XAttribute("ReferenceText", "新内容"),
                          new XAttribute("ReferenceFixValue", ""),
                          new XAttribute("RuntimeSetting", "计价时补充"),
                          new XAttribute("TableType", "0"),
                          new XAttribute("TableName", ""),
                          new XAttribute("Type", "0"),
                          new XAttribute("Row", "0"),
                          new XAttribute("Column", "0")
                ));

            rootE.Add(tempE);
            return s;
        }

        /// <summary>
        /// Needs all eleven keys from Sequence to Column. A missing key throws
        /// KeyNotFoundException, and a null value makes the XAttribute constructor throw, in both
        /// cases before the root changes.
        /// </summary>
        public string Insert(Dictionary<string, string> columns)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("ProjectSummaryItem",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", columns["Sequence"]),
                          new XAttribute("Name", columns["Name"]),
                          new XAttribute("Description", columns["Description"]),
                          new XAttribute("ReferenceText", columns["ReferenceText"]),
                          new XAttribute("ReferenceFixValue", columns["ReferenceFixValue"]),
                          new XAttribute("RuntimeSetting", columns["RuntimeSetting"]),
                          new XAttribute("TableType", columns["TableType"]),
                          new XAttribute("TableName", columns["TableName"]),
                          new XAttribute("Type", columns["Type"]),
                          new XAttribute("Row", columns["Row"]),
                          new XAttribute("Column", columns["Column"])));

            rootE.Add(tempE);
            return s;

        }

        /// <summary>
        /// Places the item exactly as InsertAfter does: as the next sibling of the matched element.
        /// That element may sit inside an imported subtree, so the item need not be a direct child
        /// of the root.
        /// </summary>
        public string InsertAt(string id)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("ProjectSummaryItem",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", "0"),
                          new XAttribute("Name", "1"),
                          new XAttribute("Description", ""),
                          new XAttribute("ReferenceText", "新内容"),
                          new XAttribute("ReferenceFixValue", ""),
                          new XAttribute("RuntimeSetting", "计价时补充"),
                          new XAttribute("TableType", "0"),
                          new XAttribute("TableName", ""),
                          new XAttribute("Type", "0"),
                          new XAttribute("Row", "0"),
                          new XAttribute("Column", "0")
                ));

            // If nothing matches, the new item stays unattached while its Id is still returned, so
            // the return value alone does not show whether it was placed.
            var x = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (x != null)
            {
                x.AddAfterSelf(tempE);
            }
            return s;
        }
        /// <summary>
        /// Combines the key rules of Insert(columns) with the sibling placement of InsertAt(id).
        /// </summary>
        public string InsertAt(string id, Dictionary<string, string> columns)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("ProjectSummaryItem",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", columns["Sequence"]),
                          new XAttribute("Name", columns["Name"]),
                          new XAttribute("Description", columns["Description"]),
                          new XAttribute("ReferenceText", columns["ReferenceText"]),
                          new XAttribute("ReferenceFixValue", columns["ReferenceFixValue"]),
                          new XAttribute("RuntimeSetting", columns["RuntimeSetting"]),
                          new XAttribute("TableType", columns["TableType"]),
                          new XAttribute("TableName", columns["TableName"]),
                          new XAttribute("Type", columns["Type"]),
                          new XAttribute("Row", columns["Row"]),
                          new XAttribute("Column", columns["Column"])));

            var x = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (x != null)
            {
                x.AddAfterSelf(tempE);
            }
            return s;
        }

        /// <summary>
        /// Example: with items A and B under the root, InsertAfter with A's Id gives the order A,
        /// new item, B.
        /// </summary>
        public string InsertAfter(string id)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("ProjectSummaryItem",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", "0"),
                          new XAttribute("Name", "1"),
                          new XAttribute("Description", ""),
                          new XAttribute("ReferenceText", "新内容"),
                          new XAttribute("ReferenceFixValue", ""),
                          new XAttribute("RuntimeSetting", "计价时补充"),
                          new XAttribute("TableType", "0"),
                          new XAttribute("TableName", ""),
                          new XAttribute("Type", "0"),
                          new XAttribute("Row", "0"),
                          new XAttribute("Column", "0")
                ));

            var x = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (x != null)
            {
                x.AddAfterSelf(tempE);
            }
            return s;
        }
        public string InsertAfter(string id, Dictionary<string, string> columns)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("ProjectSummaryItem",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", columns["Sequence"]),
                          new XAttribute("Name", columns["Name"]),
                          new XAttribute("Description", columns["Description"]),
                          new XAttribute("ReferenceText", columns["ReferenceText"]),
                          new XAttribute("ReferenceFixValue", columns["ReferenceFixValue"]),
                          new XAttribute("RuntimeSetting", columns["RuntimeSetting"]),
                          new XAttribute("TableType", columns["TableType"]),
                          new XAttribute("TableName", columns["TableName"]),
                          new XAttribute("Type", columns["Type"]),
                          new XAttribute("Row", columns["Row"]),
                          new XAttribute("Column", columns["Column"])));

            var x = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (x != null)
            {
                x.AddAfterSelf(tempE);
            }
            return s;
        }

        /// <summary>
        /// A missing Id causes a NullReferenceException, and a null fieldValue removes the
        /// attribute instead of setting it.
        /// </summary>
        public void Update(string fieldName, string fieldValue, string id)
        {
            rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault().SetAttributeValue(fieldName, fieldValue);
        }

        /// <summary>
        /// The copy is parsed from the source's XML text, so it is a separate tree whose nested
        /// elements keep the source's Ids. Later lookups on those Ids then hit the first one in
        /// document order. Returns null and adds nothing when the new Id already exists.
        /// </summary>
        public XElement Copy(string soureId, string id)
        {
            XElement tmpE = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == soureId).FirstOrDefault();
            XElement copyE = XElement.Parse(tmpE.ToString());
            copyE.SetAttributeValue("Id", id);
            XElement rootSelf = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (rootSelf == null)
            {
                rootE.Add(copyE);
                return copyE;
            }
            return null;
        }

        /// <summary>
        /// Removes the matched element and its whole subtree; an unknown Id throws.
        /// </summary>
        public void Delete(string id)
        {
            rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault().Remove();
        }

        /// <summary>
        /// Does nothing when there is no root; otherwise overwrites the file at path.
        /// </summary>
        private void Save()
        {
            if (this.rootE != null)
            {
                this.rootE.Save(this.path);
            }
        }

        /// <summary>
        /// Either builds a fresh root with a new Id or reloads path, discarding unsaved edits.
        /// </summary>
        private void Refresh()
        {
            if (this.rootE == null)
            {
                this.rootE = CreateProjectSummary();
            }
            else
            {
                this.rootE = XElement.Load(this.path);
            }
        }

        /// <summary>
        /// Returns null for an unknown Id; a found element is turned into a ProjectSummary by
        /// Util.ElementParseModel.
        /// </summary>
        public ProjectSummary GetNodesByNodeId(string id)
        {
            var nodes = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (nodes == null)
            {
                return null;
            }
            else
            {
                ProjectSummary model = Util.ElementParseModel<ProjectSummary>(nodes);
                return model;
            }
        }
        /// <summary>
        /// Scans only the immediate children of xmlNode and matches Sequence as a string. Items
        /// from the default inserts all have "0", so findStr "0" returns the first of them.
        /// </summary>
        public XElement SearchInNodes(XElement xmlNode, string findStr)
        {
            var y = xmlNode.Elements().Where(ele => ele.Attribute("Sequence").Value == findStr).FirstOrDefault();

            return y;

        }

        /// <summary>
        /// Loads the file at path1, adds its root as a child of this root, then writes the whole
        /// tree to path. Before adding, any descendant whose Id equals this root's Id is removed.
        /// So importing files whose root carries this root's Id keeps only the latest such import,
        /// while files with other Ids accumulate.
        /// </summary>
        public void ImportTemplate(string path1)
        {

            var tempE = XElement.Load(path1);
            // Descendants excludes the root, so this can find only an earlier imported element
            // with the same Id, never the root itself.
            var sameIdE = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == rootE.Attribute("Id").Value).FirstOrDefault();
            if (sameIdE != null) sameIdE.Remove();
            rootE.Add(tempE);
            // Saves to the constructor's path, not to path1.
            Save();

        }



    }
}
