/*
 * Loads an XML file at construction and, when the root is named ProjectSummarys, stores a
 * ProjectSummarys in _projectSummarys. Its list holds one ProjectSummary per child element, built
 * from the ID, TypeName and Content attributes.
 */
using System.Xml.Linq;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Template.Model;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// ProjectSummary 的摘要说明
    /// </summary>
    public class ProjectSummaryBll
    {
        private XElement _root = null;
        private string _filePath = "";
        private ProjectSummarys _projectSummarys = null;

        public ProjectSummaryBll(string filePath)
        {
            this._filePath = filePath;

            this._root = XElement.Load(this._filePath);

            FillProjectSummarys(_root);
        }

        private void FillProjectSummarys(XElement node)
        {
            // Any other root name leaves _projectSummarys null. A missing ID throws on the int
            // cast, and a missing TypeName or Content becomes null.
            if (!node.Name.ToString().Equals("ProjectSummarys"))
            {
                return;
            }

            ProjectSummarys ps = this._projectSummarys = new ProjectSummarys();

            ps.ProjectSummary = node.Elements().Select(x => new ProjectSummary
            {
                ID = (int) x.Attribute("ID"),
                TypeName = (string) x.Attribute("TypeName"),
                Content = (string) x.Attribute("Content")
            }).ToList();
        }
    }
}
