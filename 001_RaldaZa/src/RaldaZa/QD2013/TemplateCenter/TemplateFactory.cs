using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Business.DataService.DbLibraryServices;

namespace RaldaZa.QD2013.TemplateCenter
{
    /// <summary>
    /// 模板工厂: the templates of the shared template library (DbLibraryService.TemplateFolder).
    /// </summary>
    public class TemplateFactory
    {
        private static readonly TemplateFactory _factory = new TemplateFactory();

        public static TemplateFactory GetFactory
        {
            get { return _factory; }
        }

        /// <summary>
        /// The library's templates as their files are now.
        /// </summary>
        public List<TemplateInfoItem> TemplateInfoList
        {
            get { return new DbLibraryService().GetShareTemplateLibrary().Select(p => TemplateInfoItem.GenerateInfo(p)).ToList(); }
        }
    }
}
