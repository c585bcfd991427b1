/*
 * Loads an XML file at construction and, when the root is named FeeConditionTemplates, walks its
 * child elements in document order. For each child it builds one FeeConditionTemplates that takes
 * the lowercase path attribute, and it adds a FeeConditionTemplate built from the ID and Content
 * attributes.
 */
using System.Xml.Linq;
using System.IO;
using RaldaZa.QD2013.Data.Core.Template.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// FeeConditionTemplateBll 的摘要说明
    /// </summary>
    public class FeeConditionTemplateBll
    {
        private XElement _root = null;
        private string _filePath = "";

        public FeeConditionTemplateBll(string filePath)
        {
            this._filePath = filePath;

            this._root = XElement.Load(this._filePath);

            FillFeeConditionTemplates(this._root);
        }

        private void FillFeeConditionTemplates(XElement node)
        {
            if (!node.Name.ToString().Equals("FeeConditionTemplates"))
            {
                return;
            }

            IEnumerable<XElement> elements = node.Elements();

            List<FeeConditionTemplates> list = new List<FeeConditionTemplates>();

            // Created once before the loop and assigned to every FeeConditionTemplates built, so
            // they all refer to this same growing list.
            List<FeeConditionTemplate> fs = new List<FeeConditionTemplate>();  

            foreach (XElement element in elements)
            {
                FeeConditionTemplates ft = new FeeConditionTemplates();

                ft.Path = (string)element.Attribute("path");

                // A missing ID throws on the int cast; a missing path or Content gives null.
                fs.Add(new FeeConditionTemplate
                {
                    ID = (int)element.Attribute("ID"),
                    Content = (string)element.Attribute("Content")
                });

                ft.FeeConditionTemplate = fs;

                list.Add(ft);
            }            
        }
    }
}
