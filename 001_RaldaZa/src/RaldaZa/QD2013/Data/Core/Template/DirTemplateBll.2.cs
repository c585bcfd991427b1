/*
 * Loads an XML file at construction and, for a root named DirTemplates, maps each child element's
 * ID and Content attributes into DirTemplate items collected in a local DirTemplates object.
 */
using System.Xml.Linq;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Template.Model;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// DirTemplate 的摘要说明
    /// </summary>
    public class DirTemplateBll
    {
        private XElement _root = null;
        private string _filePath = "";

        public DirTemplateBll(string filePath)
        {
            this._filePath = filePath;

            this._root = XElement.Load(this._filePath);

            FillDirTemplates(this._root);
        }

        private void FillDirTemplates(XElement node)
        {
            if (!node.Name.ToString().Equals("DirTemplates"))
            {
                return;
            }

            DirTemplates dts = new DirTemplates();

            // Every child element is read whatever its name; a missing ID throws on the int cast,
            // and a missing Content becomes null.
            dts.DirTemplate = node.Elements().Select(x => new DirTemplate
            {
                ID = (int) x.Attribute("ID"),
                Content = (string) x.Attribute("Content")
            }).ToList();
        }
    }
}
