using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    /// <summary>
    /// A project's template: its default catalogs are the project's own root, which no window may tick.
    /// </summary>
    public class ProjectTemplateInfo
    {
        private readonly Document _document;

        public ProjectTemplateInfo(Document document)
        {
            _document = document;
        }

        public IEnumerable<GcCatalog> GetDefaultCatalogs()
        {
            return new GcCatalog[] { _document };
        }
    }
}
