/*
 * Loads an XML file at construction and, for a root named ProjectFiles, maps every child element
 * into a ProjectFile from its FileOrder, FileName and FileDesc attributes, collected in a local
 * ProjectFiles.
 */
using System.Xml.Linq;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Template.Model;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// ProjectFile 的摘要说明
    /// </summary>
    public class TemplateFolderBll
    {
        private XElement _root = null;
        private string _filePath = "";

        public TemplateFolderBll(string filePath)
        {
            this._filePath = filePath;

            this._root = XElement.Load(this._filePath);

            FillProjectFiles(this._root);
        }

        private void FillProjectFiles(XElement node)
        {
            if (!node.Name.ToString().Equals("ProjectFiles"))
            {
                return;
            }

            ProjectFiles pfs = new ProjectFiles();

            // All three attributes are read as strings, so a missing one gives null rather than an
            // exception; FileOrder stays text and is not sorted here.
            pfs.ProjectFile = node.Elements().Select(x => new ProjectFile
            {
                FileOrder = (string) x.Attribute("FileOrder"),
                FileName = (string) x.Attribute("FileName"),
                FileDesc = (string) x.Attribute("FileDesc")
            }).ToList();
        }
    }
}
