/*
 * Loads an XML file at construction and, when its root element is named BigTemplate, turns each
 * child element into a BigTemplate held in _bigTemplates. With any other root, _bigTemplates stays
 * null.
 */
using System.Xml.Linq;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Template.Model;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// BigTemplate 的摘要说明
    /// </summary>
    public class BigTemplateBll
    {
        private XElement _root = null;
        private string _filePath = "";
        private BigTemplates _bigTemplates = null;

        public BigTemplateBll(string filePath)
        {
            this._filePath = filePath;

            // XElement.Load throws if the file is missing or is not well-formed XML, so
            // construction fails with it.
            this._root = XElement.Load(this._filePath);

            FillBigTemplates(this._root);
        }

        private void FillBigTemplates(XElement node)
        {
            if (!node.Name.ToString().Equals("BigTemplate"))
            {
                return;
            }

            BigTemplates bts = new BigTemplates();

            // Every child is read whatever its name; a missing ID makes the int cast throw, while
            // a missing TypeName gives null.
            bts.BigTemplate = node.Elements().Select(x => new BigTemplate
            {
                ID = (int) x.Attribute("ID"),
                TypeName = (string) x.Attribute("TypeName")
            }).ToList();

            this._bigTemplates = bts;
        }
    }
}
