/*
 * Keeps a fee-condition template as an in-memory XML tree and edits FeeConditionFactor elements
 * inside it. The root gets a fresh UUID Id. Every lookup scans all descendants of the root and
 * takes the first element whose Id attribute matches, so the root itself is never matched. The
 * insert methods return the new element's generated Id whether or not it was attached. The
 * constructor builds the tree without reading the path, and only the private Save and Refresh
 * touch that file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Template.Model;
using System.Xml.Linq;
using RaldaZa.QD2013.Tools;

namespace RaldaZa.QD2013.Data.Core.Template
{
    public class FeeConditionTemplateBll
    {
        /// <summary>
        /// The working tree that every method reads and changes; only the constructor and Refresh
        /// assign it.
        /// </summary>
        private XElement rootE;
        /// <summary>
        /// File written by Save and reloaded by Refresh; the constructor stores it without reading
        /// it.
        /// </summary>
        private string path;
        public FeeConditionTemplateBll(string path)
        {
            this.path = path;
            rootE = CreateFeeConditionTemplate();
        }
        private XElement CreateFeeConditionTemplate()
        {
            var result = (new XElement("FeeConditionTemplate", new XAttribute("Id", RaldaZa.QD2013.Tools.UUID.GetUUID())));

            return result;
        }
        /// <summary>
        /// True when a root element is present; rootE is only ever assigned a newly built or loaded
        /// element.
        /// </summary>
        public bool IsValidate()
        {
            return rootE == null ? false : true;
        }
        /// <summary>
        /// Appends a factor with Sequence "0" and a fixed placeholder DisplayText as the last child
        /// of the root.
        /// </summary>
        public string Insert()
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("FeeConditionFactor",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", "0"),
                          new XAttribute("DisplayText", "新内容")));

            rootE.Add(tempE);
            return s;
        }

        /// <summary>
        /// The dictionary must hold Sequence and DisplayText keys, and any other keys are ignored.
        /// A missing key throws KeyNotFoundException before the root is changed.
        /// </summary>
        public string Insert(Dictionary<string, string> columns)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("FeeConditionFactor",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", columns["Sequence"]),
                          new XAttribute("DisplayText", columns["DisplayText"])));

            rootE.Add(tempE);
            return s;

        }

        /// <summary>
        /// Places the new factor as the next sibling of the element with the given Id, at that
        /// element's depth. If nothing matches, the factor stays detached, but its Id is still
        /// returned.
        /// </summary>
        public string InsertAt(string id)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("FeeConditionFactor",
                           new XAttribute("Id", s),
                           new XAttribute("Sequence", "0"),
                           new XAttribute("DisplayText", "新内容")));

            // Every descendant that has attributes must carry an Id, or reading .Value here
            // throws.
            var x = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (x != null)
            {
                x.AddAfterSelf(tempE);
            }
            return s;
        }
        public string InsertAt(string id, Dictionary<string, string> columns)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("FeeConditionFactor",
                           new XAttribute("Id", s),
                           new XAttribute("Sequence", columns["Sequence"]),
                           new XAttribute("DisplayText", columns["DisplayText"])));

            var x = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (x != null)
            {
                x.AddAfterSelf(tempE);
            }
            return s;
        }

        public string InsertAfter(string id)
        {
            var s = UUID.GetUUID();
            XElement tempE = (new XElement("FeeConditionFactor",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", "0"),
                          new XAttribute("DisplayText", "新内容")));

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
            XElement tempE = (new XElement("FeeConditionFactor",
                          new XAttribute("Id", s),
                          new XAttribute("Sequence", columns["Sequence"]),
                          new XAttribute("DisplayText", columns["DisplayText"])));

            var x = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (x != null)
            {
                x.AddAfterSelf(tempE);
            }
            return s;
        }

        /// <summary>
        /// Returns null when no descendant has the Id. Otherwise the first match is passed to
        /// Util.ElementParseModel to build the model.
        /// </summary>
        public FeeConditionTemplate GetNodesByNodeId(string id)
        {
            var nodes = rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault();
            if (nodes == null)
            {
                return null;
            }
            else
            {
                FeeConditionTemplate model = Util.ElementParseModel<FeeConditionTemplate>(nodes);
                return model;
            }
        }
        /// <summary>
        /// Looks only at the direct children of xmlNode and compares Sequence as text, so findStr
        /// "1" does not match "01". Every child needs a Sequence attribute. Returns null when none
        /// match.
        /// </summary>
        public XElement SearchInNodes(XElement xmlNode, string findStr)
        {
            var y = xmlNode.Elements().Where(ele => ele.Attribute("Sequence").Value == findStr).FirstOrDefault();

            return y;
        }

        /// <summary>
        /// Sets or adds the attribute on the first element with the Id, and a null fieldValue
        /// removes it. An unknown Id leads to a NullReferenceException.
        /// </summary>
        public void Update(string fieldName, string fieldValue, string id)
        {
            rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault().SetAttributeValue(fieldName, fieldValue);
        }

        /// <summary>
        /// Deep-copies the source through its XML text, so the copy is detached and brings its
        /// children along with their own Ids; only the top Id changes. The copy is appended to the
        /// root and returned only when no element already holds the new Id; otherwise null is
        /// returned. A missing source Id throws.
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
        /// Removes the first element with the Id together with its children; an unknown Id throws
        /// NullReferenceException.
        /// </summary>
        public void Delete(string id)
        {
            rootE.Descendants().Where(ele => ele.HasAttributes && ele.Attribute("Id").Value == id).FirstOrDefault().Remove();

        }

        /// <summary>
        /// Writes the whole tree to path, overwriting that file.
        /// </summary>
        private void Save()
        {
            if (this.rootE != null)
            {
                this.rootE.Save(this.path);
            }
        }

        /// <summary>
        /// Builds a new root when none exists; otherwise replaces the tree with the contents of
        /// path, which drops any unsaved edits.
        /// </summary>
        private void Refresh()
        {
            if (this.rootE == null)
            {
                this.rootE = CreateFeeConditionTemplate();
            }
            else
            {
                this.rootE = XElement.Load(this.path);
            }
        }
    }
}
