/*
 * Edits a list of line elements kept under a Root element, holding the tree in rootE and writing
 * it to the XML file at path. Each public edit that needs the file first calls Save so rootE is on
 * disk, then reloads the file into rootE, changes the tree and calls Save again. Save does not
 * copy the tree as is. It rebuilds root/Root with a Name attribute and writes each child as an
 * RBuilderNode_Form carrying Key, hide and values taken from its Item element, passing Text
 * through CommonUtils.Encrypt. Elements are found by their Key attribute through SearchInNodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Core.Template
{
    public partial class BigTemplateBll
    {
        /// <summary>
        /// Wrapper element whose Root child holds the line elements; every method reads
        /// rootE.Element("Root"), so that child must exist.
        /// </summary>
        XElement rootE;
        string path;

        public BigTemplateBll(string path)
        {
            this.path = path;
            // With no file yet, an in-memory root/Root tree is built, and nothing is written until
            // the first Insert.
            rootE = IsValidate() ? XDocument.Load(path).Root : new XElement("root", CreateBigTemplate());
        }

        XElement CreateBigTemplate()
        {
            // Save reads this lower-case name attribute when Name is absent, so a tree built here
            // can be saved.
            return new XElement("Root", new XAttribute("name", "人工费汇总表"));
        }

        public bool IsValidate()
        {
            return File.Exists(this.path);
        }

        public string Insert()
        {
            var sid = GetRandom();
            var ele = new XElement("RBuilderNode_Line", new XAttribute("Key", sid),
                new XAttribute("hide", "false"),
                new XAttribute("Type", "Line"),
                new XAttribute("checked_sum", "false"),
                new XAttribute("ele", "0"));

            XElement virtualRoot = new XElement("root");
            // A missing file is not an error here: the else branch starts a fresh tree, and the
            // Save below creates the file, after which the other methods stop returning early.
            if (IsValidate())
            {
                // Saving before the reload writes the current rootE to disk, so the reload sees it
                // in the shape Save produces.
                this.Save();

                XDocument xdoc = XDocument.Load(path);
                virtualRoot = xdoc.Root;
            }
            else
            {
                virtualRoot.Add(this.CreateBigTemplate());
            }
            virtualRoot.Element("Root").Add(ele);
            rootE = virtualRoot;
            this.Save();


            return sid;
        }

        public string InsertAt(string id)
        {
            if (!this.IsValidate())
            {
                // Unlike Insert, this never creates the file; callers get an empty string when it
                // is missing.
                return string.Empty;
            }

            var sid = GetRandom();
            var ele = new XElement("RBuilderNode_Line", new XAttribute("Key", sid),
                new XAttribute("hide", "false"),
                new XAttribute("Type", "Line"),
                new XAttribute("checked_sum", "false"),
                new XAttribute("ele", "0"));

            this.Save();
            var xdoc = XDocument.Load(path);
            rootE= xdoc.Root;
            var curEle = SearchInNodes(rootE, id);
            if (curEle != null)
            {
                // The new line goes directly before the element with Key id; an unknown id appends
                // it at the end of Root instead.
                curEle.AddBeforeSelf(ele);
            }
            else
            {
                rootE.Element("Root").Add(ele);
            }
            this.Save();

            return sid;
        }

        public void Update(string fieldName, string fieldValue, string id)
        {
            if (!this.IsValidate())
            {
                return;
            }

            this.Save();
            var xdoc = XDocument.Load(path);
            rootE  = xdoc.Root;
            var curEle = SearchInNodes(rootE, id);
            if (curEle == null)
            {
                return;
            }

            if (curEle.Element("Item") == null)
            {
                curEle.Add(new XElement("Item"));
            }

            // Text is matched case-insensitively and stored as an element value, while every other
            // field becomes an element named fieldName with a value attribute. For example,
            // Update("Alignment", "Center", key) adds <Alignment value="Center"/> under Item,
            // which Save writes as Alignment Value="Center".
            if (fieldName.ToLower() == "text")
            {
                if (curEle.Element("Item") != null)
                {
                    var eleText =
                        curEle.Element("Item").Elements().FirstOrDefault(ele => ele.Name.ToString().ToLower() == "text");
                    if (eleText == null)
                    {
                        curEle.Element("Item").SetElementValue("Text", fieldValue);
                    }
                    else
                    {
                        eleText.Value = fieldValue;
                    }
                }
            }
            else
            {
                // Name matching ignores case, so updating showBorder changes an existing
                // ShowBorder element instead of adding a second one; a fieldName that is not a
                // valid XML name throws when a new element is created.
                var eleText = curEle.Element("Item").Elements().FirstOrDefault(ele => ele.Name.ToString().ToLower() == fieldName.ToLower());
                if (eleText == null)
                {
                    var eleNew = new XElement(fieldName, new XAttribute("value", fieldValue));
                    curEle.Element("Item").Add(eleNew);
                }
                else
                {
                    eleText.SetAttributeValue("value", fieldValue);
                }
            }
            this.Save();
        }

        public XElement Copy(string soureId, string id)
        {
            if (!this.IsValidate())
            {
                return null;
            }

            this.Save();
            var xdoc = XDocument.Load(path);
            rootE = xdoc.Root;
            var curEle = SearchInNodes(rootE, soureId);
            if (curEle == null)
            {
                return null;
            }

            var sid = GetRandom();
            // The XElement copy constructor duplicates the whole subtree, Item values included;
            // only Key is replaced, so the two elements stay distinguishable to SearchInNodes.
            var eleCopy = new XElement(curEle);
            eleCopy.SetAttributeValue("Key", sid);
            // A null or empty id appends the copy at the end of the source's parent; otherwise the
            // copy goes right after the element with Key id.
            if (id == null || id == "")
            {
                curEle.Parent.Add(eleCopy);
            }
            else
            {
                curEle = SearchInNodes(rootE, id);
                // When id matches nothing, the copy is returned without being added to the tree or
                // saved.
                if(curEle == null)
                { return eleCopy; }
                else
                {
                    curEle.AddAfterSelf(eleCopy);
                }
            }
            this.Save();
            return eleCopy;
        }

        public void Delete(string id)
        {
            if (!this.IsValidate())
            {
                return;
            }

            this.Save();
            var xdoc = XDocument.Load(path);
            rootE = xdoc.Root;
            var curEle = SearchInNodes(rootE, id);
            if (curEle == null)
            {
                return;
            }

            curEle.Remove();
            this.Save();
        }

        void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement RootNode = doc.CreateElement("root");
            doc.AppendChild(RootNode);

            XmlElement ChildNode = (XmlElement)RootNode
                    .AppendChild(doc.CreateElement("Root"));
            var eleRootName = rootE.Element("Root");
            // Name is taken from either Name or name, and a Root with neither throws
            // NullReferenceException here.
            string name = (eleRootName.Attribute("Name") ?? eleRootName.Attribute("name")).Value;
            ChildNode.SetAttribute("Name", name);

            
            var eleRoot =rootE.Element("Root");
            // Every child of Root is written with Type Form whatever its own Type, and each must
            // carry Key and hide attributes or the Value reads throw.
            foreach (var ele in eleRoot.Elements())
            {
                string sid= ele.Attribute("Key").Value;
                string shide = ele.Attribute("hide").Value;

                XmlElement eleForm = doc.CreateElement("RBuilderNode_Form");
                eleForm.SetAttribute("Key", sid);
                eleForm.SetAttribute("hide", shide);
                eleForm.SetAttribute("Type", "Form");
                ChildNode.AppendChild(eleForm);

                if (ele.Element("Item") != null)
                {
                    var eleText = ele.Element("Item").Elements().FirstOrDefault(e => e.Name.ToString().ToLower() == "text");
                    if (eleText != null)
                    {
                        // Only Text is encrypted; SizeWidth, Position, Alignment and ShowBorder
                        // are written as plain attribute values.
                        string temp0 = CommonUtils.Encrypt(eleText.Value);
                        XmlElement Text = doc.CreateElement("Text");
                        Text.SetAttribute("Value", temp0);
                        eleForm.AppendChild(Text);
                    }

                    // A size element counts only if it has a width attribute; one without it is
                    // skipped rather than failing.
                    var eleSizeWidth = ele.Element("Item").Elements().FirstOrDefault(e => e.Name.ToString().ToLower() == "size"
                        && e.Attribute("width")!=null);
                    if (eleSizeWidth != null)
                    {
                        string temp0 = eleSizeWidth.Attribute("width").Value;
                        XmlElement SizeWidth = doc.CreateElement("SizeWidth");
                        SizeWidth.SetAttribute("Value", temp0);
                        eleForm.AppendChild(SizeWidth);
                    }

                    var elePosition = ele.Element("Item").Elements().FirstOrDefault(e => e.Name.ToString().ToLower() == "position");
                    if (elePosition != null)
                    {
                        // Once a position element exists, both x and y must be present, or reading
                        // Value throws.
                        string posx = elePosition.Attribute("x").Value;
                        string posy = elePosition.Attribute("y").Value;
                        XmlElement Position = doc.CreateElement("Position");
                        Position.SetAttribute("x", posx);
                        Position.SetAttribute("y", posy);
                        eleForm.AppendChild(Position);
                    }

                    var eleAlignment = ele.Element("Item").Elements().FirstOrDefault(e => e.Name.ToString().ToLower() == "alignment");
                    if (eleAlignment != null)
                    {
                        XmlElement Alignment = doc.CreateElement("Alignment");
                        Alignment.SetAttribute("Value",eleAlignment.Attribute("value").Value);
                        eleForm.AppendChild(Alignment);
                    }

                    var eleShowBorder = ele.Element("Item").Elements().FirstOrDefault(e => e.Name.ToString().ToLower() == "showborder");
                    if (eleShowBorder != null)
                    {
                        XmlElement ShowBorder = doc.CreateElement("ShowBorder");
                        ShowBorder.SetAttribute("Value", eleShowBorder.Attribute("value").Value);
                        eleForm.AppendChild(ShowBorder);
                    }
                }
            }

            doc.Save(path);
        }

        void Refresh()
        {
            rootE = CreateBigTemplate();
            path = AppDomain.CurrentDomain.BaseDirectory + "tools/config_RBFormulate.xml";
            if (!File.Exists(path))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            var root = doc.SelectSingleNode("Root");
            if (root == null) return;
        }

        public XElement SearchInNodes(XElement xmlNode, string findStr)
        {
            // Only direct children of Root are searched, comparing Key with ordinal,
            // case-sensitive equality, and the first match wins; a child without Key makes Value
            // throw.
            return xmlNode.Element("Root").Elements().FirstOrDefault(ele => ele.Attribute("Key").Value == findStr);
        }
    }
}
